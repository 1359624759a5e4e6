using System.Windows;

namespace QuavaNorSharp.Views
{
    /// <summary>
    /// The old leader dialog (ath_ldr_dial_old; LeaderView2 with Leader2VM is the one ath_ldr_dial
    /// shows): OK leaves _ret 1, Cancel or closing 0.
    /// </summary>
    public partial class LeaderView : Window
    {
        /// <summary>
        /// Read by the caller after the window closes.
        /// </summary>
        public int _ret;

        public LeaderView()
        {
            InitializeComponent();
            Title = Cpl_Net.Main.msgGet("ATH_LIB_035", "Beschriftung");
            btnOK.Content = Cpl_Net.Main.msgGet("DLG_001", "OK");
            btnCancel.Content = Cpl_Net.Main.msgGet("DLG_002", "Abbrechen");
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            _ret = 1;
            Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            _ret = 0;
            Close();
        }
    }
}
