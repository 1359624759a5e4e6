using System;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Settings of the IFC export (IFC_EXPORT): the target file (*IFC_EXPORT* TARGET) and whether
    /// solids go with it (*SOLID_EXPORT* 1), as the export (ath_export_ifc) reads them. OK stores
    /// both; Cancel leaves them.
    /// </summary>
    public partial class IfcExportDlg : CplForm
    {
        public IfcExportDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_BIM_EXPORT_026", "IFC-Export");
            m_helpTopic = "~_IFC_EXPORT";
            m_bez = "IFC_EXPORT";

            RSC_MAP.Add(new CtrlResourceItem(targetLbl.Name, "ATH_IFC_EXPORT_002", "Datei"));
            RSC_MAP.Add(new CtrlResourceItem(solidChk.Name, "ATH_IFC_EXPORT_003", "Volumenkörper exportieren"));
            upd("RSC", Controls);

            string target = "";
            Main.cfgGet(new object[] { "*IFC_EXPORT*", "TARGET" }, ref target);
            targetTb.Text = target;
            int solids = 0;
            Main.cfgGet(new object[] { "*SOLID_EXPORT*" }, ref solids);
            // Only a stored 1 ticks the box, so any other value, such as the default 0, leaves
            // solids off.
            solidChk.Checked = solids == 1;
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = Main.msgGet("ATH_BIM_EXPORT_030", "IFC files") + " (*.ifc)|*.ifc";
                // The dialog opens on the current path; an empty field opens it without a name.
                sfd.FileName = targetTb.Text;
                if (sfd.ShowDialog(this) == DialogResult.OK)
                    targetTb.Text = sfd.FileName;
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // The path is saved trimmed, so leading or trailing blanks never reach the export. The
            // solid flag is saved as 1 or 0 to match the check on load.
            Main.cfgSet(new object[] { "*IFC_EXPORT*", "TARGET" }, targetTb.Text.Trim());
            Main.cfgSet(new object[] { "*SOLID_EXPORT*" }, solidChk.Checked ? 1 : 0);
        }
    }
}
