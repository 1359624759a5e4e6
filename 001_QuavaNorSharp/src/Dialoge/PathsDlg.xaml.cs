/*
 * WPF window whose constructor only loads its XAML-defined layout.
 */
namespace QuavaNorSharp.Dialoge
{
    using System.Windows;
    using System.Windows.Controls;
    using Cpl_Net;


    public partial class PathsDlg : Window
    {
        public PathsDlg()
        {
            this.InitializeComponent();
        }
    }
}
