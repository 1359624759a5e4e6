using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Formed sheet (FSHEET), the sheet beside the formed plate of FplateEditDlg; image draws the
    /// sheet its settings describe.
    /// </summary>
    public partial class FSheetDlg : CplForm
    {
        public FSheetDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_MAT053", "Formblech");
            m_helpTopic = "~_FSHEET";
            m_bez = "FSHEET";
        }

        /// <summary>
        /// Replaces the picture of imgDp by the sheet of the current FSHEET settings.
        /// </summary>
        public static void image(CplDisplayImage imgDp)
        {
            imgDp.gdx().clear();
            imgDp.gdx().AddDisplayList(Main.gdx_image_obj(new AttributeMgr("FSHEET").gen_from_cfg(true), null));
        }
    }
}
