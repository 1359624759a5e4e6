using Ath_Net;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Info on a library or drawing object (OBJ_LIB_PIECES), opened by the callers' Info buttons:
    /// its library type, label and article. The object is the entity of a drawing object or of a
    /// basis object (an XRECORD), or a library reference; the help topic comes from the caller.
    /// </summary>
    public partial class ObjLibPieces : CplForm
    {
        private readonly string _libType = "";
        private readonly object _obj = null;
        private readonly bool _isBasisObj = false;

        public ObjLibPieces()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public ObjLibPieces(string libType, object obj, bool isBasisObj, string helpTopic) : this()
        {
            _libType = libType ?? "";
            _obj = obj;
            _isBasisObj = isBasisObj;
            m_helpTopic = helpTopic ?? "";
        }

        public override void DlgInit()
        {
            setFormText("ATH_DCL_ST3D_097", "Info");
            m_bez = "OBJ_LIB_PIECES";

            // A library object is read by its reference; a basis object keeps its data in the record
            // itself, a drawing object on its entity.
            string label = "";
            string order = "";
            DtaType type = _obj is string ? DtaType.CPL_LOBJ : _isBasisObj ? DtaType.CPL_FILE_XRECORD : DtaType.ENAME;
            DtaFilePointer fp = _obj == null ? null : DtaFilePointer.open(type, DtaFilePointer.kRead, _obj);
            if (fp != null)
            {
                DataItem data = fp.get();
                label = Ath.ObjLabel(data);
                Ath.objOrderGet(ref order, data);
                DtaFilePointer.close(ref fp);
            }
            if (_libType.Length > 0)
                label = _libType + ": " + label;
            objLbl.Text = order.Length > 0 ? label + " (" + order + ")" : label;
        }
    }
}
