/*
 * Shows six checkboxes in two groups and keeps each one in step with a flag under the
 * DIM_MODE/PANEL config node. DlgInit maps the captions and then calls ath_panel_cs_dim_defaults
 * to read the flags into the boxes. A click goes through a CheckedChanged handler into
 * ath_panel_cs_dim_action, which writes that one flag. The shared m_defaults_is_running flag keeps
 * the Checked changes made while loading from being written back as user edits.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Cpl_Net;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Basics;
using VAR = System.Object;
using STR = System.String;
using INT_BOOL = System.Int32;
using LONG = System.Int32;
using REAL = System.Double;
using DBL = System.Double;
using ENAME = Cpl_Net.Ename;
using QuavaNorSharp.Dialoge;
namespace QuavaNorSharp.Dialoge
{
    public class PanelCsDimDlg : CplForm
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox gb1;
        /// <summary>
        /// Each checkbox mirrors one key under DIM_MODE/PANEL: checked means a value is stored
        /// there, and unchecked means null.
        /// </summary>
        private System.Windows.Forms.CheckBox len_chk;
        private System.Windows.Forms.CheckBox asw_chk;
        private System.Windows.Forms.CheckBox step_chk;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.CheckBox sn_chk;
        private System.Windows.Forms.CheckBox hsw_chk;
        private System.Windows.Forms.CheckBox gd_chk;

        public PanelCsDimDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_PANEL_022", "Bemaßungseinstellungen"); // Dimension Setup

            m_helpTopic = "~_PANEL_CS_DIM";
            m_bez = "PANEL_CS_DIM";
            setRscMAP();
            ath_panel_cs_dim_defaults();
        }

        /// <summary>
        /// Pairs each control's Name with a resource key and fallback text, then passes the
        /// collected map and the control tree to upd in "RSC" mode to set the captions.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_PANEL_023", "Horizontal"));
            RSC_MAP.Add(new CtrlResourceItem(this.step_chk.Name, "ATH_PANEL_025", "Überstand"));
            RSC_MAP.Add(new CtrlResourceItem(this.asw_chk.Name, "ATH_PANEL_026", "Aufnahme Kastenpaneel"));
            RSC_MAP.Add(new CtrlResourceItem(this.len_chk.Name, "ATH_PANEL_024", "Länge"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb2.Name, "ATH_CS_PANEL_001", "Vertikal"));
            RSC_MAP.Add(new CtrlResourceItem(this.gd_chk.Name, "ATH_PANEL_028", "Einspannung"));
            RSC_MAP.Add(new CtrlResourceItem(this.hsw_chk.Name, "ATH_PANEL_029", "Höhe Kastenpaneel"));
            RSC_MAP.Add(new CtrlResourceItem(this.sn_chk.Name, "ATH_PANEL_027", "Schichten"));
            upd("RSC", Controls);
        }

        /// <summary>
        /// Each of the six handlers passes a fixed key for its own checkbox, and that key selects
        /// the config entry the action writes.
        /// </summary>
        private void len_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("len");
        }

        private void step_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("step");
        }

        private void asw_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("asw");
        }

        private void sn_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("sn");
        }

        private void gd_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("gd");
        }

        private void hsw_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("hsw");
        }

        /// <summary>
        /// Writes the flag for the one checkbox named by key, then checks that the PANEL node still
        /// reads back as non-null.
        /// </summary>
        private void ath_panel_cs_dim_action(STR key)
        {
            // Setting Checked in code raises CheckedChanged, so without this early return every
            // load in ath_panel_cs_dim_defaults would write the flags back again.
            if (m_defaults_is_running)
            {
                return;
            }

            // A snapshot of the whole PANEL node is taken before the write so it can be put back
            // below.
            DataItem data_orig = Main.cfgGet(new object[]{"DIM_MODE", "PANEL"});

            if (key == "len")
            {
                // Checked stores a boxed 1 and unchecked stores null, so only whether the key is
                // present matters, which matches the != null tests in the loader.
                Main.cfgSet(new object[]{"DIM_MODE", "PANEL", "LEN"}, len_chk.Checked ? (object)1 : null);
            }
            else if (key == "step")
            {
                Main.cfgSet(new object[]{"DIM_MODE", "PANEL", "STEP"}, step_chk.Checked ? (object)1 : null);
            }
            else if (key == "asw")
            {
                Main.cfgSet(new object[]{"DIM_MODE", "PANEL", "ASW"}, asw_chk.Checked ? (object)1 : null);
            }
            else if (key == "sn")
            {
                Main.cfgSet(new object[]{"DIM_MODE", "PANEL", "SN"}, sn_chk.Checked ? (object)1 : null);
            }
            else if (key == "gd")
            {
                Main.cfgSet(new object[]{"DIM_MODE", "PANEL", "GD"}, gd_chk.Checked ? (object)1 : null);
            }
            else if (key == "hsw")
            {
                Main.cfgSet(new object[]{"DIM_MODE", "PANEL", "HSW"}, hsw_chk.Checked ? (object)1 : null);
            }

            // If the PANEL node reads back as null after the write, the snapshot is stored again
            // and the boxes are reloaded, so the last change is undone both in the config and on
            // screen.
            if (Main.cfgGet(new object[]{"DIM_MODE", "PANEL"}) == null)
            {
                Main.cfgSet(new object[]{"DIM_MODE", "PANEL"}, data_orig);
                ath_panel_cs_dim_defaults();
            }
        }

        /// <summary>
        /// Reads all six flags into the boxes, treating any non-null value as checked and a missing
        /// value as unchecked, while the guard flag keeps the handlers from writing.
        /// </summary>
        private void ath_panel_cs_dim_defaults()
        {
            m_defaults_is_running = true;

            len_chk.Checked = Main.cfgGet(new object[]{"DIM_MODE", "PANEL", "LEN"}) != null;
            asw_chk.Checked = Main.cfgGet(new object[]{"DIM_MODE", "PANEL", "ASW"}) != null;
            step_chk.Checked = Main.cfgGet(new object[]{"DIM_MODE", "PANEL", "STEP"}) != null;
            sn_chk.Checked = Main.cfgGet(new object[]{"DIM_MODE", "PANEL", "SN"}) != null;
            gd_chk.Checked = Main.cfgGet(new object[]{"DIM_MODE", "PANEL", "GD"}) != null;
            hsw_chk.Checked = Main.cfgGet(new object[]{"DIM_MODE", "PANEL", "HSW"}) != null;

            m_defaults_is_running = false;
        }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelCsDimDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.len_chk = new System.Windows.Forms.CheckBox();
            this.asw_chk = new System.Windows.Forms.CheckBox();
            this.step_chk = new System.Windows.Forms.CheckBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.sn_chk = new System.Windows.Forms.CheckBox();
            this.hsw_chk = new System.Windows.Forms.CheckBox();
            this.gd_chk = new System.Windows.Forms.CheckBox();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(27, 232);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.len_chk);
            this.gb1.Controls.Add(this.asw_chk);
            this.gb1.Controls.Add(this.step_chk);
            this.gb1.Location = new System.Drawing.Point(12, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(261, 104);
            this.gb1.TabIndex = 0;
            this.gb1.TabStop = false;
            this.gb1.Text = "Horizontal";
            // 
            // len_chk
            // 
            this.len_chk.AutoSize = true;
            this.len_chk.Location = new System.Drawing.Point(17, 28);
            this.len_chk.Name = "len_chk";
            this.len_chk.Size = new System.Drawing.Size(56, 17);
            this.len_chk.TabIndex = 0;
            this.len_chk.Text = "Länge";
            this.len_chk.UseVisualStyleBackColor = true;
            this.len_chk.CheckedChanged += new System.EventHandler(this.len_chk_CheckedChanged);
            // 
            // asw_chk
            // 
            this.asw_chk.AutoSize = true;
            this.asw_chk.Location = new System.Drawing.Point(17, 74);
            this.asw_chk.Name = "asw_chk";
            this.asw_chk.Size = new System.Drawing.Size(142, 17);
            this.asw_chk.TabIndex = 2;
            this.asw_chk.Text = "Aufnahme Kastenpaneel";
            this.asw_chk.UseVisualStyleBackColor = true;
            this.asw_chk.CheckedChanged += new System.EventHandler(this.asw_chk_CheckedChanged);
            // 
            // step_chk
            // 
            this.step_chk.AutoSize = true;
            this.step_chk.Location = new System.Drawing.Point(17, 51);
            this.step_chk.Name = "step_chk";
            this.step_chk.Size = new System.Drawing.Size(75, 17);
            this.step_chk.TabIndex = 1;
            this.step_chk.Text = "Überstand";
            this.step_chk.UseVisualStyleBackColor = true;
            this.step_chk.CheckedChanged += new System.EventHandler(this.step_chk_CheckedChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.sn_chk);
            this.gb2.Controls.Add(this.hsw_chk);
            this.gb2.Controls.Add(this.gd_chk);
            this.gb2.Location = new System.Drawing.Point(12, 122);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(261, 104);
            this.gb2.TabIndex = 1;
            this.gb2.TabStop = false;
            this.gb2.Text = "Vertikal";
            // 
            // sn_chk
            // 
            this.sn_chk.AutoSize = true;
            this.sn_chk.Location = new System.Drawing.Point(17, 28);
            this.sn_chk.Name = "sn_chk";
            this.sn_chk.Size = new System.Drawing.Size(74, 17);
            this.sn_chk.TabIndex = 0;
            this.sn_chk.Text = "Schichten";
            this.sn_chk.UseVisualStyleBackColor = true;
            this.sn_chk.CheckedChanged += new System.EventHandler(this.sn_chk_CheckedChanged);
            // 
            // hsw_chk
            // 
            this.hsw_chk.AutoSize = true;
            this.hsw_chk.Location = new System.Drawing.Point(17, 74);
            this.hsw_chk.Name = "hsw_chk";
            this.hsw_chk.Size = new System.Drawing.Size(120, 17);
            this.hsw_chk.TabIndex = 2;
            this.hsw_chk.Text = "Höhe Kastenpaneel";
            this.hsw_chk.UseVisualStyleBackColor = true;
            this.hsw_chk.CheckedChanged += new System.EventHandler(this.hsw_chk_CheckedChanged);
            // 
            // gd_chk
            // 
            this.gd_chk.AutoSize = true;
            this.gd_chk.Location = new System.Drawing.Point(17, 51);
            this.gd_chk.Name = "gd_chk";
            this.gd_chk.Size = new System.Drawing.Size(88, 17);
            this.gd_chk.TabIndex = 1;
            this.gd_chk.Text = "Einspannung";
            this.gd_chk.UseVisualStyleBackColor = true;
            this.gd_chk.CheckedChanged += new System.EventHandler(this.gd_chk_CheckedChanged);
            // 
            // PanelCsDimDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(285, 261);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PanelCsDimDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Bemaßungseinstellungen";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
