using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Export of bars as SAT solids (BAR_SAT_EXPORT); the caller returns its m_ret.
    /// </summary>
    public partial class BarSatExportDlg : CplForm
    {
        public BarSatExportDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_BAR_SAT_EXPORT_001", "SAT-Export Stäbe");
            m_helpTopic = "~_BAR_SAT_EXPORT";
            m_bez = "BAR_SAT_EXPORT";
        }
    }
}
