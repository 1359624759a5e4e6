using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Edits an item of a build (BUILD_ITEM_EDIT), beside BuildGroupEditDlg; the caller returns its m_ret.
    /// </summary>
    public partial class BuildItemEditDlg : CplForm
    {
        public BuildItemEditDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_BUILD_ITEM_EDIT_001", "Auftragsposition bearbeiten");
            m_helpTopic = "~_BUILD_ITEM_EDIT";
            m_bez = "BUILD_ITEM_EDIT";
        }
    }
}
