using System;
using System.Windows.Forms;
using System.Drawing;

using Cpl_Net;
using NetBase.Views.Controls;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;
using VAR = System.Object;
using STR = System.String;
using INT_BOOL = System.Int32;
using LONG = System.Int32;
using REAL = System.Double;
using DBL = System.Double;
using ENAME = Cpl_Net.Ename;

using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public class PanelSealSelectDlg : CplForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Preview surface, whose graphics are cleared, redrawn and zoomed to fit on every run of
        /// ath_panel_seal_defaults.
        /// </summary>
        private CplDisplayImage img_dp;
        /// <summary>
        /// Rows hold the LABEL text of each seal key in getKeyList order, so a row index doubles as
        /// an index into that key list.
        /// </summary>
        private ListBox name_lb;
        private Label lbl;

        public PanelSealSelectDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_DCL_DRAW_083", "Randverbund"); // Edge Connection

            // A help topic preset by the caller is kept, and only a null or empty one falls back
            // to "~_glpk".
            m_helpTopic = m_helpTopic == null || m_helpTopic.Length == 0 ? "~_glpk" : m_helpTopic;
            m_bez = "PANEL_SEAL_SELECT";
            setRscMAP();
            ath_panel_seal_defaults();
        }

        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(this.lbl.Name, "ATH_DCL_DRAW_084", "Auswahl"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            upd("RSC", Controls);
        }

        private void name_lb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_panel_seal_action("name");
        }
        /// <summary>
        /// Rebuilds the seal list for the stored NBR (nbr starts at 1 and is passed by ref to
        /// cfgGet) and maps the selected row back to a key name.
        /// </summary>
        private void ath_panel_seal_action(STR key)
        {
            // The loader sets SelectedIndex, which raises SelectedIndexChanged, so this return
            // keeps that from looping back into a write and a reload.
            if (m_defaults_is_running)
            {
                return;
            }

            INT_BOOL nbr = 1;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref nbr);
            DataItem seal_lst = ath_panel_seal_lst(nbr, null);
            STR name_orig = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref name_orig);

            if (key == "name")
            {
                STR _name = "";
                // SelectedIndex is -1 when nothing is selected, and the bound check against
                // k.Length also covers a null list, where k stays empty. With nbr 1 there are nine
                // keys, so any row of 9 or more leaves _name empty.
                int i = name_lb.SelectedIndex;
                object[] k = new object[] { };
                if (seal_lst != null)
                {
                    seal_lst.getKeyList(ref k);
                }
                // The row-to-key lookup assumes getKeyList gives the same order here as it did
                // when the loader filled the rows.
                if (i != -1 && i < k.Length)
                {
                    _name = (string)k[i];
                }
                // Picking the row that is already stored, or a row with no key, changes nothing; a
                // new name is saved and the loader rebuilds the seal data and preview.
                if (_name != "" && _name != name_orig)
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, _name);
                    ath_panel_seal_defaults();
                }
            }
        }
        /// <summary>
        /// Reads the seal settings from config, converts the sizes into document units, and
        /// rebuilds the seal data and preview. It writes DATA and NAME back, so the config stays in
        /// step with what is shown.
        /// </summary>
        private void ath_panel_seal_defaults()
        {
            m_defaults_is_running = true;
            ENAME e = new ENAME();
            DtaFilePointer objDta = new DtaFilePointer();
            // Only when editObj yields a PANEL entity is its data opened; otherwise objDta stays
            // the newly constructed pointer.
            if (Main.editObj(ref e, "PANEL"))
            {
                objDta = DtaFilePointer.open(DtaType.kDwgDrvObjectHandle, DtaFilePointer.kReadWrite, e, null);
            }
            lUnit doc_unit = Main.acadUnitGet();
            lUnit objDta_unit = lUnit.kNoUnits;
            // Without an INSUNIT value on the object, the object and document units are taken as
            // equal for the conversions below.
            if (!objDta.lobjGet(new object[] { "", "INSUNIT" }, ref objDta_unit))
            {
                objDta_unit = doc_unit;
            }

            int nbr = 1;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref nbr);
            DataItem seal_lst = ath_panel_seal_lst(nbr, null);
            STR name = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref name);
            object[] keys = new object[] { };
            // A stored name missing from the list falls back to the first key. For example, NAME
            // "ITS_3" stored while NBR is 1 is not in the nine-key list, so name becomes keys[0].
            if (seal_lst.get(name) == null)
            {
                if (seal_lst != null)
                {
                    seal_lst.getKeyList(ref keys);
                }
                name = keys.Length != 0 ? (string)keys[0] : "";
            }
            // Each size starts at its default (16, 3, 3 and 16), keeps it unless cfgGet supplies a
            // value, and is then converted from the object's unit to the document's.
            REAL szr = 16.0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR" }, ref szr);
            REAL gel = 3.0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GE1" }, ref gel);
            REAL gdi = 3.0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GD1" }, ref gdi);
            REAL szi = 16.0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR2" }, ref szi);
            Main.acad_unit_cv(ref szr, objDta_unit, doc_unit);
            Main.acad_unit_cv(ref gel, objDta_unit, doc_unit);
            Main.acad_unit_cv(ref gdi, objDta_unit, doc_unit);
            Main.acad_unit_cv(ref szi, objDta_unit, doc_unit);
            // name goes in by ref, so the NAME saved on the next lines is the value left after
            // this call.
            DataItem seal = Main.panelSeal(ref name, szr, gel, gdi, szi).get(null);
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "DATA" }, seal);
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, name);

            name_lb.Items.Clear();
            // keys is read again here even if it was read above, so the rows and pos below always
            // use the full key list.
            if (seal_lst != null)
            {
                seal_lst.getKeyList(ref keys);
            }
            // A row is added only for a key that has a LABEL. Every entry built by
            // ath_panel_seal_lst has one, so rows stay aligned with keys.
            for (int k = 0; k < keys.Length; k++)
            {
                STR label = "";
                if (seal_lst.get(new object[] { keys[k], "LABEL" }, ref label))
                {
                    name_lb.Items.Add(label);
                }
            }

            int pos = -1;
            // If name is not among the keys, pos stays -1 and the list is left with no selection.
            pos = CplArray.IndexOf(keys, name);
            if (pos != -1)
            {
                name_lb.SelectedIndex = pos;
            }

            // The preview is drawn from a temporary data file holding only the seal item, which is
            // closed once BarAttachDlg.image_bar has drawn it. zoomExtents then fits the drawing
            // into the control.
            DtaFilePointer doc = DtaFilePointer.open(DtaType.kDataFile, DtaFilePointer.kReadWrite);
            doc.set(null, seal);
            img_dp.gdx().clear();
            BarAttachDlg.image_bar(img_dp.gdx(), doc, null);
            DtaFilePointer.close(ref doc);
            img_dp.zoomExtents();
            // objDta is closed last, after its unit was read and every conversion has used it.
            DtaFilePointer.close(ref objDta);
            m_defaults_is_running = false;
        }

        public static bool ath_panel_seal_select()
        {
            PanelSealSelectDlg Ath_dlg = new PanelSealSelectDlg();
            Ath_dlg.m_helpTopic = "~_glpk";
            Ath_dlg.m_ret = 5;

            Main.cfgSet(new object[] { "*ATH_BAR*", "VIEW_A" }, null);
            Ath_dlg.ShowDialog();
            return Ath_dlg.m_ret == 1;
        }

        /// <summary>
        /// Maps a seal key to the message id used to look up its display label, and any name not
        /// listed gets the last id.
        /// </summary>
        private static STR ath_panel_seal_label(STR name)
        {
            if (name == "ITS")
            {
                return "PANE19";
            }
            else if (name == "ITS_3")
            {
                return "PANE20";
            }
            else if (name == "SWISS")
            {
                return "PANE21";
            }
            else if (name == "SWISS_3")
            {
                return "PANE22";
            }
            else if (name == "SWISSV")
            {
                return "PANE23";
            }
            else if (name == "SWISSV_3")
            {
                return "PANE24";
            }
            else if (name == "THERMIX")
            {
                return "PANE25";
            }
            else if (name == "THERMIX_3")
            {
                return "PANE26";
            }
            else if (name == "TPS")
            {
                return "PANE27";
            }
            else if (name == "TPS_3")
            {
                return "PANE28";
            }
            else if (name == "STHG")
            {
                return "PANE29";
            }
            else if (name == "STHG_3")
            {
                return "PANE30";
            }
            else if (name == "STEEL")
            {
                return "PANE31";
            }
            else if (name == "STEEL_3")
            {
                return "PANE32";
            }
            else if (name == "ALU")
            {
                return "PANE33";
            }
            else if (name == "ALU_3")
            {
                return "PANE34";
            }
            else if (name == "THERMIX_LOW")
            {
                return "PANE72";
            }
            else if (name == "THERMIX_LOW_3")
            {
                return "PANE73";
            }
            return "PANE35";
        }

        /// <summary>
        /// Builds the seal catalogue as a DataItem keyed by seal name, where each base entry has a
        /// LABEL and an SZR of 1. When n is greater than 1, each base also gets a "_3" partner with
        /// SZR 2 and an ASSOC naming its base. So n of 1 or less gives nine entries, and n of 2 or
        /// more gives eighteen. Labels come from Main.msgGet with the id from ath_panel_seal_label,
        /// a fallback text and country.
        /// </summary>
        public static DataItem ath_panel_seal_lst(LONG n, STR country)
        {
            DataItem seal_lst = new DataItem();
            seal_lst.set(new object[] { "ITS", "LABEL" }, Main.msgGet(ath_panel_seal_label("ITS"), "ITS", country));
            seal_lst.set(new object[] { "ITS", "SZR" }, 1);
            if (1 < n)
            {
                seal_lst.set(new object[] { "ITS_3", "LABEL" }, Main.msgGet(ath_panel_seal_label("ITS_3"), "ITS 3-fach", country));
                seal_lst.set(new object[] { "ITS_3", "SZR" }, 2);
                seal_lst.set(new object[] { "ITS_3", "ASSOC" }, "ITS");
            }
            seal_lst.set(new object[] { "SWISS", "LABEL" }, Main.msgGet(ath_panel_seal_label("SWISS"), "Swisspacer", country));
            seal_lst.set(new object[] { "SWISS", "SZR" }, 1);
            if (1 < n)
            {
                seal_lst.set(new object[] { "SWISS_3", "LABEL" }, Main.msgGet(ath_panel_seal_label("SWISS_3"), "Swisspacer 3-fach", country));
                seal_lst.set(new object[] { "SWISS_3", "SZR" }, 2);
                seal_lst.set(new object[] { "SWISS_3", "ASSOC" }, "SWISS");
            }
            seal_lst.set(new object[] { "SWISSV", "LABEL" }, Main.msgGet(ath_panel_seal_label("SWISSV"), "Swisspacer V", country));
            seal_lst.set(new object[] { "SWISSV", "SZR" }, 1);
            if (1 < n)
            {
                seal_lst.set(new object[] { "SWISSV_3", "LABEL" }, Main.msgGet(ath_panel_seal_label("SWISSV_3"), "Swisspacer V 3-fach", country));
                seal_lst.set(new object[] { "SWISSV_3", "SZR" }, 2);
                seal_lst.set(new object[] { "SWISSV_3", "ASSOC" }, "SWISSV");
            }
            seal_lst.set(new object[] { "THERMIX", "LABEL" }, Main.msgGet(ath_panel_seal_label("THERMIX"), "Thermix TX Pro", country));
            seal_lst.set(new object[] { "THERMIX", "SZR" }, 1);
            if (1 < n)
            {
                seal_lst.set(new object[] { "THERMIX_3", "LABEL" }, Main.msgGet(ath_panel_seal_label("THERMIX_3"), "Thermix TX Pro 3-fach", country));
                seal_lst.set(new object[] { "THERMIX_3", "SZR" }, 2);
                seal_lst.set(new object[] { "THERMIX_3", "ASSOC" }, "THERMIX");
            }
            seal_lst.set(new object[] { "THERMIX_LOW", "LABEL" }, Main.msgGet(ath_panel_seal_label("THERMIX_LOW"), "Thermix Low Psi", country));
            seal_lst.set(new object[] { "THERMIX_LOW", "SZR" }, 1);
            if (1 < n)
            {
                seal_lst.set(new object[] { "THERMIX_LOW_3", "LABEL" }, Main.msgGet(ath_panel_seal_label("THERMIX_LOW_3"), "Thermix Low Psi 3-fach", country));
                seal_lst.set(new object[] { "THERMIX_LOW_3", "SZR" }, 2);
                seal_lst.set(new object[] { "THERMIX_LOW_3", "ASSOC" }, "THERMIX_LOW");
            }
            seal_lst.set(new object[] { "TPS", "LABEL" }, Main.msgGet(ath_panel_seal_label("TPS"), "TPS", country));
            seal_lst.set(new object[] { "TPS", "SZR" }, 1);
            if (1 < n)
            {
                seal_lst.set(new object[] { "TPS_3", "LABEL" }, Main.msgGet(ath_panel_seal_label("TPS_3"), "TPS 3-fach", country));
                seal_lst.set(new object[] { "TPS_3", "SZR" }, 2);
                seal_lst.set(new object[] { "TPS_3", "ASSOC" }, "TPS");
            }
            seal_lst.set(new object[] { "STHG", "LABEL" }, Main.msgGet(ath_panel_seal_label("STHG"), "Edelstahl", country));
            seal_lst.set(new object[] { "STHG", "SZR" }, 1);
            if (1 < n)
            {
                seal_lst.set(new object[] { "STHG_3", "LABEL" }, Main.msgGet(ath_panel_seal_label("STHG_3"), "Edelstahl 3-fach", country));
                seal_lst.set(new object[] { "STHG_3", "SZR" }, 2);
                seal_lst.set(new object[] { "STHG_3", "ASSOC" }, "STHG");
            }
            seal_lst.set(new object[] { "STEEL", "LABEL" }, Main.msgGet(ath_panel_seal_label("STEEL"), "Stahl galvan.", country));
            seal_lst.set(new object[] { "STEEL", "SZR" }, 1);
            if (1 < n)
            {
                seal_lst.set(new object[] { "STEEL_3", "LABEL" }, Main.msgGet(ath_panel_seal_label("STEEL_3"), "Stahl galvan. 3-fach", country));
                seal_lst.set(new object[] { "STEEL_3", "SZR" }, 2);
                seal_lst.set(new object[] { "STEEL_3", "ASSOC" }, "STEEL");
            }
            seal_lst.set(new object[] { "ALU", "LABEL" }, Main.msgGet(ath_panel_seal_label("ALU"), "Aluminium", country));
            seal_lst.set(new object[] { "ALU", "SZR" }, 1);
            if (1 < n)
            {
                seal_lst.set(new object[] { "ALU_3", "LABEL" }, Main.msgGet(ath_panel_seal_label("ALU_3"), "Aluminium 3-fach", country));
                seal_lst.set(new object[] { "ALU_3", "SZR" }, 2);
                seal_lst.set(new object[] { "ALU_3", "ASSOC" }, "ALU");
            }
            return seal_lst;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelSealSelectDlg));
            this.img_dp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.name_lb = new System.Windows.Forms.ListBox();
            this.lbl = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_dp)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(163, 273);
            this.panel4.TabIndex = 0;
            // 
            // img_dp
            // 
            this.img_dp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.img_dp.BackColor = System.Drawing.SystemColors.Control;
            this.img_dp.Cursor = System.Windows.Forms.Cursors.Default;
            this.img_dp.Location = new System.Drawing.Point(9, 8);
            this.img_dp.Name = "img_dp";
            this.img_dp.Size = new System.Drawing.Size(196, 255);
            this.img_dp.TabIndex = 1;
            this.img_dp.TabStop = false;
            // 
            // name_lb
            // 
            this.name_lb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.name_lb.FormattingEnabled = true;
            this.name_lb.Location = new System.Drawing.Point(211, 25);
            this.name_lb.Name = "name_lb";
            this.name_lb.Size = new System.Drawing.Size(182, 238);
            this.name_lb.TabIndex = 2;
            this.name_lb.SelectedIndexChanged += new System.EventHandler(this.name_lb_SelectedIndexChanged);
            // 
            // lbl
            // 
            this.lbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl.AutoSize = true;
            this.lbl.Location = new System.Drawing.Point(211, 8);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(47, 13);
            this.lbl.TabIndex = 3;
            this.lbl.Text = "Auswahl";
            // 
            // AthPanelSealSelectDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 304);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.img_dp);
            this.Controls.Add(this.name_lb);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(419, 340);
            this.Name = "AthPanelSealSelectDlg";
            this.Text = "Randverbund";
            this.Controls.SetChildIndex(this.name_lb, 0);
            this.Controls.SetChildIndex(this.img_dp, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.lbl, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.img_dp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
