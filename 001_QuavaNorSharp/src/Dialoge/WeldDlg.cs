using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Weld seam (WELD), the seam beside its cross-section dialog WeldCsDlg; objWeldCalcVl gives
    /// the outline a weld's data describes, which previews draw.
    /// </summary>
    public partial class WeldDlg : CplForm
    {
        public WeldDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_DCL_HLBZ_079", "Schweissnaht");
            m_helpTopic = "~_WELD";
            m_bez = "WELD";
        }

        /// <summary>
        /// The weld's outline (VL) calculated from its data by the kernel, as WeldCsDlg calculates
        /// its preview; empty when the data describes none.
        /// </summary>
        public static VertexArray objWeldCalcVl(DataItem obj)
        {
            VertexArray vl = new VertexArray();
            VertexArray vlAxis = new VertexArray();
            Main.weldCsCalc(ref vl, ref vlAxis, obj);
            return vl;
        }
    }
}
