/*
 * A Windows Forms dialog for renumbering: the user picks a build object in a tree and sets the
 * start position, the increment, the object-type mask and the application mode. These settings are
 * kept as configuration values under the *BUILD* RENUMBER keys. Every control event is routed to
 * ath_build_renumber_action with a fixed string key. That method updates one setting or opens a
 * helper dialog, and usually then calls ath_build_renumber_defaults. The defaults method rereads
 * the configuration and the selected build's data, corrects settings that do not fit together,
 * writes them back and refreshes every label, box and button, while the shared
 * m_defaults_is_running flag makes any action call fired by that refresh return at once. DlgInit
 * has to run before the first refresh, because it sets up the resource texts, the edit formats and
 * the tree.
 */
namespace QuavaNorSharp.Dialoge
{
    using Cpl_Net;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QuavaNorSharp.Basics;
    using QuavaNorSharp.Controls;
    using QuavaNorSharp.Properties;

    /// <summary>
    /// Renumber Dialog
    /// </summary>
    public class BuildRenumberDlg : CplForm
    {
        #region [Constructor]

        /// <summary>
        /// Renumber Dialog Constructor
        /// </summary>
        public BuildRenumberDlg()
        {
            // The flag is raised only after InitializeComponent has created and wired every
            // control.
            this.InitializeComponent();
            this.m_isInitialized = true;  
        }

        #endregion [Constructor]

        #region [DlgInit and Resource Map]

        /// <summary>
        /// Reserved for DlgInit()
        /// </summary>
        public override void DlgInit()
        {
            // The title comes from a message key, and the German text is used as the fallback.
            this.setFormText("ATH_DCL_ST3D_179", "Positionen");

            this.m_helpTopic = "~_BUILD_RENUMBER";
            this.m_bez       = "BUILD_RENUMBER";

            // The resource map is filled and applied here, before the first refresh writes dynamic
            // texts into the labels.
            this.setRscMAP();

            // One cplEditProp instance is set up and passed twice: first with the form's format
            // and flag 65 for the position box, then with flag 0 and integer type for the
            // increment box. The format assigned here is not reset, so it is still set on the
            // second call.
            cplEditProp editProp = new cplEditProp();
            editProp.format = (lFormat)this.getFormat();
            editProp.flag = 65;
            this.position_tb.setEditFlags(editProp);

            editProp.flag = 0;
            editProp.type = cplTextBox.type.kInt;
            this.incr_tb.setEditFlags(editProp);

            // The tree has to know it shows groups and that it is driven by the Renumber dialog
            // before reload fills it.
            this.project_tv._groupsVisible = true;
            this.project_tv.callingDlg = "Renumber";
            this.project_tv.reload();

            // The first refresh fills every control from the stored configuration and the current
            // build.
            this.ath_build_renumber_defaults();
        }

        /// <summary>
        /// Reserved for setRscMAP()
        /// </summary>
		private void setRscMAP()
        {
            // Each entry pairs a control name with a message key and a fallback text, and upd at
            // the end of this method applies all of them to the controls.
            this.RSC_MAP.Add(new CtrlResourceItem(this.label3.Name, "ATH_BUILD_032", "Projekte"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl6.Name, "ATH_BUILD_046", "Objekte"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl8.Name, "ATH_BUILD_047", "Eigene"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl10.Name, "ATH_BUILD_038", "Gesamt"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.add_btn.Name, "ATH_BUILD_002\\...", "Hinzufügen..."));
            this.RSC_MAP.Add(new CtrlResourceItem(this.import_btn.Name, "ATH_BUILD_005\\...", "Import..."));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb13.Name, "ATH_DCL_ST3D_180", "Zuordnen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl16.Name, "ATH_DCL_ST3D_181", "Auftrag"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl18.Name, "QUAVANOR3D_082", "Angebot"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl21.Name, "QUAVANOR3D_083", "Teilauftrag/Los"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.chg_txt_lbl.Name, "ATH_BUILD_011", "Geändert"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb23.Name, "QUAVANOR3D_084", "Positionsnummer"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.label1.Name, "ATH_DCL_ST3D_186", "Start"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.label2.Name, "ATH_DCL_ST3D_187", "Zählschritt"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb26.Name, "ATH_DCL_ST3D_188", "Positionieren"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.bar_chk.Name, "ATH_BUILD_043", "Stäbe"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.panel_chk.Name, "ATH_BUILD_044", "Füllungen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.elem_chk.Name, "ATH_BUILD_045", "Elemente"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.front_chk.Name, "ATH_BUILD_048", "Fassadenansichten"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.new_radio.Name, "ATH_DCL_ST3D_191", "Neue"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.own_radio.Name, "+ \\ATH_BUILD_047", "+ Eigene"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.refs_radio.Name, "ATH_DCL_ST3D_192", "+ Zugehoerige"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.all_radio.Name, "ATH_DCL_ST3D_193", "Alle"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.object_btn.Name, "< \\ATH_DCL_ST3D_408", "< Objekt"));

            // btn_OK is listed twice, under ATH_DCL_ST3D_194 and DLG_001. The text it ends with
            // depends on how upd processes the list.
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_DCL_ST3D_194", "Anwenden"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // Applies every collected entry to the form's controls in one pass.
            this.upd("RSC", this.Controls);
        }

        #endregion [DlgInit and Resource Map]

        #region [Eventhandler cplForm]

        /// <summary>
        /// Each handler below only forwards a fixed key to ath_build_renumber_action. The dispatch
        /// there matches on these exact strings, so a key renamed on one side must be renamed on
        /// the other.
        /// </summary>
        private void project_tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ath_build_renumber_action("project");
        }

        private void add_btn_Click(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("add");
        }

        private void import_btn_Click(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("import");
        }

        private void position_tb_Validating(object sender, CancelEventArgs e)
        {
            // Only a box the user actually edited triggers a store and refresh, so tabbing through
            // an unchanged box does nothing.
            if (((cplTextBox)sender).Modified)
            {
                this.ath_build_renumber_action("position");
            }
        }

        private void incr_tb_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                this.ath_build_renumber_action("incr");
            }
        }

        private void pos_lst_btn_Click(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("pos_lst");
        }

        /// <summary>
        /// CheckedChanged also fires when the defaults method assigns Checked. Those calls are
        /// absorbed by the m_defaults_is_running guard.
        /// </summary>
        private void bar_chk_CheckedChanged(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("bar");
        }

        private void panel_chk_CheckedChanged(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("panel");
        }

        private void elem_chk_CheckedChanged(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("elem");
        }

        private void front_chk_CheckedChanged(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("front");
        }

        /// <summary>
        /// Radio buttons use Click rather than CheckedChanged, so the Checked assignments in the
        /// defaults method do not route back here.
        /// </summary>
        private void new_radio_Click(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("new");
        }

        private void own_radio_Click(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("own");
        }

        private void refs_radio_Click(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("refs");
        }

        private void all_radio_Click(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("all");
        }

        /// <summary>
        /// Leaves the dialog so that an object can be picked, as the button's caption suggests.
        /// </summary>
        private void object_btn_Click(object sender, EventArgs e)
        {
            this.ath_build_renumber_action("object");
        }

        #endregion [Eventhandler cplForm]

        #region [Build Renumber]

        /// <summary>
        /// Renumber Dialog Action
        /// </summary>
        private void ath_build_renumber_action(string key)
        {
            // This guard is required because the defaults method sets Checked on the check boxes,
            // which raises their handlers. Without it, each refresh would re-enter this method and
            // start another refresh.
            if (this.m_defaults_is_running)
            {
                return;
            }

            // An ACT value of 0 puts both methods into the ws state, in which the model is opened
            // instead of the configured build entity.
            int act = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);

            bool ws = (0 == act);

            Ename build = new Ename();
            DtaFilePointer buildPtr = null;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, ref build);
            // The build entity is opened only when a build is configured and ws is off; in every
            // other case the model is opened read-write.
            if (!Ename.isNullOrEmpty(build) && !ws)
            {
                buildPtr = DtaFilePointer.open(DtaType.Entity, DtaFilePointer.kReadWrite, build);
            }
            else
            {
                buildPtr = DtaFilePointer.open(DtaType.Model, DtaFilePointer.kReadWrite);
            }

            string buildTp = "";
            buildPtr.lobjGet(new object[] { "", "TYPE" }, ref buildTp);

            // The stored position, increment and mask are read first so that the branches below
            // can use them as fallbacks or as the base to modify.
            string position = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, ref position);

            int incr = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "INCR" }, ref incr);

            int otype = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, ref otype);

            // The exact key string selects one branch, and an unmatched key falls through to the
            // pointer close only.
            if (key == "project")
            {
                // The tree applies the new selection first, so the refresh below already sees the
                // newly stored build.
                this.project_tv.action();
                this.ath_build_renumber_defaults();
            }
            else if (key == "add")
            {
                // The static helper dialog is told it was opened from here before it runs. The
                // tree and the refresh are updated only when it reports success.
                BuildObjNewDlg.callingDlg = "Renumber";
                if (BuildObjNewDlg.ath_build_obj_new())
                {
                    this.project_tv.reload();
                    this.ath_build_renumber_defaults();
                }
            }
            else if (key == "import")
            {
                // After a successful import the tree is reloaded so that imported objects appear,
                // and then the panel is refreshed.
                if (BuildAdminDlg.ath_dwg_build_import())
                {
                    this.project_tv.reload();
                    this.ath_build_renumber_defaults();
                }
            }
            else if (key == "position")
            {
                // The typed text is trimmed and passed through strIncrement with step 0 before it
                // is stored.
                string pos = this.position_tb.Text.Trim();
                Cpl_Net.Main.strIncrement(ref pos, 0);

                // An empty result falls back to the stored position. For example, if the box is
                // cleared while "100" is stored, the box shows "100" again and "100" is written
                // back.
                if (pos.Length == 0)
                {
                    pos = position;
                }

                this.position_tb.Text = pos;
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, pos);

                this.ath_build_renumber_defaults();
            }
            else if (key == "incr")
            {
                // val starts as the stored increment, so getVal receives that as its starting
                // value. The value is written back to the box and stored, and no refresh follows.
                int val = incr;
                this.incr_tb.getVal(ref val);
                this.incr_tb.setVal(val);

                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "INCR" }, val);
            }
            else if (key == "pos_lst")
            {
                if (BuildRenumberListDlg.ath_build_renumber_list())
                {
                    this.ath_build_renumber_defaults();
                }
            }
            else if (key == "bar")
            {
                // Bit 1 of OBJ_TYPE stands for the bar check box. Checking it ORs the bit in, and
                // unchecking it subtracts the bit only if it is set, so a value of 2 stays 2.
                if (this.bar_chk.Checked)
                {
                    otype = 1 | otype;
                }
                else
                {
                    otype = (1 == (otype & 1)) ? otype - 1 : otype;
                }

                // The mask is never stored as 0. For example, with otype 1, unchecking bars gives
                // 0, which becomes 2; the refresh then ticks the panel box so that one type stays
                // selected.
                otype = (0 == otype) ? 2 : otype;
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, otype);

                this.ath_build_renumber_defaults();
            }
            else if (key == "panel")
            {
                // Bit 2 is the panel box. If clearing it leaves 0, the mask falls back to 1, the
                // bar bit.
                if (this.panel_chk.Checked)
                {
                    otype = 2 | otype;
                }
                else
                {
                    otype = (2 == (otype & 2)) ? otype - 2 : otype;
                }

                otype = (0 == otype) ? 1 : otype;
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, otype);

                this.ath_build_renumber_defaults();
            }
            else if (key == "elem")
            {
                // Bit 4 is the element box, with the same fallback to 1 when the mask would become
                // 0.
                if (this.elem_chk.Checked)
                {
                    otype = 4 | otype;
                }
                else
                {
                    otype = (4 == (otype & 4)) ? otype - 4 : otype;
                }

                otype = (0 == otype) ? 1 : otype;
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, otype);

                this.ath_build_renumber_defaults();
            }
            else if (key == "front")
            {
                // Bit 8 is the hidden front box, with the same fallback to 1.
                if (this.front_chk.Checked)
                {
                    otype = 8 | otype;
                }
                else
                {
                    otype = (8 == (otype & 8)) ? otype - 8 : otype;
                }

                otype = (0 == otype) ? 1 : otype;
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, otype);

                this.ath_build_renumber_defaults();
            }
            else if (key == "new")
            {
                // Choosing NEW triggers a refresh, because in that mode the defaults method moves
                // the start position past numbers the project already uses.
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "APP" }, "NEW");

                this.ath_build_renumber_defaults();
            }
            else if (key == "own")
            {
                // OWN, REFS and ALL are only stored here, and no refresh follows.
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "APP" }, "OWN");
            }
            else if (key == "refs")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "APP" }, "REFS");
            }
            else if (key == "all")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "APP" }, "ALL");
            }
            else if (key == "object")
            {
                // The dialog closes with m_ret set to 2.
                this.m_ret = 2;
                this.Close();
            }

            // The pointer is closed here only when a build is configured, whichever of the two
            // open calls above produced it.
            if (!Ename.isNullOrEmpty(build))
            {
                DtaFilePointer.close(ref buildPtr);
            }
        }

        /// <summary>
        /// Reserved for Build Renumber Defaults()
        /// </summary>
        private void ath_build_renumber_defaults()
        {
            // Set for the whole refresh so that control events raised by the assignments below
            // return early in the action method.
            this.m_defaults_is_running = true;

            int act = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);

            bool ws = (0 == act);

            Ename build = new Ename();
            DtaFilePointer buildPtr = null;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, ref build);
            // Opens the same pointer as the action method: the build entity when a build is set
            // and ws is off, otherwise the model.
            if (!Ename.isNullOrEmpty(build) && !ws)
            {
                buildPtr = DtaFilePointer.open(DtaType.Entity, DtaFilePointer.kReadWrite, build);
            }
            else
            {
                buildPtr = DtaFilePointer.open(DtaType.Model, DtaFilePointer.kReadWrite);
            }

            string buildTp = "";
            buildPtr.lobjGet(new object[] { "", "TYPE" }, ref buildTp);

            // The build counts as a project only when it is set and its TYPE is exactly "PROJECT".
            bool build_is_project = !Ename.isNullOrEmpty(build) && ("PROJECT" == buildTp) ? true : false;

            Ename project = new Ename();
            if (!Ename.isNullOrEmpty(build))
            {
                project = Cpl_Net.Main.buildObjProject(build);
            }

            // The element count is shown at once, and the project, lot and final branches below
            // read it again.
            Ename[] objects = new Ename[0];
            buildPtr.get("EL", ref objects);
            this.objects_lbl.Text = objects.Length.ToString();

            Ename[] refs = new Ename[0];
            // References are collected only for a set build. Their count drives the radio
            // enabling, the total label and, for groups, the OK button.
            if (!Ename.isNullOrEmpty(build))
            {
                Cpl_Net.Main.buildObjRefs(build, ref refs);
            }

            if (0 < refs.Length)
            {
                Cpl_Net.Main.buildRefsTotal(refs);
            }

            // TYPE is read again after the reference calls, and a build of type "GROUP" is handled
            // as a lot.
            buildTp = "";
            buildPtr.lobjGet(new object[] { "", "TYPE" }, ref buildTp);
            bool build_is_lot = !Ename.isNullOrEmpty(build) && ("GROUP" == buildTp) ? true : false;

            // ACT is written back with the value just read.
            Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "ACT" }, act);

            string pos = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, ref pos);

            int incr = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "INCR" }, ref incr);

            string app = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "APP" }, ref app);

            int otype = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, ref otype);

            // A lot whose mask is exactly 8 (front only) is switched to 7 (bars, panels and
            // elements) and stored, so a group always has at least one visible type selected.
            if (build_is_lot && 8 == otype)
            {
                otype = 7;
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, otype);
            }

            // In NEW mode, pos is moved forward with strIncrement step 1 as long as it matches a
            // position the project already uses. With no project the list stays empty and pos is
            // left as it is.
            if ("NEW" == app)
            {
                string[] positions = new string[0];

                if (!Ename.isNullOrEmpty(project))
                {
                    Cpl_Net.Main.buildPositions(ref positions, project);
                }

                while (CplArray.Contains(positions, pos))
                {
                    Cpl_Net.Main.strIncrement(ref pos, 1);
                }
            }

            // Only the first matching branch applies. No build or a lot disables all four radios,
            // and the later branches enable them selectively.
            if (Ename.isNullOrEmpty(build))
            {
                foreach (var item in new Control[] { this.new_radio, this.own_radio, this.all_radio, this.refs_radio })
                {
                    item.Enabled = false;
                }
            }
            else if (build_is_lot)
            {
                foreach (var item in new Control[] { this.new_radio, this.own_radio, this.all_radio, this.refs_radio })
                {
                    item.Enabled = false;
                }
            }
            else if ((!Ename.isNullOrEmpty(build)) && (0 == refs.Length))
            {
                this.refs_radio.Enabled = this.own_radio.Enabled = false;
                foreach (var item in new Control[] { this.new_radio, this.all_radio })
                {
                    item.Enabled = true;
                }

                if (CplArray.Contains(new string[] { "OWN", "REFS" }, app))
                {
                    app = "NEW";
                }
            }
            else if ((0 != build.e0) && (0 != build.e1) && (0 == objects.Length))
            {
                this.own_radio.Enabled = false;
                foreach (var item in new Control[] { this.new_radio, this.all_radio, this.refs_radio })
                {
                    item.Enabled = true;
                }

                if (CplArray.Contains(new string[] { "OWN" }, app))
                {
                    app = "REFS";
                }
            }
            else
            {
                foreach (var item in new Control[] { this.new_radio, this.own_radio, this.all_radio, this.refs_radio })
                {
                    item.Enabled = true;
                }
            }

            // The corrected app and pos are stored, and an empty build is stored as null.
            Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "APP" }, app);
            Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, pos);
            Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, (Ename.isNullOrEmpty(build)) ? null : build);

            this.position_tb.Text = pos;
            this.incr_tb.setVal(incr);

            // The increment box is editable only outside ws.
            this.incr_tb.Enabled = !ws;

            this.own_radio.Checked = build_is_lot;
            // The radio states follow app after the correction above. An app value other than the
            // four names leaves every radio unchecked.
            this.new_radio.Checked = ("NEW" == app);
            this.own_radio.Checked = ("OWN" == app);
            this.refs_radio.Checked = ("REFS" == app);
            this.all_radio.Checked = ("ALL" == app);

            // The boxes mirror bits 1, 2 and 4 of the mask. These assignments raise
            // CheckedChanged, which the running flag absorbs. The front box is not set here.
            this.bar_chk.Checked = 1 == (otype & 1);
            this.panel_chk.Checked = 2 == (otype & 2);
            this.elem_chk.Checked = 4 == (otype & 4);

            // Lets the tree restore its own default state after the settings are stored.
            this.project_tv.defaults();

            // In ws every build field is blanked, numbering input is disabled and OK is turned
            // off, while Add stays available.
            if (ws)
            {
                this.order_lbl.Text = "";
                this.order_label_lbl.Text = "";
                this.offer_lbl.Text = "";
                this.lot_lbl.Text = "";
                this.lot_label_lbl.Text = "";
                this.objects_lbl.Text = "";
                this.total_lbl.Text = "";

                foreach (var item in new Control[] { this.position_tb, this.incr_tb, this.pos_lst_btn })
                {
                    item.Enabled = false;
                }

                this.chg_txt_lbl.Text = "";
                this.date_lbl.Text = "";
                this.time_lbl.Text = "";

                this.add_btn.Enabled = true;
                this.btn_OK.Enabled = false;
            }
            else if (build_is_project)
            {
                string name = "";
                buildPtr.lobjGet("NAME", ref name);
                this.order_lbl.Text = name;

                string label = "";
                buildPtr.lobjGet("LABEL", ref label);
                // bezGet turns the stored LABEL value into the text that is shown.
                this.order_label_lbl.Text = Cpl_Net.Main.bezGet(label);

                string offer = "";
                buildPtr.lobjGet("OFFER", ref offer);
                this.offer_lbl.Text = offer;

                this.lot_lbl.Text = "";
                this.lot_label_lbl.Text = "";

                buildPtr.get("EL", ref objects);
                this.objects_lbl.Text = objects.Length.ToString();
                this.total_lbl.Text = refs.Length.ToString();

                foreach (var item in new Control[] { this.position_tb, this.pos_lst_btn })
                {
                    item.Enabled = true;
                }

                this.chg_txt_lbl.Text = Cpl_Net.Main.msgGet("ATH_BUILD_011", "Geändert");

                DateTime dtime = DateTime.MinValue;
                // Date and time are written only if a CHANGE value can be read. Unlike the final
                // branch, this branch leaves the previous label text when none is found.
                if (buildPtr.lobjGet(new object[] { "", "CHANGE" }, ref dtime))
                {
                    string date = "";
                    Cpl_Net.Main.strDate(ref date, dtime);
                    this.date_lbl.Text = date;

                    string time = "";
                    Cpl_Net.Main.strTime(ref time, dtime);
                    this.time_lbl.Text = time;
                }

                this.add_btn.Enabled = true;
                this.btn_OK.Enabled = true;
            }
            else if (build_is_lot)
            {
                // For a lot, the order fields come from the project entity, and the lot fields
                // come from the entity returned by buildObjLot.
                Ename project_order = Cpl_Net.Main.buildObjLot(build);

                DtaFilePointer orderPtr = DtaFilePointer.open(DtaType.Entity, DtaFilePointer.kReadWrite, project);
                string name = "";
                orderPtr.lobjGet("NAME", ref name);
                this.order_lbl.Text = name;

                string label = "";
                orderPtr.lobjGet("LABEL", ref label);
                this.order_label_lbl.Text = Cpl_Net.Main.bezGet(label);

                string offer = "";
                orderPtr.lobjGet("OFFER", ref offer);
                this.offer_lbl.Text = offer;

                DtaFilePointer lotPtr = DtaFilePointer.open(DtaType.Entity, DtaFilePointer.kReadWrite, project_order);
                name = "";
                lotPtr.lobjGet("NAME", ref name);
                this.lot_lbl.Text = name;

                label = "";
                lotPtr.lobjGet("LABEL", ref label);
                this.lot_label_lbl.Text = Cpl_Net.Main.bezGet(label);

                buildPtr.get("EL", ref objects);
                this.objects_lbl.Text = objects.Length.ToString();
                this.total_lbl.Text = refs.Length.ToString();

                foreach (var item in new Control[] { this.position_tb, this.pos_lst_btn })
                {
                    item.Enabled = true;
                }

                this.chg_txt_lbl.Text = Cpl_Net.Main.msgGet("ATH_BUILD_011", "Geändert");

                DateTime dtime = DateTime.MinValue;
                if (buildPtr.lobjGet(new object[] { "", "CHANGE" }, ref dtime))
                {
                    string date = "";
                    Cpl_Net.Main.strDate(ref date, dtime);
                    this.date_lbl.Text = date;

                    string time = "";
                    Cpl_Net.Main.strTime(ref time, dtime);
                    this.time_lbl.Text = time;
                }

                // Adding is disabled for a lot, and OK needs at least one reference.
                this.add_btn.Enabled = false;
                this.btn_OK.Enabled = (0 != refs.Length) ? true : false;

                // Both extra pointers are closed before the method continues.
                DtaFilePointer.close(ref orderPtr);
                DtaFilePointer.close(ref lotPtr);
            }
            else
            {
                // For any other build, the order fields come from its project, or from the model
                // if no project is known. The build itself fills the lot fields.
                DtaFilePointer orderPtr = null;
                if (!Ename.isNullOrEmpty(project))
                {
                    orderPtr = DtaFilePointer.open(DtaType.Entity, DtaFilePointer.kReadWrite, project);
                }
                else
                {
                    orderPtr = DtaFilePointer.open(DtaType.Model, DtaFilePointer.kReadWrite);
                }

                string name = "";
                orderPtr.lobjGet("NAME", ref name);
                this.order_lbl.Text = name;

                string label = "";
                orderPtr.lobjGet("LABEL", ref label);
                this.order_label_lbl.Text = Cpl_Net.Main.bezGet(label);

                string offer = "";
                orderPtr.lobjGet("OFFER", ref offer);
                this.offer_lbl.Text = offer;

                name = "";
                buildPtr.lobjGet("NAME", ref name);
                this.lot_lbl.Text = name;

                label = "";
                buildPtr.lobjGet("LABEL", ref label);
                this.lot_label_lbl.Text = Cpl_Net.Main.bezGet(label);

                buildPtr.get("EL", ref objects);
                this.objects_lbl.Text = objects.Length.ToString();
                this.total_lbl.Text = refs.Length.ToString();

                foreach (var item in new Control[] { this.position_tb, this.pos_lst_btn })
                {
                    item.Enabled = true;
                }

                this.chg_txt_lbl.Text = Cpl_Net.Main.msgGet("ATH_BUILD_011", "Geändert");

                DateTime dtime = DateTime.MinValue;
                if (buildPtr.lobjGet(new object[] { "", "CHANGE" }, ref dtime))
                {
                    string date = "";
                    Cpl_Net.Main.strDate(ref date, dtime);
                    this.date_lbl.Text = date;

                    string time = "";
                    Cpl_Net.Main.strTime(ref time, dtime);
                    this.time_lbl.Text = time;
                }
                else
                {
                    this.date_lbl.Text = "";
                    this.time_lbl.Text = "";
                }

                this.add_btn.Enabled = true;
                this.btn_OK.Enabled = true;

                DtaFilePointer.close(ref orderPtr);
            }

            // A lot shows the warning icon with the "Gruppe" message. Otherwise the icon is hidden
            // and the message is emptied, though the label itself stays visible.
            if (build_is_lot)
            {
                this.error_pb.Visible = this.msg_lbl.Visible = true;
                this.msg_lbl.Text = Cpl_Net.Main.msgGet("ATH_BUILD_052", "Gruppe");
            }
            else
            {
                this.error_pb.Visible = false;
                this.msg_lbl.Text = "";
            }

            // This mirrors the close in the action method and happens only when a build is
            // configured.
            if (!Ename.isNullOrEmpty(build))
            {
                DtaFilePointer.close(ref buildPtr);
            }

            // From here on, control events reach the action method again.
            this.m_defaults_is_running = false;
        }

        #endregion [Build Renumber]

        #region Dispose/ InitializeComponent

        /// <summary>
        /// Releases the designer component container when one exists and then disposes of the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// Creates, positions and wires all controls of the dialog. panel4 and btn_OK come from the
        /// base form and are only moved or relabelled here. front_chk starts hidden, and the
        /// SetChildIndex calls fix the z-order of the added controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl6 = new System.Windows.Forms.Label();
            this.lbl8 = new System.Windows.Forms.Label();
            this.objects_lbl = new System.Windows.Forms.Label();
            this.lbl10 = new System.Windows.Forms.Label();
            this.total_lbl = new System.Windows.Forms.Label();
            this.add_btn = new System.Windows.Forms.Button();
            this.import_btn = new System.Windows.Forms.Button();
            this.gb13 = new System.Windows.Forms.GroupBox();
            this.lbl16 = new System.Windows.Forms.Label();
            this.order_lbl = new System.Windows.Forms.Label();
            this.order_label_lbl = new System.Windows.Forms.Label();
            this.lbl18 = new System.Windows.Forms.Label();
            this.offer_lbl = new System.Windows.Forms.Label();
            this.lbl21 = new System.Windows.Forms.Label();
            this.lot_lbl = new System.Windows.Forms.Label();
            this.lot_label_lbl = new System.Windows.Forms.Label();
            this.chg_txt_lbl = new System.Windows.Forms.Label();
            this.date_lbl = new System.Windows.Forms.Label();
            this.time_lbl = new System.Windows.Forms.Label();
            this.gb23 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.position_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.incr_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.pos_lst_btn = new System.Windows.Forms.Button();
            this.gb26 = new System.Windows.Forms.GroupBox();
            this.bar_chk = new System.Windows.Forms.CheckBox();
            this.panel_chk = new System.Windows.Forms.CheckBox();
            this.elem_chk = new System.Windows.Forms.CheckBox();
            this.front_chk = new System.Windows.Forms.CheckBox();
            this.new_radio = new System.Windows.Forms.RadioButton();
            this.own_radio = new System.Windows.Forms.RadioButton();
            this.refs_radio = new System.Windows.Forms.RadioButton();
            this.all_radio = new System.Windows.Forms.RadioButton();
            this.object_btn = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.project_tv = new QuavaNorSharp.Controls.CplBuildTreeView();
            this.msg_lbl = new System.Windows.Forms.Label();
            this.error_pb = new System.Windows.Forms.PictureBox();
            this.panel4.SuspendLayout();
            this.gb13.SuspendLayout();
            this.gb23.SuspendLayout();
            this.gb26.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(431, 402);
            // 
            // btn_OK
            // 
            this.btn_OK.Text = "Anwenden";
            // 
            // lbl6
            // 
            this.lbl6.AutoSize = true;
            this.lbl6.Location = new System.Drawing.Point(6, 338);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(44, 13);
            this.lbl6.TabIndex = 38;
            this.lbl6.Text = "Objekte";
            // 
            // lbl8
            // 
            this.lbl8.AutoSize = true;
            this.lbl8.Location = new System.Drawing.Point(109, 338);
            this.lbl8.Name = "lbl8";
            this.lbl8.Size = new System.Drawing.Size(40, 13);
            this.lbl8.TabIndex = 39;
            this.lbl8.Text = "Eigene";
            // 
            // objects_lbl
            // 
            this.objects_lbl.AutoSize = true;
            this.objects_lbl.Location = new System.Drawing.Point(109, 354);
            this.objects_lbl.Name = "objects_lbl";
            this.objects_lbl.Size = new System.Drawing.Size(28, 13);
            this.objects_lbl.TabIndex = 40;
            this.objects_lbl.Text = "XXX";
            // 
            // lbl10
            // 
            this.lbl10.AutoSize = true;
            this.lbl10.Location = new System.Drawing.Point(212, 338);
            this.lbl10.Name = "lbl10";
            this.lbl10.Size = new System.Drawing.Size(43, 13);
            this.lbl10.TabIndex = 41;
            this.lbl10.Text = "Gesamt";
            // 
            // total_lbl
            // 
            this.total_lbl.AutoSize = true;
            this.total_lbl.Location = new System.Drawing.Point(212, 354);
            this.total_lbl.Name = "total_lbl";
            this.total_lbl.Size = new System.Drawing.Size(28, 13);
            this.total_lbl.TabIndex = 42;
            this.total_lbl.Text = "XXX";
            // 
            // add_btn
            // 
            this.add_btn.Location = new System.Drawing.Point(6, 373);
            this.add_btn.Name = "add_btn";
            this.add_btn.Size = new System.Drawing.Size(120, 23);
            this.add_btn.TabIndex = 43;
            this.add_btn.Text = "Hinzufügen...";
            this.add_btn.Click += new System.EventHandler(this.add_btn_Click);
            // 
            // import_btn
            // 
            this.import_btn.Location = new System.Drawing.Point(186, 373);
            this.import_btn.Name = "import_btn";
            this.import_btn.Size = new System.Drawing.Size(120, 23);
            this.import_btn.TabIndex = 44;
            this.import_btn.Text = "Import...";
            this.import_btn.Click += new System.EventHandler(this.import_btn_Click);
            // 
            // gb13
            // 
            this.gb13.Controls.Add(this.lbl16);
            this.gb13.Controls.Add(this.order_lbl);
            this.gb13.Controls.Add(this.order_label_lbl);
            this.gb13.Controls.Add(this.lbl18);
            this.gb13.Controls.Add(this.offer_lbl);
            this.gb13.Controls.Add(this.lbl21);
            this.gb13.Controls.Add(this.lot_lbl);
            this.gb13.Controls.Add(this.lot_label_lbl);
            this.gb13.Controls.Add(this.chg_txt_lbl);
            this.gb13.Controls.Add(this.date_lbl);
            this.gb13.Controls.Add(this.time_lbl);
            this.gb13.Location = new System.Drawing.Point(312, 3);
            this.gb13.Name = "gb13";
            this.gb13.Size = new System.Drawing.Size(346, 117);
            this.gb13.TabIndex = 45;
            this.gb13.TabStop = false;
            this.gb13.Text = "Zuordnen";
            // 
            // lbl16
            // 
            this.lbl16.AutoSize = true;
            this.lbl16.Location = new System.Drawing.Point(20, 20);
            this.lbl16.Name = "lbl16";
            this.lbl16.Size = new System.Drawing.Size(41, 13);
            this.lbl16.TabIndex = 0;
            this.lbl16.Text = "Auftrag";
            // 
            // order_lbl
            // 
            this.order_lbl.AutoSize = true;
            this.order_lbl.Location = new System.Drawing.Point(123, 20);
            this.order_lbl.Name = "order_lbl";
            this.order_lbl.Size = new System.Drawing.Size(31, 13);
            this.order_lbl.TabIndex = 1;
            this.order_lbl.Text = "order";
            // 
            // order_label_lbl
            // 
            this.order_label_lbl.AutoSize = true;
            this.order_label_lbl.Location = new System.Drawing.Point(226, 20);
            this.order_label_lbl.Name = "order_label_lbl";
            this.order_label_lbl.Size = new System.Drawing.Size(29, 13);
            this.order_label_lbl.TabIndex = 2;
            this.order_label_lbl.Text = "label";
            // 
            // lbl18
            // 
            this.lbl18.AutoSize = true;
            this.lbl18.Location = new System.Drawing.Point(20, 42);
            this.lbl18.Name = "lbl18";
            this.lbl18.Size = new System.Drawing.Size(47, 13);
            this.lbl18.TabIndex = 3;
            this.lbl18.Text = "Angebot";
            // 
            // offer_lbl
            // 
            this.offer_lbl.AutoSize = true;
            this.offer_lbl.Location = new System.Drawing.Point(123, 42);
            this.offer_lbl.Name = "offer_lbl";
            this.offer_lbl.Size = new System.Drawing.Size(28, 13);
            this.offer_lbl.TabIndex = 4;
            this.offer_lbl.Text = "offer";
            // 
            // lbl21
            // 
            this.lbl21.AutoSize = true;
            this.lbl21.Location = new System.Drawing.Point(20, 64);
            this.lbl21.Name = "lbl21";
            this.lbl21.Size = new System.Drawing.Size(79, 13);
            this.lbl21.TabIndex = 6;
            this.lbl21.Text = "Teilauftrag/Los";
            // 
            // lot_lbl
            // 
            this.lot_lbl.AutoSize = true;
            this.lot_lbl.Location = new System.Drawing.Point(123, 64);
            this.lot_lbl.Name = "lot_lbl";
            this.lot_lbl.Size = new System.Drawing.Size(18, 13);
            this.lot_lbl.TabIndex = 7;
            this.lot_lbl.Text = "lot";
            // 
            // lot_label_lbl
            // 
            this.lot_label_lbl.AutoSize = true;
            this.lot_label_lbl.Location = new System.Drawing.Point(226, 64);
            this.lot_label_lbl.Name = "lot_label_lbl";
            this.lot_label_lbl.Size = new System.Drawing.Size(29, 13);
            this.lot_label_lbl.TabIndex = 8;
            this.lot_label_lbl.Text = "label";
            // 
            // chg_txt_lbl
            // 
            this.chg_txt_lbl.AutoSize = true;
            this.chg_txt_lbl.Location = new System.Drawing.Point(20, 85);
            this.chg_txt_lbl.Name = "chg_txt_lbl";
            this.chg_txt_lbl.Size = new System.Drawing.Size(57, 13);
            this.chg_txt_lbl.TabIndex = 9;
            this.chg_txt_lbl.Text = "Geaendert";
            // 
            // date_lbl
            // 
            this.date_lbl.AutoSize = true;
            this.date_lbl.Location = new System.Drawing.Point(123, 85);
            this.date_lbl.Name = "date_lbl";
            this.date_lbl.Size = new System.Drawing.Size(28, 13);
            this.date_lbl.TabIndex = 10;
            this.date_lbl.Text = "date";
            // 
            // time_lbl
            // 
            this.time_lbl.AutoSize = true;
            this.time_lbl.Location = new System.Drawing.Point(226, 85);
            this.time_lbl.Name = "time_lbl";
            this.time_lbl.Size = new System.Drawing.Size(26, 13);
            this.time_lbl.TabIndex = 11;
            this.time_lbl.Text = "time";
            // 
            // gb23
            // 
            this.gb23.Controls.Add(this.label2);
            this.gb23.Controls.Add(this.label1);
            this.gb23.Controls.Add(this.position_tb);
            this.gb23.Controls.Add(this.incr_tb);
            this.gb23.Controls.Add(this.pos_lst_btn);
            this.gb23.Location = new System.Drawing.Point(312, 126);
            this.gb23.Name = "gb23";
            this.gb23.Size = new System.Drawing.Size(346, 83);
            this.gb23.TabIndex = 46;
            this.gb23.TabStop = false;
            this.gb23.Text = "Positionsnummer";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Zählschritt";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Start";
            // 
            // position_tb
            // 
            this.position_tb.Location = new System.Drawing.Point(92, 19);
            this.position_tb.Name = "position_tb";
            this.position_tb.Size = new System.Drawing.Size(100, 20);
            this.position_tb.TabIndex = 0;
            this.position_tb.Validating += new System.ComponentModel.CancelEventHandler(this.position_tb_Validating);
            // 
            // incr_tb
            // 
            this.incr_tb.Location = new System.Drawing.Point(92, 45);
            this.incr_tb.Name = "incr_tb";
            this.incr_tb.Size = new System.Drawing.Size(100, 20);
            this.incr_tb.TabIndex = 1;
            this.incr_tb.Validating += new System.ComponentModel.CancelEventHandler(this.incr_tb_Validating);
            // 
            // pos_lst_btn
            // 
            this.pos_lst_btn.Location = new System.Drawing.Point(198, 16);
            this.pos_lst_btn.Name = "pos_lst_btn";
            this.pos_lst_btn.Size = new System.Drawing.Size(36, 23);
            this.pos_lst_btn.TabIndex = 2;
            this.pos_lst_btn.Text = "...";
            this.pos_lst_btn.Click += new System.EventHandler(this.pos_lst_btn_Click);
            // 
            // gb26
            // 
            this.gb26.Controls.Add(this.bar_chk);
            this.gb26.Controls.Add(this.panel_chk);
            this.gb26.Controls.Add(this.elem_chk);
            this.gb26.Controls.Add(this.front_chk);
            this.gb26.Controls.Add(this.new_radio);
            this.gb26.Controls.Add(this.own_radio);
            this.gb26.Controls.Add(this.refs_radio);
            this.gb26.Controls.Add(this.all_radio);
            this.gb26.Location = new System.Drawing.Point(312, 215);
            this.gb26.Name = "gb26";
            this.gb26.Size = new System.Drawing.Size(346, 114);
            this.gb26.TabIndex = 47;
            this.gb26.TabStop = false;
            this.gb26.Text = "Positionieren";
            // 
            // bar_chk
            // 
            this.bar_chk.Location = new System.Drawing.Point(20, 20);
            this.bar_chk.Name = "bar_chk";
            this.bar_chk.Size = new System.Drawing.Size(169, 17);
            this.bar_chk.TabIndex = 0;
            this.bar_chk.Text = "Staebe";
            this.bar_chk.UseVisualStyleBackColor = true;
            this.bar_chk.CheckedChanged += new System.EventHandler(this.bar_chk_CheckedChanged);
            // 
            // panel_chk
            // 
            this.panel_chk.Location = new System.Drawing.Point(20, 40);
            this.panel_chk.Name = "panel_chk";
            this.panel_chk.Size = new System.Drawing.Size(169, 17);
            this.panel_chk.TabIndex = 1;
            this.panel_chk.Text = "Fuellungen";
            this.panel_chk.UseVisualStyleBackColor = true;
            this.panel_chk.CheckedChanged += new System.EventHandler(this.panel_chk_CheckedChanged);
            // 
            // elem_chk
            // 
            this.elem_chk.Location = new System.Drawing.Point(20, 60);
            this.elem_chk.Name = "elem_chk";
            this.elem_chk.Size = new System.Drawing.Size(169, 17);
            this.elem_chk.TabIndex = 2;
            this.elem_chk.Text = "Elemente";
            this.elem_chk.UseVisualStyleBackColor = true;
            this.elem_chk.CheckedChanged += new System.EventHandler(this.elem_chk_CheckedChanged);
            // 
            // front_chk
            // 
            this.front_chk.Location = new System.Drawing.Point(20, 80);
            this.front_chk.Name = "front_chk";
            this.front_chk.Size = new System.Drawing.Size(169, 17);
            this.front_chk.TabIndex = 3;
            this.front_chk.Text = "Fassadenansichten";
            this.front_chk.UseVisualStyleBackColor = true;
            this.front_chk.Visible = false;
            this.front_chk.CheckedChanged += new System.EventHandler(this.front_chk_CheckedChanged);
            // 
            // new_radio
            // 
            this.new_radio.Location = new System.Drawing.Point(195, 19);
            this.new_radio.Name = "new_radio";
            this.new_radio.Size = new System.Drawing.Size(145, 17);
            this.new_radio.TabIndex = 4;
            this.new_radio.Text = "Neue";
            this.new_radio.Click += new System.EventHandler(this.new_radio_Click);
            // 
            // own_radio
            // 
            this.own_radio.Location = new System.Drawing.Point(195, 39);
            this.own_radio.Name = "own_radio";
            this.own_radio.Size = new System.Drawing.Size(145, 17);
            this.own_radio.TabIndex = 5;
            this.own_radio.Text = "+ Eigene";
            this.own_radio.Click += new System.EventHandler(this.own_radio_Click);
            // 
            // refs_radio
            // 
            this.refs_radio.Location = new System.Drawing.Point(195, 60);
            this.refs_radio.Name = "refs_radio";
            this.refs_radio.Size = new System.Drawing.Size(145, 17);
            this.refs_radio.TabIndex = 6;
            this.refs_radio.Text = "+ Zugehoerige";
            this.refs_radio.Click += new System.EventHandler(this.refs_radio_Click);
            // 
            // all_radio
            // 
            this.all_radio.Location = new System.Drawing.Point(195, 79);
            this.all_radio.Name = "all_radio";
            this.all_radio.Size = new System.Drawing.Size(145, 17);
            this.all_radio.TabIndex = 7;
            this.all_radio.Text = "Alle";
            this.all_radio.Click += new System.EventHandler(this.all_radio_Click);
            // 
            // object_btn
            // 
            this.object_btn.Location = new System.Drawing.Point(538, 370);
            this.object_btn.Name = "object_btn";
            this.object_btn.Size = new System.Drawing.Size(120, 23);
            this.object_btn.TabIndex = 50;
            this.object_btn.Text = "< Objekt";
            this.object_btn.Click += new System.EventHandler(this.object_btn_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 51;
            this.label3.Text = "Projekte";
            // 
            // project_tv
            // 
            this.project_tv.HideSelection = false;
            this.project_tv.Location = new System.Drawing.Point(6, 29);
            this.project_tv.Name = "project_tv";
            this.project_tv.Size = new System.Drawing.Size(300, 300);
            this.project_tv.TabIndex = 52;
            this.project_tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.project_tv_AfterSelect);
            // 
            // msg_lbl
            // 
            this.msg_lbl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.msg_lbl.AutoSize = true;
            this.msg_lbl.Location = new System.Drawing.Point(338, 338);
            this.msg_lbl.Name = "msg_lbl";
            this.msg_lbl.Size = new System.Drawing.Size(26, 13);
            this.msg_lbl.TabIndex = 53;
            this.msg_lbl.Tag = "";
            this.msg_lbl.Text = "msg";
            // 
            // error_pb
            // 
            this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.error_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_pb.Image = global::QuavaNorSharp.Properties.Resources.Attention;
            this.error_pb.Location = new System.Drawing.Point(315, 338);
            this.error_pb.Name = "error_pb";
            this.error_pb.Size = new System.Drawing.Size(14, 14);
            this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_pb.TabIndex = 54;
            this.error_pb.TabStop = false;
            // 
            // BuildRenumberDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(673, 432);
            this.Controls.Add(this.msg_lbl);
            this.Controls.Add(this.error_pb);
            this.Controls.Add(this.project_tv);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl6);
            this.Controls.Add(this.lbl8);
            this.Controls.Add(this.objects_lbl);
            this.Controls.Add(this.lbl10);
            this.Controls.Add(this.total_lbl);
            this.Controls.Add(this.add_btn);
            this.Controls.Add(this.import_btn);
            this.Controls.Add(this.gb13);
            this.Controls.Add(this.gb23);
            this.Controls.Add(this.gb26);
            this.Controls.Add(this.object_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(3, 3);
            this.Name = "BuildRenumberDlg";
            this.Text = "Positionen";
            this.Controls.SetChildIndex(this.object_btn, 0);
            this.Controls.SetChildIndex(this.gb26, 0);
            this.Controls.SetChildIndex(this.gb23, 0);
            this.Controls.SetChildIndex(this.gb13, 0);
            this.Controls.SetChildIndex(this.import_btn, 0);
            this.Controls.SetChildIndex(this.add_btn, 0);
            this.Controls.SetChildIndex(this.total_lbl, 0);
            this.Controls.SetChildIndex(this.lbl10, 0);
            this.Controls.SetChildIndex(this.objects_lbl, 0);
            this.Controls.SetChildIndex(this.lbl8, 0);
            this.Controls.SetChildIndex(this.lbl6, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.project_tv, 0);
            this.Controls.SetChildIndex(this.error_pb, 0);
            this.Controls.SetChildIndex(this.msg_lbl, 0);
            this.panel4.ResumeLayout(false);
            this.gb13.ResumeLayout(false);
            this.gb13.PerformLayout();
            this.gb23.ResumeLayout(false);
            this.gb23.PerformLayout();
            this.gb26.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion InitializeComponent

        #region Member

        System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbl6;
        private System.Windows.Forms.Label lbl8;
        /// <summary>
        /// Shows the element count of the current build, and is blanked in ws.
        /// </summary>
        private System.Windows.Forms.Label objects_lbl;
        private System.Windows.Forms.Label lbl10;
        /// <summary>
        /// Shows the number of references of the current build.
        /// </summary>
        private System.Windows.Forms.Label total_lbl;
        private System.Windows.Forms.Button add_btn;
        private System.Windows.Forms.Button import_btn;
        private GroupBox gb13;
        private Label lbl16;
        private Label order_lbl;
        private Label order_label_lbl;
        private Label lbl18;
        private Label offer_lbl;
        private Label lbl21;
        private Label lot_lbl;
        private Label lot_label_lbl;
        private Label chg_txt_lbl;
        private Label date_lbl;
        private Label time_lbl;
        private GroupBox gb23;
        /// <summary>
        /// Start position box. Its text is stored as POSITION after normalising, with the stored
        /// value used when the box is empty.
        /// </summary>
        private cplTextBox position_tb;
        /// <summary>
        /// Integer box for the increment, enabled only outside ws.
        /// </summary>
        private cplTextBox incr_tb;
        private Button pos_lst_btn;
        private GroupBox gb26;
        /// <summary>
        /// The four check boxes stand for bits 1, 2, 4 and 8 of the stored OBJ_TYPE mask.
        /// </summary>
        private CheckBox bar_chk;
        private CheckBox panel_chk;
        private CheckBox elem_chk;
        /// <summary>
        /// Hidden from the start, and not updated by the refresh.
        /// </summary>
        private CheckBox front_chk;
        /// <summary>
        /// The four radios stand for the stored APP values NEW, OWN, REFS and ALL, and are enabled
        /// according to the build's type, references and elements.
        /// </summary>
        private RadioButton new_radio;
        private RadioButton own_radio;
        private RadioButton refs_radio;
        private RadioButton all_radio;
        private Button object_btn;
        private Label label2;
        private Label label1;
        private Label label3;
        /// <summary>
        /// Tree of projects and groups. Selecting a node routes through the "project" key of the
        /// action method.
        /// </summary>
        private CplBuildTreeView project_tv;
        /// <summary>
        /// Holds the group warning text, and is emptied for builds that are not lots.
        /// </summary>
        private System.Windows.Forms.Label msg_lbl;
        /// <summary>
        /// Warning icon shown only when the current build is a lot.
        /// </summary>
        private PictureBox error_pb;

        #endregion Member

        #endregion Dispose/ InitializeComponent
    }
}
