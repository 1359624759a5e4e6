using Ath_Net;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// References of an object (OBJ_LIB_TOP). obj preselects the object: a drawing object's
    /// entity or a library reference; m_ret 1 tells the caller that something changed.
    /// </summary>
    public partial class ObjLibTopDlg : CplForm
    {
        /// <summary>
        /// The object shown: an Ename or a library reference (string).
        /// </summary>
        public object obj = null;

        public ObjLibTopDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_OBJ_LIB_TOP_001", "Verwendungen");
            m_helpTopic = "~_OBJ_LIB_TOP";
            m_bez = "OBJ_LIB_TOP";

            string label = obj as string ?? "";
            if (obj is Ename e)
            {
                DtaFilePointer fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, e);
                if (fp != null)
                {
                    label = Ath.ObjLabel(fp.get());
                    DtaFilePointer.close(ref fp);
                }
                // The entities that use the object: its lists in the drawing's CPL_LOBJ REF and XREF.
                foreach (string list in new[] { "REF", "XREF" })
                {
                    Ename[] users = new Ename[0];
                    DtaFilePointer refs = DtaFilePointer.open(DtaType.rese, DtaFilePointer.kRead, new object[] { "CPL_LOBJ", list });
                    refs.get(e, ref users);
                    DtaFilePointer.close(ref refs);
                    foreach (Ename user in users)
                    {
                        DtaFilePointer fpUser = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, user);
                        refLst.Items.Add(Ath.ObjLabel(fpUser.get()));
                        DtaFilePointer.close(ref fpUser);
                    }
                }
            }
            objLbl.Text = label;
        }
    }
}
