using System;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// How a bar's cross-section is drawn (BarCsEditDlg's "Schnitt"): the bar's entry of
    /// *ATH_OBJ_PROP* — DRAW (outline "K", hatched "S"), IS_LAY and IS_HATCH (system 0, material 1),
    /// each with "Vorgabe" (no entry) — as PanelCsPropDlg does for panels. Each click is written at
    /// once; Cancel sets the entry back.
    /// </summary>
    public class BarCsPropDlg : CplForm
    {
        private static readonly object[] Entry = { "*ATH_OBJ_PROP*", "*BAR*" };

        // group: its message, its key, and its radios (name, message, text, value; null = no entry)
        private static readonly object[][] Groups =
        {
            new object[] { "gb3", "ATH_DCL_ST3D_200", "Erzeugen", "DRAW", new object[][] {
                new object[] { "default_radio", "ATH_DCL_ST3D_561", "Vorgabe", null },
                new object[] { "outl_radio", "ATH_DCL_ST3D_277", "Kontur", "K" },
                new object[] { "hatched_radio", "ATH_DCL_ST3D_278", "Schraffiert", "S" } } },
            new object[] { "gb1", "ATH_DCL_ST3D_173", "Layer", "IS_LAY", new object[][] {
                new object[] { "islay_def_radio", "ATH_DCL_ST3D_561", "Vorgabe", null },
                new object[] { "islay_0_radio", "ATH_DCL_ST3D_302", "System", 0 },
                new object[] { "islay_1_radio", "ATH_DCL_ST3D_036", "Material", 1 } } },
            new object[] { "gb4", "ATH_DCL_ST3D_312", "Eigenschaften", "IS_HATCH", new object[][] {
                new object[] { "ishatch_def_radio", "ATH_DCL_ST3D_561", "Vorgabe", null },
                new object[] { "ishatch_0_radio", "ATH_DCL_ST3D_302", "System", 0 },
                new object[] { "ishatch_1_radio", "ATH_DCL_ST3D_036", "Material", 1 } } },
        };

        public BarCsPropDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_DCL_ST3D_562", "Stabquerschnitt");
            m_helpTopic = "~_BAR_CS_PROP";
            m_bez = "BAR_CS_PROP";

            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            foreach (object[] g in Groups)
            {
                RSC_MAP.Add(new CtrlResourceItem((string)g[0], (string)g[1], (string)g[2]));
                foreach (object[] r in (object[][])g[4])
                    RSC_MAP.Add(new CtrlResourceItem((string)r[0], (string)r[1], (string)r[2]));
            }
            upd("RSC", Controls);

            defaults();
        }

        /// <summary>
        /// Checks in each group the radio of the stored value; a value none of them holds checks
        /// "Vorgabe".
        /// </summary>
        private void defaults()
        {
            m_defaults_is_running = true;
            DataItem prop = Main.cfgGet(Entry) ?? new DataItem();
            foreach (object[] g in Groups)
            {
                string stored = null;
                prop.get((string)g[3], ref stored);
                object[][] radios = (object[][])g[4];
                object[] match = Array.Find(radios, r => r[3] != null && r[3].ToString() == stored) ?? radios[0];
                foreach (object[] r in radios)
                    ((RadioButton)Controls.Find((string)r[0], true)[0]).Checked = r == match;
            }
            m_defaults_is_running = false;
        }

        private void radio_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            object[] tag = (object[])((Control)sender).Tag;
            Main.cfgSet(new object[] { Entry[0], Entry[1], tag[0] }, tag[1]);
        }

        /// <summary>
        /// Opens the dialog; true for OK. Cancel writes back the entry as it was before.
        /// </summary>
        public static bool ath_bar_cs_prop()
        {
            DataItem backup = Main.cfgGet(Entry);
            BarCsPropDlg dlg = new BarCsPropDlg();
            dlg.ShowDialog();
            if (dlg.m_ret == 0)
                Main.cfgSet(Entry, backup);
            return dlg.m_ret == 1;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            int y = 12;
            foreach (object[] g in Groups)
            {
                GroupBox gb = new GroupBox { Name = (string)g[0], Text = (string)g[2], Location = new Point(12, y), Size = new Size(260, 92) };
                int ry = 20;
                foreach (object[] r in (object[][])g[4])
                {
                    RadioButton radio = new RadioButton { Name = (string)r[0], Text = (string)r[2], Location = new Point(12, ry), Size = new Size(230, 20), Tag = new object[] { g[3], r[3] } };
                    radio.Click += radio_Click;
                    gb.Controls.Add(radio);
                    ry += 22;
                }
                Controls.Add(gb);
                y += 100;
            }
            panel4.Location = new Point(41, y);
            ClientSize = new Size(284, y + 36);
            Name = "BarCsPropDlg";
            ResumeLayout(false);
        }
    }
}
