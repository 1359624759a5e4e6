/*
 * Code-behind for an object-restore view. The constructor keeps the object type and mode, builds
 * an ObjRestoreVM for that type, and binds it as the DataContext.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using QuavaNorSharp.Models;

using NetBase.Basics;
using NetBase.Model.General;

using Cpl_Net;

namespace QuavaNorSharp.Views
{
    public partial class ObjRestoreView : UserControl
    {
        private QuavaNorSharp.VMs.ObjRestoreVM _vm;

        public string _objectType = "";
        public string _modus = "";
        /// <param name="objectType">XLSD、ESHEET、SCORD、RAIL等个体类型</param>
        /// <param name="modus">编辑模式</param>
        public ObjRestoreView(string objectType,string modus)
        {           
            _objectType = objectType;
            _modus=modus;
            _vm = new QuavaNorSharp.VMs.ObjRestoreVM(_objectType);
            // DataContext is set before InitializeComponent so that XAML bindings resolve against
            // the view model as the markup loads.
            this.DataContext = _vm;
            InitializeComponent();
        }

        private bool lobjViewType(string libtype)
        {
            // lobjViewType returns true only for these nine type names, matched by
            // CplArray.Contains.
            var libTypes = new string[] { "SCORD", "ESHEET", "BGR", "RASTER", "JOIN", "RAIL", "STAIR", "WORK", "PIPE" };//图样以及预览图

            return CplArray.Contains(libTypes, libtype);
        }
    }
}
