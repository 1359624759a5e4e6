using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Formed sheet (FSHEET), the sheet beside the formed plate of FplateEditDlg.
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
    }
}
