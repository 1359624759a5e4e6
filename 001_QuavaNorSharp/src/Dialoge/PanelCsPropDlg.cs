/*
 * Lets the user edit three display options for panel cross-sections, DRAW, IS_LAY and IS_HATCH,
 * which live in the runtime configuration under *ATH_OBJ_PROP* / *PANEL*. Each radio click goes
 * through ath_panel_cs_prop_action and writes its value straight into that configuration.
 * ath_panel_cs_prop_defaults works the other way and sets the radios from the configuration. Save
 * copies the current values into ath_obj_prop.dex, and reset loads them back from that file. The
 * static ath_panel_cs_prop takes a snapshot of the subtree before the dialog opens and can put it
 * back afterwards.
 */
namespace QuavaNorSharp.Dialoge
{
    using System;
    using Cpl_Net;
    using QuavaNorSharp;
    using QuavaNorSharp.Basics;
    using SWF = System.Windows.Forms;

    public class PanelCsPropDlg : CplForm
    {
        #region Constructors and Destructors

        /// <summary>
        /// Designer container, disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public PanelCsPropDlg()
        {
            this.InitializeComponent();

            // The flag is set only after InitializeComponent has created every control.
            m_isInitialized = true;

        }

        #endregion

        #region Methods

        #region public

        /// <summary>
        /// Sets the title and help topic, registers the control texts, then copies the stored
        /// configuration into the radios.
        /// </summary>
        public override void DlgInit()
        {
            this.setFormText("ATH_DCL_ST3D_562", "Stabquerschnitt");
            this.m_helpTopic = "~_PANEL_CS_PROP";
            this.m_bez       = "PANEL_CS_PROP";

            setRscMAP();

            ath_panel_cs_prop_defaults();

        }

        /// <summary>
        /// Maps each control name to a resource key plus a German fallback text, then passes the
        /// form's controls to upd with "RSC".
        /// </summary>
        private void setRscMAP()
        {
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_OK.Name,               "DLG_001",              "Ok"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_Cancel.Name,           "DLG_002",              "Abbrechen"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb1.Name,                  "ATH_DCL_ST3D_173",     "Layer"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.islay_def_radio.Name,      "ATH_DCL_ST3D_561",     "Vorgabe"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.islay_0_radio.Name,        "ATH_DCL_ST3D_302",     "System"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.islay_1_radio.Name,        "ATH_DCL_ST3D_036",     "Material"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb2.Name,                  "ATH_DCL_ST3D_280",     "Schraffur"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb3.Name,                  "ATH_DCL_ST3D_200",     "Erzeugen"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.default_radio.Name,        "ATH_DCL_ST3D_561",     "Vorgabe"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.outl_radio.Name,           "ATH_DCL_ST3D_277",     "Kontur"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.hatched_radio.Name,        "ATH_DCL_ST3D_278",     "Schraffiert"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb4.Name,                  "ATH_DCL_ST3D_312",     "Eigenschaften"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.ishatch_def_radio.Name,    "ATH_DCL_ST3D_561",     "Vorgabe"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.ishatch_0_radio.Name,      "ATH_DCL_ST3D_302",     "System"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.ishatch_1_radio.Name,      "ATH_DCL_ST3D_036",     "Material"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.panel_save_btn.Name,       "CPL_DCL_149",           "Einstellungen speichern"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.panel_reset_btn.Name,      "CPL_DCL_148",           "Rücksetzen"));

            this.upd("RSC", this.Controls);
        }

        /// <summary>
        /// Each click handler only forwards a fixed key string to ath_panel_cs_prop_action.
        /// </summary>
        private void islay_def_radio_Click(object sender, EventArgs e)
        {
            ath_panel_cs_prop_action("islay_def");
        }
        private void islay_0_radio_Click(object sender, EventArgs e)
        {
            ath_panel_cs_prop_action("islay_0");
        }
        private void islay_1_radio_Click(object sender, EventArgs e)
        {
            ath_panel_cs_prop_action("islay_1");
        }
        private void default_radio_Click(object sender, EventArgs e)
        {
            ath_panel_cs_prop_action("default");
        }
        private void outl_radio_Click(object sender, EventArgs e)
        {
            ath_panel_cs_prop_action("outl");
        }
        private void hatched_radio_Click(object sender, EventArgs e)
        {
            ath_panel_cs_prop_action("hatched");
        }
        private void ishatch_def_radio_Click(object sender, EventArgs e)
        {
            ath_panel_cs_prop_action("ishatch_def");
        }
        private void ishatch_0_radio_Click(object sender, EventArgs e)
        {
            ath_panel_cs_prop_action("ishatch_0");
        }
        private void ishatch_1_radio_Click(object sender, EventArgs e)
        {
            ath_panel_cs_prop_action("ishatch_1");
        }
        private void panel_save_btn_Click(object sender, EventArgs e)
        {
            ath_panel_cs_prop_action("panel_save");
        }
        private void panel_reset_btn_Click(object sender, EventArgs e)
        {
            ath_panel_cs_prop_action("panel_reset");
        }


        private void ath_panel_cs_prop_action(string key)
        {
            // While the radios are being refreshed from the configuration, every key is ignored,
            // so no writes happen during the refresh.
            if (m_defaults_is_running)
            { return; }

            if (key == "islay_def")
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "IS_LAY" }, null); }
            else if (key == "islay_0")
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "IS_LAY" }, 0); }
            else if (key == "islay_1")
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "IS_LAY" }, 1); }

            else if (key == "default")
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "DRAW" }, null); }
            else if (key == "outl")
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "DRAW" }, "K"); }
            else if (key == "hatched")
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "DRAW" }, "S"); }

            else if (key == "ishatch_def")
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "IS_HATCH" }, null); }
            else if (key == "ishatch_0")
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "IS_HATCH" }, 0); }
            else if (key == "ishatch_1")
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "IS_HATCH" }, 1); }

            else if (key == "panel_save")
            { ath_panel_cs_prop_save(); }

            else if (key == "panel_reset")
            {
                // The reset must finish reloading the configuration before the radios are
                // refreshed; otherwise they would show the old values.
                ath_panel_cs_prop_reset();
                this.ath_panel_cs_prop_defaults();
            }
        }





        /// <summary>
        /// Reads DRAW, IS_LAY and IS_HATCH from the configuration and checks exactly one radio in
        /// each group.
        /// </summary>
        private void ath_panel_cs_prop_defaults()
        {
            // Keeps ath_panel_cs_prop_action inert until the radios are set.
            m_defaults_is_running = true;

            // These starting values stay in place when nothing is stored, and both "" and -1
            // select Vorgabe below.
            string draw       = "";
            Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "DRAW" }, ref draw);
            int islay         = -1;
            Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "IS_LAY" }, ref islay);
            int ishatch       = -1;
            Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*", "IS_HATCH" }, ref ishatch);

            Ename e = new Ename();
            Main.cfgGet(new object[] { "*CS_EDIT*", "E" }, ref e);
            DtaFilePointer fp;
            if (!Ename.isNullOrEmpty(e))
            {
                fp = DtaFilePointer.open(DtaType.PRIBEREN_DATA_PANELS, DtaFilePointer.kReadWrite, e, null);
                fp.get(null);
                DtaFilePointer.close(ref fp);
            }

            // draw
            this.default_radio.Checked = this.outl_radio.Checked = this.hatched_radio.Checked = false;

            // "S" selects hatched and "K" selects outline. Any other string, including "", selects
            // Vorgabe.
            if (draw == "S")
            { this.hatched_radio.Checked = true; }
            else if (draw == "K")
            { this.outl_radio.Checked = true; }
            else
            { this.default_radio.Checked = true; }

            // islay
            this.islay_def_radio.Checked = this.islay_0_radio.Checked = this.islay_1_radio.Checked = false;

            // For example, islay 1 checks the Material radio. A value of -1, or any other value
            // besides 0 and 1, falls back to Vorgabe.
            if (islay == 0)
            { this.islay_0_radio.Checked = true; }
            else if (islay == 1)
            { this.islay_1_radio.Checked = true; }
            else
            { this.islay_def_radio.Checked = true; }

            // ishatch
            this.ishatch_def_radio.Checked = this.ishatch_0_radio.Checked = this.ishatch_1_radio.Checked = false;

            // Same mapping as IS_LAY: 0 checks System, 1 checks Material, and anything else checks
            // Vorgabe.
            if (ishatch == 0)
            { this.ishatch_0_radio.Checked = true; }
            else if (ishatch == 1)
            { this.ishatch_1_radio.Checked = true; }
            else
            { this.ishatch_def_radio.Checked = true; }

            m_defaults_is_running = false;
        }
        /// <summary>
        /// Writes the current configuration values into the *PANEL* entry of ath_obj_prop.dex and
        /// leaves the file's other entries as they were read.
        /// </summary>
        private bool ath_panel_cs_prop_save()
        {
            // input data

            string key = "*PANEL*";

            string df = "";
            // df stays empty when the file is not found.
            Main.cpl_file_find("ath_obj_prop.dex", ref df);
            DataItem d = new DataItem();

            // Reads the existing file so other keys survive. A read that returns null falls back
            // to an empty DataItem.
            if (df.Length > 0)
            { d = Main.d_bread(null, df); }
            if (d == null)
            { d = new DataItem(); }
            // With no existing file, the target becomes the DataLocal registry path plus the file
            // name.
            if (df.Length == 0)
            { df = Main.regRead("ATH", "DataLocal") + "ath_obj_prop.dex"; }


            // store new data
            string draw = "";
            
            // A value that cfgGet does not find is stored as null in the file.
            if (Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", key, "DRAW" }, ref draw))
            { d.set(new object[] { key, "DRAW" }, draw); }
            else
            { d.set(new object[] { key, "DRAW" }, null); }
           
            foreach (string item in new string[] { "IS_LAY", "IS_HATCH" })
            {
                // val is reset for each key, so one key's value cannot leak into the next.
                int val = 0;
                if (Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", key, item }, ref val))
                { d.set(new object[] { key, item }, val); }
                else
                { d.set(new object[] { key, item }, null); }
            }
            // Writes the whole DataItem, both the updated *PANEL* entry and the preserved entries.
            Main.d_bwrite(null, df, d);

            // The confirmation text is built from three localized messages.
            SWF.MessageBox.Show(Main.msgGet("ATH_DCL_ST3D_152", "Darstellungsmodi") + " " + Main.msgGet("ATH_BAR_035", "Stabquerschnitt") + "\n" + Main.msgGet("PANE42", "Einstellungen gespeichert"), Main.MsgBoxTitle(), SWF.MessageBoxButtons.OK, SWF.MessageBoxIcon.Exclamation);
    
            // Returns true only when the form's DialogResult is already OK.
            if (this.DialogResult != SWF.DialogResult.OK)
            { return false; }

            return true;
        }

        /// <summary>
        /// Copies DRAW, IS_LAY and IS_HATCH from the *PANEL* entry of ath_obj_prop.dex back into
        /// the configuration. Each key missing from the file, or every key when the file is not
        /// found, is set to null. For example, a file without IS_HATCH leaves that option null, so
        /// the Vorgabe radio is checked after the refresh.
        /// </summary>
        private void ath_panel_cs_prop_reset()
        {
            // input data
            string key = "*PANEL*";
            
            string df = "";
            Main.cpl_file_find("ath_obj_prop.dex", ref df);
            DataItem d = new DataItem();

            // An unread or failed file leaves an empty DataItem.
            if (df.Length > 0)
            { d = Main.d_bread(null, df); }
            if (d == null)
            { d = new DataItem(); }

            string draw = "";
            if (d.get(new object[] { key, "DRAW" }, ref draw))
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, "DRAW" }, draw); }
            else
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, "DRAW" }, null); }

            foreach (string item in new string[] { "IS_LAY", "IS_HATCH" })
            {
                int val = 0;
                if (d.get(new object[] { key , item }, ref val))
                { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, item }, val); }
                else
                { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key , item }, null); }
            }
        }


        //---------------------------------------------------------------------
        // interface functions
        //
        public static bool ath_panel_cs_prop()
        {
            // Takes a snapshot of the *PANEL* configuration so that changes made by radio clicks
            // can be undone.
            PanelCsPropDlg dlg = new PanelCsPropDlg();
            dlg.m_helpTopic = "~_panel_cs_prop";

            // reset
            DataItem backup = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*" });
            // m_ret is preset to 5 before the modal dialog is shown.
            dlg.m_ret = 5;
            dlg.ShowDialog();
            // If m_ret is 0 afterwards, the snapshot is written back and every change made in the
            // dialog is discarded. The method returns true only when m_ret is 1.
            if (dlg.m_ret == 0)
            { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*PANEL*" }, backup); }
            return dlg.m_ret == 1;
        }



        #endregion

        #region protected

        /// <summary>
        /// Disposes the designer container and then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            { components.Dispose(); }
            base.Dispose(disposing);
        }

        #endregion

        #endregion


        /// <summary>
        /// Builds the layout: gb1 holds the IS_LAY radios, and gb2 holds gb3 (DRAW) and gb4
        /// (IS_HATCH). Each radio and button gets its Click handler wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelCsPropDlg));
            gb1 = new SWF.GroupBox();
            islay_1_radio = new SWF.RadioButton();
            islay_0_radio = new SWF.RadioButton();
            islay_def_radio = new SWF.RadioButton();
            panel_reset_btn = new SWF.Button();
            panel_save_btn = new SWF.Button();
            gb2 = new SWF.GroupBox();
            gb4 = new SWF.GroupBox();
            ishatch_1_radio = new SWF.RadioButton();
            ishatch_0_radio = new SWF.RadioButton();
            ishatch_def_radio = new SWF.RadioButton();
            gb3 = new SWF.GroupBox();
            hatched_radio = new SWF.RadioButton();
            outl_radio = new SWF.RadioButton();
            default_radio = new SWF.RadioButton();
            panel4.SuspendLayout();
            gb1.SuspendLayout();
            gb2.SuspendLayout();
            gb4.SuspendLayout();
            gb3.SuspendLayout();
            SuspendLayout();
            // 
            // panel4
            // 
            panel4.Location = new System.Drawing.Point(116, 269);
            panel4.Margin = new SWF.Padding(6, 8, 6, 8);
            panel4.TabIndex = 0;
            // 
            // gb1
            // 
            gb1.Controls.Add(islay_1_radio);
            gb1.Controls.Add(islay_0_radio);
            gb1.Controls.Add(islay_def_radio);
            gb1.Location = new System.Drawing.Point(18, 11);
            gb1.Margin = new SWF.Padding(4, 5, 4, 5);
            gb1.Name = "gb1";
            gb1.Padding = new SWF.Padding(4, 5, 4, 5);
            gb1.Size = new System.Drawing.Size(160, 192);
            gb1.TabIndex = 2;
            gb1.TabStop = false;
            gb1.Text = "Layer";
            // 
            // islay_1_radio
            // 
            islay_1_radio.AutoSize = true;
            islay_1_radio.Location = new System.Drawing.Point(9, 129);
            islay_1_radio.Margin = new SWF.Padding(4, 5, 4, 5);
            islay_1_radio.Name = "islay_1_radio";
            islay_1_radio.Size = new System.Drawing.Size(90, 24);
            islay_1_radio.TabIndex = 2;
            islay_1_radio.TabStop = true;
            islay_1_radio.Text = "Material";
            islay_1_radio.UseVisualStyleBackColor = true;
            islay_1_radio.Click += islay_1_radio_Click;
            // 
            // islay_0_radio
            // 
            islay_0_radio.AutoSize = true;
            islay_0_radio.Location = new System.Drawing.Point(9, 94);
            islay_0_radio.Margin = new SWF.Padding(4, 5, 4, 5);
            islay_0_radio.Name = "islay_0_radio";
            islay_0_radio.Size = new System.Drawing.Size(87, 24);
            islay_0_radio.TabIndex = 1;
            islay_0_radio.TabStop = true;
            islay_0_radio.Text = "System";
            islay_0_radio.UseVisualStyleBackColor = true;
            islay_0_radio.Click += islay_0_radio_Click;
            // 
            // islay_def_radio
            // 
            islay_def_radio.AutoSize = true;
            islay_def_radio.Location = new System.Drawing.Point(9, 58);
            islay_def_radio.Margin = new SWF.Padding(4, 5, 4, 5);
            islay_def_radio.Name = "islay_def_radio";
            islay_def_radio.Size = new System.Drawing.Size(95, 24);
            islay_def_radio.TabIndex = 0;
            islay_def_radio.TabStop = true;
            islay_def_radio.Text = "Vorgabe";
            islay_def_radio.UseVisualStyleBackColor = true;
            islay_def_radio.Click += islay_def_radio_Click;
            // 
            // panel_reset_btn
            // 
            panel_reset_btn.Location = new System.Drawing.Point(309, 218);
            panel_reset_btn.Margin = new SWF.Padding(4, 5, 4, 5);
            panel_reset_btn.Name = "panel_reset_btn";
            panel_reset_btn.Size = new System.Drawing.Size(240, 35);
            panel_reset_btn.TabIndex = 4;
            panel_reset_btn.Text = "Rücksetzen";
            panel_reset_btn.UseVisualStyleBackColor = true;
            panel_reset_btn.Click += panel_reset_btn_Click;
            // 
            // panel_save_btn
            // 
            panel_save_btn.Location = new System.Drawing.Point(18, 218);
            panel_save_btn.Margin = new SWF.Padding(4, 5, 4, 5);
            panel_save_btn.Name = "panel_save_btn";
            panel_save_btn.Size = new System.Drawing.Size(240, 35);
            panel_save_btn.TabIndex = 3;
            panel_save_btn.Text = "Einstellungen speichern";
            panel_save_btn.UseVisualStyleBackColor = true;
            panel_save_btn.Click += panel_save_btn_Click;
            // 
            // gb2
            // 
            gb2.Controls.Add(gb4);
            gb2.Controls.Add(gb3);
            gb2.Location = new System.Drawing.Point(186, 11);
            gb2.Margin = new SWF.Padding(4, 5, 4, 5);
            gb2.Name = "gb2";
            gb2.Padding = new SWF.Padding(4, 5, 4, 5);
            gb2.Size = new System.Drawing.Size(363, 192);
            gb2.TabIndex = 5;
            gb2.TabStop = false;
            gb2.Text = "Schraffur";
            // 
            // gb4
            // 
            gb4.Controls.Add(ishatch_1_radio);
            gb4.Controls.Add(ishatch_0_radio);
            gb4.Controls.Add(ishatch_def_radio);
            gb4.Location = new System.Drawing.Point(191, 29);
            gb4.Margin = new SWF.Padding(4, 5, 4, 5);
            gb4.Name = "gb4";
            gb4.Padding = new SWF.Padding(4, 5, 4, 5);
            gb4.Size = new System.Drawing.Size(160, 146);
            gb4.TabIndex = 4;
            gb4.TabStop = false;
            gb4.Text = "Eigenschaften";
            // 
            // ishatch_1_radio
            // 
            ishatch_1_radio.AutoSize = true;
            ishatch_1_radio.Location = new System.Drawing.Point(9, 100);
            ishatch_1_radio.Margin = new SWF.Padding(4, 5, 4, 5);
            ishatch_1_radio.Name = "ishatch_1_radio";
            ishatch_1_radio.Size = new System.Drawing.Size(90, 24);
            ishatch_1_radio.TabIndex = 2;
            ishatch_1_radio.TabStop = true;
            ishatch_1_radio.Text = "Material";
            ishatch_1_radio.UseVisualStyleBackColor = true;
            ishatch_1_radio.Click += ishatch_1_radio_Click;
            // 
            // ishatch_0_radio
            // 
            ishatch_0_radio.AutoSize = true;
            ishatch_0_radio.Location = new System.Drawing.Point(9, 65);
            ishatch_0_radio.Margin = new SWF.Padding(4, 5, 4, 5);
            ishatch_0_radio.Name = "ishatch_0_radio";
            ishatch_0_radio.Size = new System.Drawing.Size(87, 24);
            ishatch_0_radio.TabIndex = 1;
            ishatch_0_radio.TabStop = true;
            ishatch_0_radio.Text = "System";
            ishatch_0_radio.UseVisualStyleBackColor = true;
            ishatch_0_radio.Click += ishatch_0_radio_Click;
            // 
            // ishatch_def_radio
            // 
            ishatch_def_radio.AutoSize = true;
            ishatch_def_radio.Location = new System.Drawing.Point(9, 29);
            ishatch_def_radio.Margin = new SWF.Padding(4, 5, 4, 5);
            ishatch_def_radio.Name = "ishatch_def_radio";
            ishatch_def_radio.Size = new System.Drawing.Size(95, 24);
            ishatch_def_radio.TabIndex = 0;
            ishatch_def_radio.TabStop = true;
            ishatch_def_radio.Text = "Vorgabe";
            ishatch_def_radio.UseVisualStyleBackColor = true;
            ishatch_def_radio.Click += ishatch_def_radio_Click;
            // 
            // gb3
            // 
            gb3.Controls.Add(hatched_radio);
            gb3.Controls.Add(outl_radio);
            gb3.Controls.Add(default_radio);
            gb3.Location = new System.Drawing.Point(15, 29);
            gb3.Margin = new SWF.Padding(4, 5, 4, 5);
            gb3.Name = "gb3";
            gb3.Padding = new SWF.Padding(4, 5, 4, 5);
            gb3.Size = new System.Drawing.Size(160, 146);
            gb3.TabIndex = 3;
            gb3.TabStop = false;
            gb3.Text = "Erzeugen";
            // 
            // hatched_radio
            // 
            hatched_radio.AutoSize = true;
            hatched_radio.Location = new System.Drawing.Point(9, 100);
            hatched_radio.Margin = new SWF.Padding(4, 5, 4, 5);
            hatched_radio.Name = "hatched_radio";
            hatched_radio.Size = new System.Drawing.Size(108, 24);
            hatched_radio.TabIndex = 2;
            hatched_radio.TabStop = true;
            hatched_radio.Text = "Schraffiert";
            hatched_radio.UseVisualStyleBackColor = true;
            hatched_radio.Click += hatched_radio_Click;
            // 
            // outl_radio
            // 
            outl_radio.AutoSize = true;
            outl_radio.Location = new System.Drawing.Point(9, 65);
            outl_radio.Margin = new SWF.Padding(4, 5, 4, 5);
            outl_radio.Name = "outl_radio";
            outl_radio.Size = new System.Drawing.Size(81, 24);
            outl_radio.TabIndex = 1;
            outl_radio.TabStop = true;
            outl_radio.Text = "Kontur";
            outl_radio.UseVisualStyleBackColor = true;
            outl_radio.Click += outl_radio_Click;
            // 
            // default_radio
            // 
            default_radio.AutoSize = true;
            default_radio.Location = new System.Drawing.Point(9, 29);
            default_radio.Margin = new SWF.Padding(4, 5, 4, 5);
            default_radio.Name = "default_radio";
            default_radio.Size = new System.Drawing.Size(95, 24);
            default_radio.TabIndex = 0;
            default_radio.TabStop = true;
            default_radio.Text = "Vorgabe";
            default_radio.UseVisualStyleBackColor = true;
            default_radio.Click += default_radio_Click;
            // 
            // PanelCsPropDlg
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = SWF.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(562, 320);
            Controls.Add(gb2);
            Controls.Add(panel_reset_btn);
            Controls.Add(panel_save_btn);
            Controls.Add(gb1);
            FormBorderStyle = SWF.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new SWF.Padding(6, 8, 6, 8);
            Name = "PanelCsPropDlg";
            SizeGripStyle = SWF.SizeGripStyle.Hide;
            Text = "Stabquerschnitt";
            Controls.SetChildIndex(panel4, 0);
            Controls.SetChildIndex(gb1, 0);
            Controls.SetChildIndex(panel_save_btn, 0);
            Controls.SetChildIndex(panel_reset_btn, 0);
            Controls.SetChildIndex(gb2, 0);
            panel4.ResumeLayout(false);
            gb1.ResumeLayout(false);
            gb1.PerformLayout();
            gb2.ResumeLayout(false);
            gb4.ResumeLayout(false);
            gb4.PerformLayout();
            gb3.ResumeLayout(false);
            gb3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// gb1 groups the three IS_LAY radios.
        /// </summary>
        private SWF.GroupBox gb1;
        private SWF.RadioButton islay_1_radio;
        private SWF.RadioButton islay_0_radio;
        private SWF.RadioButton islay_def_radio;
        private SWF.Button panel_reset_btn;
        private SWF.Button panel_save_btn;
        /// <summary>
        /// gb2 is the frame around gb3 and gb4.
        /// </summary>
        private SWF.GroupBox gb2;
        /// <summary>
        /// gb4 groups the IS_HATCH radios.
        /// </summary>
        private SWF.GroupBox gb4;
        private SWF.RadioButton ishatch_1_radio;
        private SWF.RadioButton ishatch_0_radio;
        private SWF.RadioButton ishatch_def_radio;
        /// <summary>
        /// gb3 groups the DRAW radios.
        /// </summary>
        private SWF.GroupBox gb3;
        private SWF.RadioButton hatched_radio;
        private SWF.RadioButton outl_radio;
        private SWF.RadioButton default_radio;
    }
}
