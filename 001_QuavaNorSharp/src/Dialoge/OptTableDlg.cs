using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Table options (OPT_TABLE); the caller returns its m_ret.
    /// </summary>
    public partial class OptTableDlg : CplForm
    {
        public OptTableDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_OPT_TABLE_001", "Tabellen");
            m_helpTopic = "~_OPT_TABLE";
            m_bez = "OPT_TABLE";
        }
    }
}
