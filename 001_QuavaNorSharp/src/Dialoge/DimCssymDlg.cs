using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Cross-section symbol (CSSYM). Its statics move the current leader subtype's settings
    /// between their configuration (the subtype's SOURCE) and the library edit buffer (*EDIT* and
    /// the subtype's LIB_TYPE), which the library restore and save work on; cplAcadDimblkTxt names
    /// the host's dimension arrow blocks.
    /// </summary>
    public partial class DimCssymDlg : CplForm
    {
        public DimCssymDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_MAT_083", "Schnittsymbol");
            m_helpTopic = "~_CSSYM";
            m_bez = "CSSYM";
        }

        /// <summary>
        /// The configuration of the leader subtype under *LDR* SUBTYPE and its edit buffer; false
        /// when the subtype names either none.
        /// </summary>
        private static bool ldrEditPaths(out string source, out object[] edit)
        {
            string subtype = "";
            Main.cfgGet(new object[] { "*LDR*", "SUBTYPE" }, ref subtype);
            DataItem info = Main.ldrSubtypes();
            source = "";
            string libType = "";
            info.get(new object[] { subtype, "SOURCE" }, ref source);
            info.get(new object[] { subtype, "LIB_TYPE" }, ref libType);
            edit = new object[] { "*EDIT*", libType };
            return source.Length > 0 && libType.Length > 0;
        }

        /// <summary>
        /// Copies the leader settings into the edit buffer, so a save stores what is set now.
        /// </summary>
        public static void dimLdrToEdit()
        {
            if (ldrEditPaths(out string source, out object[] edit))
                Main.cfgSet(edit, Main.cfgGet(source));
        }

        /// <summary>
        /// Takes the edit buffer (e.g. after a restore) as the leader settings.
        /// </summary>
        public static void dimLdrFromEdit()
        {
            if (ldrEditPaths(out string source, out object[] edit))
                Main.cfgSet(source, Main.cfgGet(edit));
        }

        /// <summary>
        /// The host's dimension arrow blocks (DIMBLK names) with their display texts.
        /// </summary>
        public static DataItem cplAcadDimblkTxt()
        {
            DataItem blk = new DataItem();
            blk.set("_CLOSED", "Geschlossen");
            blk.set("_CLOSEDBLANK", "Geschlossen leer");
            blk.set("_DOT", "Punkt");
            blk.set("_DOTSMALL", "Punkt klein");
            blk.set("_DOTBLANK", "Punkt leer");
            blk.set("_ORIGIN", "Ursprungsanzeige");
            blk.set("_ORIGIN2", "Ursprungsanzeige 2");
            blk.set("_OPEN", "Offen");
            blk.set("_OPEN90", "Rechtwinklig");
            blk.set("_OPEN30", "Offen 30");
            blk.set("_OBLIQUE", "Schräg");
            blk.set("_ARCHTICK", "Architektonische Markierung");
            blk.set("_SMALL", "Klein");
            blk.set("_BOXBLANK", "Kasten leer");
            blk.set("_BOXFILLED", "Kasten gefüllt");
            blk.set("_DATUMBLANK", "Bezugsdreieck leer");
            blk.set("_DATUMFILLED", "Bezugsdreieck gefüllt");
            blk.set("_INTEGRAL", "Integral");
            blk.set("_NONE", "Keine");
            return blk;
        }
    }
}
