using Ath_Net;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Pieces of a library or drawing object (OBJ_LIB_PIECES): shows which object of which
    /// library type they belong to. The object is given as the entity of a drawing object or
    /// of a basis object (an XRECORD); the help topic comes from the caller.
    /// </summary>
    public partial class ObjLibPieces : CplForm
    {
        private readonly string _libType = "";
        private readonly Ename _obj = new Ename();
        private readonly bool _isBasisObj = false;

        public ObjLibPieces()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public ObjLibPieces(string libType, Ename obj, bool isBasisObj, string helpTopic) : this()
        {
            _libType = libType ?? "";
            _obj = obj ?? new Ename();
            _isBasisObj = isBasisObj;
            m_helpTopic = helpTopic ?? "";
        }

        public override void DlgInit()
        {
            setFormText("ATH_OBJ_LIB_PIECES_001", "Stückliste");
            m_bez = "OBJ_LIB_PIECES";

            // A basis object keeps its data in the record itself, a drawing object on its entity.
            string label = "";
            DtaFilePointer fp = DtaFilePointer.open(_isBasisObj ? DtaType.CPL_FILE_XRECORD : DtaType.ENAME, DtaFilePointer.kRead, _obj);
            if (fp != null)
            {
                label = Ath.ObjLabel(fp.get());
                DtaFilePointer.close(ref fp);
            }
            objLbl.Text = _libType.Length > 0 ? _libType + ": " + label : label;
        }
    }
}
