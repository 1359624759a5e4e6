using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Block label dimension (DIM_BLK_LABEL); the caller returns its m_ret.
    /// </summary>
    public partial class DimBlkLabelDlg : CplForm
    {
        public DimBlkLabelDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_DIM_BLK_LABEL_001", "Blockbeschriftung");
            m_helpTopic = "~_DIM_BLK_LABEL";
            m_bez = "DIM_BLK_LABEL";
        }
    }
}
