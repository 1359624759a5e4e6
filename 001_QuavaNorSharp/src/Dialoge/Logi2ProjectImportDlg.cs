using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Import of a LogiKal project (LOGI2_PROJECT_IMPORT); logi2StatusLabel names the element
    /// status codes that the element dialogs offer.
    /// </summary>
    public partial class Logi2ProjectImportDlg : CplForm
    {
        public Logi2ProjectImportDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_LOGI2_PROJECT_IMPORT_001", "LogiKal Projektimport");
            m_helpTopic = "~_LOGI2_PROJECT_IMPORT";
            m_bez = "LOGI2_PROJECT_IMPORT";
        }

        /// <summary>
        /// The text of an element status code 0 to 5; empty for any other code.
        /// </summary>
        public static string logi2StatusLabel(int status)
        {
            switch (status)
            {
                case 0: return Main.msgGet("ATH_LOGI2_STATUS_0", "Neu");
                case 1: return Main.msgGet("ATH_LOGI2_STATUS_1", "In Bearbeitung");
                case 2: return Main.msgGet("ATH_LOGI2_STATUS_2", "Geprüft");
                case 3: return Main.msgGet("ATH_LOGI2_STATUS_3", "Freigegeben");
                case 4: return Main.msgGet("ATH_LOGI2_STATUS_4", "Gefertigt");
                case 5: return Main.msgGet("ATH_LOGI2_STATUS_5", "Montiert");
            }
            return "";
        }
    }
}
