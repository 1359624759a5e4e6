using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Grid plan (GRID); the caller returns its m_ret.
    /// </summary>
    public partial class GridDlgNew : CplForm
    {
        public GridDlgNew()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("CPL178", "Rasterplan");
            m_helpTopic = "~_GRID";
            m_bez = "GRID";
        }
    }
}
