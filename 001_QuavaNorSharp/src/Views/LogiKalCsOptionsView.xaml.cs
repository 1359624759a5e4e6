/*
 * Loads the options XAML and binds it to a new LogiKalCsOptionsVM, which no field keeps, so it is
 * reached only through DataContext.
 */
using System.Windows;
using System.Windows.Controls;

using QuavaNorSharp.Content;
using QuavaNorSharp.VMs;
using View = System.Windows.Controls.UserControl;

namespace QuavaNorSharp.Views
{
    /// <summary>
    /// Interaction logic for LogiKalCsOptionsView.xaml
    /// </summary>
    public partial class LogiKalCsOptionsView : View
    {
        // ctor
        public LogiKalCsOptionsView()
        {
            InitializeComponent();
            this.DataContext = new LogiKalCsOptionsVM();
        }
    }
}
