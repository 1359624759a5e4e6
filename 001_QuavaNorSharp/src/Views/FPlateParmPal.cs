using System;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Paletten
{
    /// <summary>
    /// The formed-plate parameter palette (the FPLATE palette of the palette set, also merged into
    /// FplateEditDlg): the plate's sheet choice (sCb) kept in the FPLATE attributes, a group for
    /// the palette's own options (gb3) and a preview (imgDp). The host dialog hides gb3 and imgDp and
    /// adds its own group to flowLayoutPanel1. While the palette fills its controls
    /// m_defaults_palette_is_running is set, so listeners can tell its own changes from the user's.
    /// </summary>
    public class FPlateParmPal : UserControl
    {
        public bool m_defaults_palette_is_running;

        public FlowLayoutPanel flowLayoutPanel1;
        public GroupBox gb1;
        public GroupBox gb3;
        public Label topLbl;
        public ComboBox sCb;
        public CplDisplayImage imgDp;

        private readonly AttributeMgr _fplateData = new AttributeMgr("FPLATE");

        public FPlateParmPal()
        {
            flowLayoutPanel1 = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, Dock = DockStyle.Fill, AutoSize = true };
            gb1 = new GroupBox { Text = Main.msgGet("PELDETRO_FPLATE_002", "Blech"), Size = new Size(260, 60) };
            topLbl = new Label { Text = Main.msgGet("PELDETRO_FPLATE_003", "Blech"), Location = new Point(8, 24), AutoSize = true };
            sCb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 20), Width = 160 };
            gb1.Controls.Add(topLbl);
            gb1.Controls.Add(sCb);
            gb3 = new GroupBox { Text = Main.msgGet("PELDETRO_FPLATE_004", "Optionen"), Size = new Size(260, 60) };
            imgDp = new CplDisplayImage { Size = new Size(260, 160) };
            flowLayoutPanel1.Controls.Add(gb1);
            flowLayoutPanel1.Controls.Add(gb3);
            flowLayoutPanel1.Controls.Add(imgDp);
            Controls.Add(flowLayoutPanel1);
            Size = new Size(270, gb1.Height + gb3.Height + imgDp.Height + 20);
            sCb.SelectedIndexChanged += sCb_SelectedIndexChanged;
            Load += (s, e) => defaults();
        }

        /// <summary>
        /// Fills the sheet choice from the configured sheets (*FPLATE* SHEETS) and selects the one
        /// in the FPLATE attributes.
        /// </summary>
        public void defaults()
        {
            m_defaults_palette_is_running = true;
            try
            {
                _fplateData.init();
                string[] sheets = new string[0];
                Main.cfgGet(new object[] { "*FPLATE*", "SHEETS" }, ref sheets);
                sCb.Items.Clear();
                sCb.Items.AddRange(sheets);
                string sheet = "";
                _fplateData.att_get("SHEET", ref sheet);
                sCb.SelectedItem = Array.IndexOf(sheets, sheet) >= 0 ? sheet : null;
            }
            finally
            {
                m_defaults_palette_is_running = false;
            }
        }

        /// <summary>A sheet chosen by the user is stored in the FPLATE attributes.</summary>
        private void sCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_palette_is_running || sCb.SelectedItem == null) return;
            _fplateData.att_set("SHEET", sCb.SelectedItem.ToString());
            _fplateData.att_save();
        }
    }
}
