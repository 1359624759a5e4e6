#pragma checksum "..\..\..\Views\BarPbreakView.xaml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "D308E83FB863E24FYC2479888E098CD8F41F8C1583658BE23BE7CDC6B529E4E4"
using QuavaNorSharp;
using QuavaNorSharp.BRAVATEC.Views;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;


namespace QuavaNorSharp.Views {
    /// <summary>
    /// BarPbreakView
    /// </summary>
    public partial class BarPbreakView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        private QuavaNorSharp.VMs.BarPbreakVM _vm;
        
        private System.Windows.Window _parentWindow;
        
        private System.Windows.FrameworkElement _element;
        
        
        #line 15 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.GroupBox gb1;
        
        #line default
        #line hidden
        
        
        #line 19 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Label lbl1;
        
        #line default
        #line hidden
        
        
        #line 24 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Label lbl2;
        
        #line default
        #line hidden
        
        
        #line 28 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Label lbl3;
        
        #line default
        #line hidden
        
        
        #line 34 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.GroupBox gb2;
        
        #line default
        #line hidden
        
        
        #line 39 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.WrapPanel wrapPanel;
        
        #line default
        #line hidden
        
        
        #line 40 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Label lbl4;
        
        #line default
        #line hidden
        
        
        #line 44 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Label lbl5;
        
        #line default
        #line hidden
        
        
        #line 48 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Label lbl6;
        
        #line default
        #line hidden
        
        
        #line 52 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Label lbl7;
        
        #line default
        #line hidden
        
        
        #line 60 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Button lbl8;
        
        #line default
        #line hidden
        
        
        #line 68 "..\..\..\Views\BarPbreakView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal QuavaNorSharp.BRAVATEC.Views.SubmitView Ok;
        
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
            System.Uri resourceLocater = new System.Uri("/QuavaNorSharp;component/views/barpbreakview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Views\BarPbreakView.xaml"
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
            
            #line 9 "..\..\..\Views\BarPbreakView.xaml"
            ((QuavaNorSharp.Views.BarPbreakView)(target)).Loaded += new System.Windows.RoutedEventHandler(this.UserControl_Loaded);
            
            #line default
            #line hidden
            return;
            case 2:
            
            #line 10 "..\..\..\Views\BarPbreakView.xaml"
            ((System.Windows.Controls.DockPanel)(target)).PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.DockPanel_PreviewKeyDown);
            
            #line default
            #line hidden
            return;
            case 3:
            this.gb1 = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 4:
            this.lbl1 = ((System.Windows.Controls.Label)(target));
            return;
            case 5:
            this.lbl2 = ((System.Windows.Controls.Label)(target));
            return;
            case 6:
            this.lbl3 = ((System.Windows.Controls.Label)(target));
            return;
            case 7:
            this.gb2 = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 8:
            this.wrapPanel = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 9:
            this.lbl4 = ((System.Windows.Controls.Label)(target));
            return;
            case 10:
            this.lbl5 = ((System.Windows.Controls.Label)(target));
            return;
            case 11:
            this.lbl6 = ((System.Windows.Controls.Label)(target));
            return;
            case 12:
            this.lbl7 = ((System.Windows.Controls.Label)(target));
            return;
            case 13:
            this.lbl8 = ((System.Windows.Controls.Button)(target));
            return;
            case 14:
            this.Ok = ((QuavaNorSharp.BRAVATEC.Views.SubmitView)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
