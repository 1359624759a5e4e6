using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Picket division (BANISTER): its settings are the BANISTER attributes, which the caller
    /// sets back to MODE PROP after OK or Cancel; image draws a banister for previews.
    /// </summary>
    public partial class BanisterDlg : CplForm
    {
        public AttributeMgr _banisterData = new AttributeMgr("BANISTER");

        public BanisterDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_OBJ_158", "Staketenteilung");
            m_helpTopic = "~_BANISTER";
            m_bez = "BANISTER";
        }

        /// <summary>
        /// Adds the banister read from obj, drawn with the preview parameters parm, to gdx.
        /// </summary>
        public static void image(Gdx gdx, DtaFilePointer obj, DataItem parm)
        {
            gdx.AddDisplayList(Main.gdx_image_obj(obj?.get(), parm));
        }
    }
}
