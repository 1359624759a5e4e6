using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Sheet composite tool (SHEET_COMPOSITE), opened through menu.
    /// </summary>
    public partial class SheetCompositeToolDlg : CplForm
    {
        public SheetCompositeToolDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_SHEET_COMPOSITE_001", "Blechverbund");
            m_helpTopic = "~_SHEET_COMPOSITE";
            m_bez = "SHEET_COMPOSITE";
        }

        /// <summary>
        /// Shows the tool; true when it was left with OK.
        /// </summary>
        public static bool menu()
        {
            using (SheetCompositeToolDlg dlg = new SheetCompositeToolDlg())
            {
                dlg.ShowDialog();
                return dlg.m_ret == 1;
            }
        }
    }
}
