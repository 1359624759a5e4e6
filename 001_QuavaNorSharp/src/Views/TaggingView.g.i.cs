#pragma checksum "..\..\..\Views\TaggingView.xaml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "9ECAA4F39F53ACBFB88627C2A0F1706BAFFEF8789B48CFF5F26A9B834E44BE87"
using QuavaNorSharp;
using QuavaNorSharp.VMs;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;


namespace QuavaNorSharp.Views {
    /// <summary>
    /// TaggingView
    /// </summary>
    public partial class TaggingView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        private QuavaNorSharp.VMs.TaggingVM _vm;
        
        
        #line 10 "..\..\..\Views\TaggingView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Label projectLbl;
        
        #line default
        #line hidden
        
        
        #line 13 "..\..\..\Views\TaggingView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.GroupBox objectsGb;
        
        #line default
        #line hidden
        
        
        #line 15 "..\..\..\Views\TaggingView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.RadioButton barRadio;
        
        #line default
        #line hidden
        
        
        #line 16 "..\..\..\Views\TaggingView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.RadioButton panelRadio;
        
        #line default
        #line hidden
        
        
        #line 19 "..\..\..\Views\TaggingView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Label itemsLbl;
        
        #line default
        #line hidden
        
        
        #line 21 "..\..\..\Views\TaggingView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.ListBox lbOrder;
        
        #line default
        #line hidden
        
        
        #line 22 "..\..\..\Views\TaggingView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.GroupBox taggingGb;
        
        #line default
        #line hidden
        
        
        #line 25 "..\..\..\Views\TaggingView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Label startLbl;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/QuavaNorSharp;component/views/taggingview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Views\TaggingView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.projectLbl = ((System.Windows.Controls.Label)(target));
            return;
            case 2:
            this.objectsGb = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 3:
            this.barRadio = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 4:
            this.panelRadio = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 5:
            this.itemsLbl = ((System.Windows.Controls.Label)(target));
            return;
            case 6:
            this.lbOrder = ((System.Windows.Controls.ListBox)(target));
            return;
            case 7:
            this.taggingGb = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 8:
            this.startLbl = ((System.Windows.Controls.Label)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
