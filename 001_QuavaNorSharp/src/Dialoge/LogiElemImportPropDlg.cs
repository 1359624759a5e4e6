using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Properties of the LogiKal element import (LOGI_ELEM_IMPORT_PROP); the caller returns its m_ret.
    /// </summary>
    public partial class LogiElemImportPropDlg : CplForm
    {
        public LogiElemImportPropDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_LOGI_ELEM_IMPORT_PROP_001", "Import Eigenschaften");
            m_helpTopic = "~_LOGI_ELEM_IMPORT_PROP";
            m_bez = "LOGI_ELEM_IMPORT_PROP";
        }
    }
}
