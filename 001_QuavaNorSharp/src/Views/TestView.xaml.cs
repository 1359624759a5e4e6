using System.Windows.Controls;

namespace QuavaNorSharp.Views
{
    /// <summary>
    /// The view of ath_test: OK and Cancel of its data context (TestVM), whose code the window
    /// returns.
    /// </summary>
    public partial class TestView : UserControl
    {
        public TestView()
        {
            InitializeComponent();
            btnOK.Content = Cpl_Net.Main.msgGet("DLG_001", "OK");
            btnCancel.Content = Cpl_Net.Main.msgGet("DLG_002", "Abbrechen");
        }
    }
}
