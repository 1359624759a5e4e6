#pragma checksum "..\..\..\Views\SealtapeOrderView.xaml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "6D738740180E9D7CC69A08E8A3F3040EA9BC8CC812F65F2889783B9553CD1C09"
using QuavaNorSharp;
using QuavaNorSharp.VMs;
using PRIBEREN.ViewModels;
using NetBase.Views;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;


namespace QuavaNorSharp.Views {
    /// <summary>
    /// SealtapeOrderView
    /// </summary>
    public partial class SealtapeOrderView : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        private QuavaNorSharp.VMs.SealtapeOrderVM _vm;
        
        public int _ret;
        
        public Bravatec_Net.DataItem newData;
        
        
        #line 14 "..\..\..\Views\SealtapeOrderView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.ListBox lbOrder;
        
        #line default
        #line hidden
        
        
        #line 20 "..\..\..\Views\SealtapeOrderView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Button btnOK;
        
        #line default
        #line hidden
        
        
        #line 21 "..\..\..\Views\SealtapeOrderView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Button btnCancel;
        
        #line default
        #line hidden
        
        
        #line 22 "..\..\..\Views\SealtapeOrderView.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="XAML (win-) requirement")]
        internal System.Windows.Controls.Button btnHelp;
        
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
            System.Uri resourceLocater = new System.Uri("/QuavaNorSharp;component/views/sealtapeorderview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Views\SealtapeOrderView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 8 "..\..\..\Views\SealtapeOrderView.xaml"
            ((QuavaNorSharp.Views.SealtapeOrderView)(target)).Closed += new System.EventHandler(this.DlgClosed);
            
            #line default
            #line hidden
            
            #line 8 "..\..\..\Views\SealtapeOrderView.xaml"
            ((QuavaNorSharp.Views.SealtapeOrderView)(target)).Loaded += new System.Windows.RoutedEventHandler(this.DlgLoaded);
            
            #line default
            #line hidden
            return;
            case 2:
            this.lbOrder = ((System.Windows.Controls.ListBox)(target));
            return;
            case 3:
            this.btnOK = ((System.Windows.Controls.Button)(target));
            return;
            case 4:
            this.btnCancel = ((System.Windows.Controls.Button)(target));
            return;
            case 5:
            this.btnHelp = ((System.Windows.Controls.Button)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
