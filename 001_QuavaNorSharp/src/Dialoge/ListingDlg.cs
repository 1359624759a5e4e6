/*
 * Shows one list dialog for nine kinds of object and stores the user's output choices in the
 * shared configuration through Cpl_Net.Main.cfgGet and cfgSet. m_obj_type selects the kind: "BAR",
 * "BGR", "PANEL", "BUILD", "FSHEET", "SHEET", "ISF", "ITEM" or "PIPE". DlgInit sets the title and
 * resource texts, builds the project tree, shows or hides control groups for that kind, seeds
 * missing configuration values and then calls defaults(). Every control event becomes a string key
 * for action(), which hands it to the kind's *_action method. That method writes the change to
 * configuration and usually calls the kind's *_defaults method, which reads everything back and
 * repaints all controls. m_defaults_is_running and m_action_is_running stop the repaint's own
 * control changes from coming back as user actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge {
    /// <summary>
    /// All kinds share one set of controls, and DlgInit hides what a kind does not use. m_obj_type
    /// therefore has to be assigned before DlgInit runs, because visibility, resource keys, help
    /// topic and dispatch are all decided from it there and are not recomputed later.
    /// </summary>
    public class ListingDlg : CplForm {
        /// <summary>
        /// Set true only while a *_defaults method restores the list selection with SetSelected.
        /// order_lst_lb_SelectedIndexChanged checks it, so those programmatic selections do not run
        /// action("order_lst"). If they did, ACT_ORDER would be rewritten in the middle of the
        /// restore.
        /// </summary>
        private bool m_action_is_running = false;
        /// <summary>
        /// Container of components that Dispose releases; Dispose skips it when it is null.
        /// </summary>
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in code by project_tv_init rather than in InitializeComponent, so it exists only
        /// after DlgInit has run. The handlers that call project_tv.action() and
        /// project_tv.defaults() rely on that.
        /// </summary>
        private CplBuildTreeView project_tv;

        /// <summary>
        /// InitializeComponent has to run first because it creates every control that DlgInit and
        /// setRscMAP later read or resize; m_isInitialized is set only after the controls exist.
        /// </summary>
        public ListingDlg() {
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// Kind key compared by exact string in every dispatch. A value outside the nine known ones
        /// matches no branch, so the title stays as set in InitializeComponent and action and
        /// defaults do nothing.
        /// </summary>
        public string m_obj_type = "";
        /// <summary>
        /// The steps run in a fixed order. The help topic and resource keys are built from
        /// m_obj_type, the tree view is created before the visibility and layout code runs,
        /// configuration values are seeded where absent, and defaults() comes last so the controls
        /// show the stored state once the layout is final.
        /// </summary>
        public override void DlgInit() {
            if (m_obj_type == "BAR") setFormText("ATH_DCL_ST3D_212", "Liste Stab");
            else if (m_obj_type == "BGR") setFormText("ATH_TABLE_062", "Liste Baugruppen");
            else if (m_obj_type == "PANEL") setFormText("ATH_DCL_ST3D_215", "Liste Füllung");
            else if (m_obj_type == "BUILD") setFormText("ATH_TABLE_100", "Stukturliste");
            else if (m_obj_type == "FSHEET") setFormText("ATH_TABLE_070", "Liste Profilblech");
            else if (m_obj_type == "SHEET") setFormText("ATH_TABLE_086", "Blechliste");
            else if (m_obj_type == "ISF") setFormText("ATH_TABLE_093", " Liste Dämmung/Abdichtung");
            else if (m_obj_type == "ITEM") setFormText("ATH_TABLE_073", "Liste freier Positionen");
            else if (m_obj_type == "PIPE") setFormText("ATH_TABLE_095", "Liste Rohrleitungselemente");

            // Both names are built from the kind: "BAR" gives the help topic "~_BAR_LIST" and
            // m_bez "ATH_BAR_LIST".
            m_helpTopic = "~_" + m_obj_type + "_LIST";
            m_bez = "ATH_" + m_obj_type + "_LIST";
            // setRscMAP runs after m_obj_type is known because the caption it maps for label2
            // depends on whether the kind is "BUILD".
            setRscMAP();

            project_tv_init();

            // position_radio is always visible. tagging_radio and tag_positions_radio appear only
            // for PANEL, BAR and FSHEET, and summe_radio for every kind except BUILD and FSHEET.
            tagging_radio.Visible = (m_obj_type == "PANEL") || (m_obj_type == "BAR") || (m_obj_type == "FSHEET");
            summe_radio.Visible = (m_obj_type == "PANEL") || (m_obj_type == "BGR") || (m_obj_type == "BAR") || (m_obj_type == "SHEET") || (m_obj_type == "ISF") || (m_obj_type == "ITEM") || (m_obj_type == "PIPE");
            tag_positions_radio.Visible = (m_obj_type == "PANEL") || (m_obj_type == "BAR") || (m_obj_type == "FSHEET");
            // gb4 holds the checkboxes for including further object kinds. It is shown for BAR,
            // SHEET, ISF and PIPE, and its height is then cut down to the rows that remain
            // visible.
            gb4.Visible = (m_obj_type == "BAR" || m_obj_type == "SHEET" || m_obj_type == "ISF" || m_obj_type == "PIPE");

            // BAR keeps only is_sheet_chk in gb4. With the sizes set in InitializeComponent, gb4
            // shrinks from 123 to gb5's height of 64.
            if (m_obj_type == "BAR") {
                is_sheet_chk.Visible = true;
                include_bars_chk.Visible = false;
                include_panels_chk.Visible = false;
                gb4.Height = gb5.Height;
            }
            else if (m_obj_type == "SHEET" || m_obj_type == "ISF" || m_obj_type == "PIPE") {
                is_sheet_chk.Visible = false;
                include_bars_chk.Visible = true;
                include_panels_chk.Visible = true;
                gb4.Height = gb4.Height - (2 * is_sheet_chk.Height);
            }

            // gb5 holds the machining choice (baz_radio or saw_radio) and is shown for BAR and
            // BUILD. gb6 holds the group options and is shown for BAR, BGR and PANEL.
            gb5.Visible = (m_obj_type == "BAR") || (m_obj_type == "BUILD");
            gb6.Visible = (m_obj_type == "BAR") || (m_obj_type == "BGR") || (m_obj_type == "PANEL");
            if (m_obj_type == "FSHEET") gb7.Visible = false;
            // The BUILD list is display-only. ListBox.SetSelected throws on a None-mode list, and
            // ath_build_table_defaults never calls it.
            if (m_obj_type == "BUILD") order_lst_lb.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // gb7 takes gb3's height so both columns end at the same line. chk_is_rot is then
            // pinned 6 pixels above gb7's bottom edge: with gb3 at 599 and the checkbox at 21, its
            // Y becomes 599 - 21 - 6 = 572.
            gb7.Height = gb3.Height;

            chk_is_rot.Visible = (m_obj_type == "PANEL");
            chk_is_rot.Location = new System.Drawing.Point(chk_is_rot.Location.X, gb7.Height - chk_is_rot.Height - 6);

            // panel4 is moved 5 pixels below gb7. With gb7 at Y 174 and 599 high, that puts it at
            // Y 778.
            int posY = gb7.Location.Y + gb7.Height + 5;
            panel4.Location = new System.Drawing.Point(panel4.Location.X, posY);
            // BAR seeding: ACT_ORDER is cleared so each opening starts from the full list.
            // MACHINING and MODE are written only when cfgGet reports them absent, so a stored
            // choice survives reopening.
            if (m_obj_type == "BAR") {
                // ACT_ORDER is set to null so the first defaults pass finds no stored selection
                // and selects every listed key.
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, null);
                string temp = ""; 
                if (!Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "MACHINING" }, ref temp)) Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "SAW");
                string mode = "";
                if (!Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref mode)) Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "POSITION");
            }
            else if (m_obj_type == "BGR") {
                Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "ACT_ORDER" }, null);
                string temp = "";
                if (!Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "MODE" }, ref temp)) Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "MODE" }, "POSITION");
                string[] targets = new string[0];
                if (!Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "TARGET" }, ref targets)) Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "TARGET" }, new string[] { "TABLE" });
            }
            else if (m_obj_type == "PANEL") {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, null);
                string temp = "";
                if (!Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref temp)) Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "POSITION");
            }

            // Runs last, so the kind's defaults method paints the controls only after visibility,
            // layout and seeded configuration are in place.
            defaults();
        }

        /////////////////////////////////// format controls ////////////////////////////////////////

        private void project_tv_init() {
            this.project_tv = new QuavaNorSharp.Controls.CplBuildTreeView();
            this.project_tv.HideSelection = false;
            this.project_tv.Location = new System.Drawing.Point(6, 4);
            this.project_tv.Name = "project_tv";
            this.project_tv.Size = new System.Drawing.Size(order_lst_lb.Width, order_lst_lb.Height);
            this.project_tv.TabIndex = 1;
            this.project_tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.project_tv_AfterSelect);            
            panel6.Controls.Add(project_tv);
            // Set before reload and defaults are called on the tree.
            project_tv._groupsVisible = true;
            project_tv.reload();            
            project_tv.defaults();
        }

        /// <summary>
        /// Each entry pairs a control name with a message key and a fallback text, and upd("RSC",
        /// Controls) then applies the whole map to the form's controls. Entries are added for every
        /// shared control whether or not the current kind shows it.
        /// </summary>
        void setRscMAP() {
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_TABLE_052", "Tabellentyp"));
            RSC_MAP.Add(new CtrlResourceItem(tagging_radio.Name, "ATH_BUILD_057", "Tagging"));
            RSC_MAP.Add(new CtrlResourceItem(position_radio.Name, "ATH_BUILD_034", "Positionen"));
            RSC_MAP.Add(new CtrlResourceItem(summe_radio.Name, "ATH_BUILD_068", "Summe"));
            RSC_MAP.Add(new CtrlResourceItem(tag_positions_radio.Name, "ATH_BUILD_076", "Kennung-Position"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_BUILD_067", "Ausgabe nach"));
            RSC_MAP.Add(new CtrlResourceItem(table_chk.Name, "ATH_TABLE_054", "Zeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(clb_chk.Name, "ATH_TABLE_053", "Zwischenspeicher"));
            RSC_MAP.Add(new CtrlResourceItem(tabgen_btn.Name, "ATH_INIT_141\\...", "Einstellungen..."));
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_BUILD_054", "Bereich"));
            RSC_MAP.Add(new CtrlResourceItem(label1.Name, "ATH_BUILD_027", "Projekt"));
            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_BAR_237", "Einbeziehen"));
            RSC_MAP.Add(new CtrlResourceItem(is_sheet_chk.Name, "ATH_BAR_236", "Bleche"));
            RSC_MAP.Add(new CtrlResourceItem(include_bars_chk.Name, "ATH_BUILD_043", "Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem(include_panels_chk.Name, "ATH_BUILD_044", "Füllungen"));
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_BAR_170", "Maschinenauflage"));
            RSC_MAP.Add(new CtrlResourceItem(baz_radio.Name, "ATH_BAR_126", "BAZ"));
            RSC_MAP.Add(new CtrlResourceItem(saw_radio.Name, "ATH_BAR_127", "Säge"));
            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_CS_BUILD_015", "Elemente"));
            RSC_MAP.Add(new CtrlResourceItem(group_include_chk.Name, "ATH_CS_BUILD_016", "Objekte in Elementen einbeziehen"));
            RSC_MAP.Add(new CtrlResourceItem(group_only_chk.Name, "ATH_CS_BUILD_017", "Nur Objekte in Elementen auswerten"));
            RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_DCL_ST3D_213", "Auswerten"));
            // label2 heads the right-hand list, and only the BUILD kind gets a different caption
            // for it.
            if (m_obj_type == "BUILD") RSC_MAP.Add(new CtrlResourceItem(label2.Name, "ATH_CS_BUILD_020", "Hauptpositionen"));
            else RSC_MAP.Add(new CtrlResourceItem(label2.Name, "ATH_BAR_095", "Artikel"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_rot.Name, "BGLA10", "Konturen drehen"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            upd("RSC", this.Controls);
        }

        /////////////////////////////////// event handles controls ////////////////////////////////////////

        private void tagging_radio_Click(object sender, System.EventArgs e) { action("tagging"); }
        /// <summary>
        /// Like its neighbours, this handler only forwards a fixed key to action(). The key strings
        /// are what every *_action method compares against, so renaming one means changing the
        /// matching branch in each kind.
        /// </summary>
        private void position_radio_Click(object sender, System.EventArgs e) { action("position"); }
        private void summe_radio_Click(object sender, System.EventArgs e) { action("summe"); }
        private void tag_positions_radio_Click(object sender, System.EventArgs e) { action("tag_positions"); }

        private void table_chk_CheckedChanged(object sender, System.EventArgs e) { action("table"); }
        private void clb_chk_CheckedChanged(object sender, System.EventArgs e) { action("clb"); }
        private void tabgen_btn_Click(object sender, System.EventArgs e) { action("tabgen"); }

        /// <summary>
        /// A new tree selection becomes the "project" key. Each kind then runs project_tv.action()
        /// and project_tv.defaults() and repaints its own controls from the result.
        /// </summary>
        private void project_tv_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) { action("project"); }

        private void is_sheet_chk_CheckedChanged(object sender, System.EventArgs e) { action("is_sheet"); }
        private void include_bars_chk_CheckedChanged(object sender, System.EventArgs e) { action("include_bars"); }
        private void include_panels_chk_CheckedChanged(object sender, System.EventArgs e) { action("include_panels"); }
        private void baz_radio_Click(object sender, System.EventArgs e) { action("baz"); }
        private void saw_radio_Click(object sender, System.EventArgs e) { action("saw"); }

        private void group_include_chk_CheckedChanged(object sender, System.EventArgs e) { action("group_include"); }
        private void group_only_chk_CheckedChanged(object sender, System.EventArgs e) { action("group_only"); }

        /// <summary>
        /// Skipped while a defaults method restores the selection itself, so only user clicks
        /// become "order_lst" actions.
        /// </summary>
        private void order_lst_lb_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (!m_action_is_running) action("order_lst");
        }

        private void chk_is_rot_CheckedChanged(object sender, System.EventArgs e) { action("is_rot"); }

        /// <summary>
        /// Dispatches a control key to the current kind's action method. The kind strings are
        /// distinct, so at most one branch runs; an unknown kind drops the key.
        /// </summary>
        private void action(string key) {
            if (m_obj_type == "PANEL") ath_panel_tagging_list_action(key);
            else if(m_obj_type=="BAR") ath_bar_tagging_list_action(key);
            else if(m_obj_type=="BGR") ath_bgr_list_action(key);
            else if(m_obj_type=="BUILD") ath_build_table_action(key);
            else if(m_obj_type=="FSHEET") ath_fsheet_tagging_list_action(key);
            else if(m_obj_type=="SHEET") ath_sheet_list_action(key);
            else if(m_obj_type=="ISF") ath_isf_list_action(key);
            else if(m_obj_type=="ITEM") ath_item_list_action(key);
            else if(m_obj_type=="PIPE") ath_pipe_list_action(key);
        }
        /// <summary>
        /// Dispatches to the current kind's repaint method, using the same kind strings as
        /// action().
        /// </summary>
        private void defaults() {
            if (m_obj_type == "PANEL") ath_panel_tagging_list_defaults();
            else if (m_obj_type == "BAR") ath_bar_tagging_list_defaults();
            else if (m_obj_type == "BGR") ath_bgr_list_defaults();
            else if (m_obj_type == "BUILD") ath_build_table_defaults();
            else if (m_obj_type == "FSHEET") ath_fsheet_tagging_list_defaults();
            else if (m_obj_type == "SHEET") ath_sheet_list_defaults();
            else if (m_obj_type == "ISF") ath_isf_list_defaults();
            else if (m_obj_type == "ITEM") ath_item_list_defaults();
            else if (m_obj_type == "PIPE") ath_pipe_list_defaults();
        }

        /////////////////////////////////// menu methods ////////////////////////////////////////
        public static bool ath_bar_tagging_list_menu() {
            // Creates the dialog with kind "BAR" and m_ret set to 99, then writes the same BAR
            // configuration defaults as DlgInit, plus TARGET = {"TABLE"} when no target list is
            // stored. The result is whether m_ret equals 1.
            ListingDlg dlg = new ListingDlg();
            dlg.m_obj_type = "BAR";
            dlg.m_ret = 99;

            // Cleared rather than kept, so a selection from an earlier session is not carried
            // over.
            Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, null);
            string temp = "";
            if (!Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "MACHINING" }, ref temp)) Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "SAW");
            string mode = "";
            if (!Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref mode)) Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "POSITION");
            string[] targets = new string[0];
            if (!Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "TARGET" }, ref targets)) Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "TARGET" }, new string[] { "TABLE" });

            return (dlg.m_ret == 1);
        }
        /// <summary>
        /// Handles one BAR control key. It reads mode, targets and the project that defaults stored
        /// under "*BAR_TAGGING*", and rebuilds the filtered order array so that list row i maps
        /// back to order[i]. It then applies the key, usually writing configuration and repainting.
        /// </summary>
        private void ath_bar_tagging_list_action(string key) {
            // The defaults method sets Checked and selection values on controls, and the events
            // that follow arrive here. Returning at once keeps a repaint from being taken as user
            // input.
            if (m_defaults_is_running) return;

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref mode);
            string[] targets = new string[0];
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "TARGET" }, ref targets);
            Cpl_Net.Ename project = new Cpl_Net.Ename();
            bool project_ok = Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING*", "PROJECT" }, ref project);
            Cpl_Net.DtaFilePointer project_fptr= new Cpl_Net.DtaFilePointer();
            // The project file opened here stays open through every branch. The single close at
            // the end of the method depends on every branch falling through to it.
            if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

            // order stays empty unless both a stored project and a "*BUILD*" OBJ exist. Only the
            // "order_lst" branch indexes into it.
            object[] order = new object[0];
            if (project_ok) {
                Cpl_Net.Ename build = new Cpl_Net.Ename();
                if (Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build)) {
                    object[] temp = Cpl_Net.Main.barListBuildOrder(build);				order = temp;
                }
            }
            // Keeps only keys that appear in the key list of "*BAR_TAG*" for this project, the
            // same filter the defaults method applies, so indices match the painted rows. foreach
            // walks the array order held when the loop began, so reassigning order inside the loop
            // does not disturb it. Example: order {"A","B","C"} with key list {"A","C"} becomes
            // {"A","C"}.
            foreach (object key2 in order) {
                Cpl_Net.DataItem order_item = Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAG*", project });
                object[] keyList = new object[0];
                if (order_item != null) order_item.getKeyList(ref keyList);
                if (!CplArray.Contains<object>(keyList, key2))
                    order = CplArray.Remove(order, key2);
            }
            // Picks the table-settings name passed to TableTabgenDlg.menu for the "tabgen" key. A
            // mode outside the four listed leaves it "".
            string tabgen = "";
            if ("TAGGING" == mode) tabgen = "BAR_TAGGING";
            else if ("POSITION" == mode) tabgen = "BAR_POSITION";
            else if ("TAG_POSITIONS" == mode) tabgen = "BAR_TAG_POS";
            else if ("SUMME" == mode) tabgen = "BAR_SUMME";

            // Each mode key stores the mode and repaints, because the repaint is what moves the
            // radio check and rebuilds the list.
            if (key == "tagging") {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "TAGGING");
                ath_bar_tagging_list_defaults();
            }
            else if (key == "position") {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "POSITION");
                ath_bar_tagging_list_defaults();
            }
            else if (key == "summe") {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "SUMME");
                ath_bar_tagging_list_defaults();
            }
            else if (key == "tag_positions") {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "TAG_POSITIONS");
                ath_bar_tagging_list_defaults();
            }
            else if (key == "clb") {
                // Adds "CLB" through cpl.lst_cons_uniq when checked and removes it when unchecked,
                // then writes the whole array back. There is no repaint, because the checkbox
                // already shows the new state.
                if (clb_chk.Checked) targets = cpl.lst_cons_uniq("CLB", targets);
                else targets = CplArray.Remove(targets, "CLB");
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "TARGET" }, targets);
            }
            else if (key == "table") {
                if (table_chk.Checked) targets = cpl.lst_cons_uniq("TABLE", targets);
                else targets = CplArray.Remove(targets, "TABLE");
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "TARGET" }, targets);
            }
            else if (key == "tabgen") TableTabgenDlg.menu(tabgen);
            else if (key == "project") {
                // Lets the tree apply the user's selection and refresh itself before the dialog
                // repaints from the configuration the tree may have changed.
                project_tv.action();
                project_tv.defaults();

                ath_bar_tagging_list_defaults();
            }
            else if (key == "is_sheet") {
                // Stores 1 for checked and null for unchecked. The defaults method reads the key
                // back as a bool and sets is_sheet_chk from it.
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "IS_SHEET" }, is_sheet_chk.Checked ? (object)1 : null);
                ath_bar_tagging_list_defaults();
            }
            else if (key == "baz") Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "BAZ");
            else if (key == "saw") Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "SAW");

            else if (key == "group_include") {
                // Group flags are stored as 1 or null under "*BAR_TAGGING*". The repaint then sets
                // which group checkbox is enabled.
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING*", "GROUP_INCLUDE" }, group_include_chk.Checked ? (object)1 : null);
                ath_bar_tagging_list_defaults();
            }
            else if (key == "group_only") {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING*", "GROUP_ONLY" }, group_only_chk.Checked ? (object)1 : null);
                ath_bar_tagging_list_defaults();
            }
            else if (key == "order_lst") {
				// Maps each selected row back to its key through order. InsertAt at position 0
				// reverses the order: with order {"A","B","C"} and rows 0 and 2 selected, sel_objs
				// becomes {"C","A"}. An empty selection is stored as null and leaves the OK button
				// disabled.
				string[] sel_objs = new string[0];
                int[] indexAry = new int[order_lst_lb.SelectedIndices.Count];
                order_lst_lb.SelectedIndices.CopyTo(indexAry, 0);
                foreach (int index in indexAry) sel_objs = CplArray.InsertAt(sel_objs, 0, (string)order[index]);
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, (sel_objs.Length==0?null:sel_objs));
                btn_OK.Enabled = (0 < sel_objs.Length);
                ath_bar_tagging_list_defaults();
            }
            if (project_ok) Cpl_Net.DtaFilePointer.close(ref project_fptr);
        }
        /// <summary>
        /// Repaints the BAR dialog from configuration. It works out the build and its project,
        /// stores them where the action method reads them, sets radios and targets, builds the
        /// filtered list of keys, prunes the stored selection to that list, fills the rows and
        /// restores the selection. Last it sets the machining and group controls.
        /// </summary>
        private void ath_bar_tagging_list_defaults() {
            // Setting Checked and SetSelected below raises control events. With this flag set, the
            // action methods return at once instead of writing configuration back or repainting
            // again.
            m_defaults_is_running = true;

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref mode);
            string[] targets = new string[0];
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "TARGET" }, ref targets);

            // "*BUILD*" ACT of 0 counts as single. The build file is opened only when ACT is not 0
            // and an OBJ is stored.
            int act = 0; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            bool act_is_single = act == 0;

            Cpl_Net.Ename build = new Cpl_Net.Ename();
            bool build_ok = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build);
            Cpl_Net.DtaFilePointer build_fptr = new Cpl_Net.DtaFilePointer();
            if (build_ok && !act_is_single) build_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, build, null);

            Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(build);
            // A project counts as usable only when buildObjProject returned an object whose e0 and
            // e1 are both non-zero. The project file, the list and the OK button all depend on
            // this.
            bool project_ok = project != null && project.e0 != 0 && project.e1 != 0;
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
            if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

            bool group_include = false; Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING*", "GROUP_INCLUDE" }, ref group_include);
            bool group_only = false; Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING*", "GROUP_ONLY" }, ref group_only);

            Cpl_Net.Ename elevation = new Cpl_Net.Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING*", "ELEVATION" }, ref elevation);
            // With an elevation stored, the project written to configuration is the one read from
            // the elevation's "PROJECT" entry, and the tree view is refreshed to match. The
            // elevation's files are closed before leaving the block.
            if (!Cpl_Net.Ename.isNullOrEmpty(elevation)) {
                Cpl_Net.DtaFilePointer elevation_fptr = new Cpl_Net.DtaFilePointer();
                if (!Cpl_Net.Ename.isNullOrEmpty(elevation)) elevation_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, elevation, null);
                elevation_fptr.get("PROJECT", ref project);
                Cpl_Net.DtaFilePointer project_fptr2 = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.ELEM, Cpl_Net.DtaFilePointer.kReadWrite, elevation, null);
                Cpl_Net.Ename temp_build = new Cpl_Net.Ename();
                project_fptr2.get("BUILD", ref temp_build);
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING*", "PROJECT" }, project);
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "OBJ" }, build);
                project_tv.defaults();
                Cpl_Net.DtaFilePointer.close(ref elevation_fptr);
                Cpl_Net.DtaFilePointer.close(ref project_fptr2);
            }
            else {
                // Stores the derived project and build under the keys that
                // ath_bar_tagging_list_action reads, so the next action sees the same project as
                // this repaint.
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING*", "PROJECT" }, project);
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "OBJ" }, build);
            }

            // Clears the radios before checking one. An empty or unknown mode falls through to
            // position_radio, which is also the mode the menu seeds.
            tagging_radio.Checked = false;
            summe_radio.Checked = false;
            position_radio.Checked = false;

            if ("TAGGING" == mode) tagging_radio.Checked = true;
            else if ("SUMME" == mode) summe_radio.Checked = true;
            else if ("TAG_POSITIONS" == mode) tag_positions_radio.Checked = true;
            else position_radio.Checked = true;

            // Target checkboxes mirror the stored array. The CheckedChanged events they raise are
            // dropped by the guard flag.
            clb_chk.Checked = CplArray.Contains<string>(targets, "CLB");
            table_chk.Checked = CplArray.Contains<string>(targets, "TABLE");
            bool is_sheet = false;
            string machining = "";
            if (project_ok) {
                // Fetches the build's candidate keys, then keeps only those in the "*BAR_TAG*" key
                // list for this project, the same filter the action method uses.
                string[] order = Cpl_Net.Main.barListBuildOrder(build);

                string[] act_order = new string[0];
                Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, ref act_order);
                foreach (string key in order) {
                    Cpl_Net.DataItem order_item = Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAG*", project });
                    object[] keyList = new object[0];
                    if (order_item != null) order_item.getKeyList(ref keyList);
                    if (!CplArray.Contains<object>(keyList, key))
                        order = CplArray.Remove(order, key);
                }
                // Drops stored selections that are no longer listed; if none remain, every listed
                // key is selected. Example: act_order {"B","X"} with order {"A","B"} gives {"B"},
                // while act_order {"X"} gives {"A","B"}.
                foreach (string key in act_order)
                    if (!CplArray.Contains<object>(order, key))
                        act_order = CplArray.Remove(act_order, key);
                if (act_order.Length == 0) {
                    act_order = new string[order.Length];
                    if (0 < order.Length) order.CopyTo(act_order, 0);
                }

				// is_sheet and machining are read only when a project exists. Otherwise they stay
				// false and "", which leaves the saw radio checked.
				Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "IS_SHEET" }, ref is_sheet);
                Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "MACHINING" }, ref machining);

				int[] selIndices = new int[0];
				// Indices are taken before the list is filled and assume one row per key. Every
				// key adds a row, even one whose text comes out empty.
				foreach (string key in act_order) selIndices = CplArray.Append(selIndices, CplArray.IndexOf(order, key));
                // The pruned selection is written back so that stored ACT_ORDER matches what the
                // list shows.
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, act_order);

                // Each row is the key formatted through tableValueToString, followed by a tab and
                // the formatted LABEL when that call succeeds. A brace section is then cut out:
                // for "{7}A12" the call is Remove(0, 3), which leaves "A12".
                order_lst_lb.Items.Clear();
                foreach (string key in order) {
                    string temp = "";
					Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAG*", project, key, "LABEL" }, ref temp);
                    string val = "";
					Cpl_Net.DataItem temp2 = new Cpl_Net.DataItem();
					temp2.set(null, key);
					string temp3 = "";
					if (Cpl_Net.Main.tableValueToString(ref temp3, "BAR_TAGGING", 8192, temp2, null, false, "")) val = temp3;
					temp2 = new Cpl_Net.DataItem();
					temp2.set(null, temp);
					string temp4 = "";
					if (Cpl_Net.Main.tableValueToString(ref temp4, "BAR_TAGGING", 32768, temp2, null, false, "")) val += "\t" + temp4;
                    if (0 < val.Length) {
						if (val.Contains("{")) val = val.Remove(val.IndexOf("{"), val.IndexOf("}") + 1);
					}
                    order_lst_lb.Items.Add(val);
                }
                // Clears any selection, then restores it with the event guard raised. The OK
                // button and the list are enabled only when something is selected.
                if (act_order.Length != 0) {
					order_lst_lb.SelectedItems.Clear();
					m_action_is_running = true;
					foreach (int index in selIndices)
						order_lst_lb.SetSelected(index, true);
					m_action_is_running = false;
					order_lst_lb.Enabled = true;
					btn_OK.Enabled = true;
					error_msg.Visible = false;
				}
				else {
					order_lst_lb.Enabled = false;
					btn_OK.Enabled = false;
					error_msg.Visible = true;
					error_msg.Text = Cpl_Net.Main.msgGet("ATH_BUILD_071", "Keine Artikel");
				}
            }
            else {
                order_lst_lb.Items.Clear();
                order_lst_lb.Enabled = false;
                btn_OK.Enabled = false;
                error_msg.Visible = true;
                error_msg.Text = Cpl_Net.Main.msgGet("ATH_BUILD_072", "Kein Auftrag gewählt");
            }

            // saw_radio is checked whenever machining is anything other than exactly "BAZ",
            // including "" and values not listed.
            is_sheet_chk.Checked = is_sheet;
            baz_radio.Checked = ("BAZ" == machining);
            saw_radio.Checked = !baz_radio.Checked;

			// A stored elevation forces "only objects in elements" and locks both boxes. Without
			// one, the stored flags are shown when an elevation map or a front-names map exists,
			// and the include box is disabled while "only" is set. Otherwise both boxes are
			// cleared and locked.
			if (!Cpl_Net.Ename.isNullOrEmpty(elevation)) {
				group_include_chk.Checked = false;
				group_only_chk.Checked = true;
				group_include_chk.Enabled = false;
				group_only_chk.Enabled = false;
			}
			else if (Cpl_Net.Main.elevationMap() != null || Cpl_Net.Main.frontNamesMap() != null) {
				group_include_chk.Checked = group_include;
				group_only_chk.Checked = group_only;
				group_include_chk.Enabled = !group_only;
			}
			else {
				group_include_chk.Checked = false;
				group_only_chk.Checked = false;
				group_include_chk.Enabled = false;
				group_only_chk.Enabled = false;
			}

			// Files are closed before the guard flag is cleared.
			if (build_ok) Cpl_Net.DtaFilePointer.close(ref build_fptr);
			if (project_ok) Cpl_Net.DtaFilePointer.close(ref project_fptr);
			m_defaults_is_running = false;
        }

        //////////////////// CplBGRForm

        public static bool ath_bgr_list_menu() {
            // Creates a BGR dialog with m_ret set to 99, clears ACT_ORDER, seeds MODE "POSITION"
            // and TARGET {"TABLE"} where absent, and reports whether m_ret equals 1.
            ListingDlg dlg = new ListingDlg();
            dlg.m_obj_type = "BGR";
            dlg.m_ret = 99;

            Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "ACT_ORDER" }, null);
			string mode = ""; 
            if (!Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "MODE" }, ref mode)) Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "MODE" }, "POSITION");
			string[] targets = new string[0]; 
            if (!Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "TARGET" }, ref targets)) Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "TARGET" }, new string[] { "TABLE" });

			return (dlg.m_ret == 1);
		}
		/// <summary>
		/// Handles a BGR control key. It reads its state from the "*BGR_LIST*" keys, rebuilds order
		/// from bgrTableBuildOrder filtered by the "*BGR_ORDER*" key list, and applies the key,
		/// repainting through ath_bgr_list_defaults.
		/// </summary>
		private void ath_bgr_list_action(string key) {
			if (m_defaults_is_running) return;

			string mode = "";
			Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "MODE" }, ref mode);
			string[] targets = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "TARGET" }, ref targets);
            Cpl_Net.Ename project = new Cpl_Net.Ename();
            bool project_ok = Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "PROJECT" }, ref project);
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
			if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);
			Cpl_Net.Ename elevation = new Cpl_Net.Ename();
			Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING*", "ELEVATION" }, ref elevation);
			object[] order = new object[0];
			if (project_ok) {
				Cpl_Net.Ename build = new Cpl_Net.Ename();
				if (Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build)) {
					object[] temp = Cpl_Net.Main.bgrTableBuildOrder(build);				order = temp;
				}
			}
			// BGR has two modes. SUMME maps to the table name "BGR_TOTAL" rather than to a
			// "_SUMME" name.
			string tabgen = "";
			if ("POSITION" == mode) tabgen = "BGR_POSITION";
			else if ("SUMME" == mode) tabgen = "BGR_TOTAL";
			// Same filter as the defaults method, so that row i of the list maps to order[i] when
			// the selection is translated back to keys.
			foreach (object key2 in order) {
				Cpl_Net.DataItem order_item = Cpl_Net.Main.cfgGet(new object[] { "*BGR_ORDER*", project });
				object[] keyList = new object[0];
				if (order_item != null) order_item.getKeyList(ref keyList);
				if (!CplArray.Contains<object>(keyList, key2))
					order = CplArray.Remove(order, key2);
			}

			if (key == "position") {
				Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "MODE" }, "POSITION");
				ath_bgr_list_defaults();
			}
			else if (key == "summe") {
				Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "MODE" }, "SUMME");
				ath_bgr_list_defaults();
			}
			else if (key == "table") {
				if (table_chk.Checked) targets = cpl.lst_cons_uniq("TABLE", targets);
				else targets = CplArray.Remove(targets, "TABLE");
				Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "TARGET" }, targets);
			}
			else if (key == "clb") {
				if (clb_chk.Checked) targets = cpl.lst_cons_uniq("CLB", targets);
				else targets = CplArray.Remove(targets, "CLB");
				Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "TARGET" }, targets);
			}
			else if (key == "tabgen") TableTabgenDlg.menu(tabgen);
			else if (key == "project") {
				project_tv.action();
				project_tv.defaults();
				ath_bgr_list_defaults();
			}
			else if (key == "order_lst") {
				// Translates selected rows into keys, in reverse row order, and stores them as
				// ACT_ORDER, or null when nothing is selected. Unlike BAR, this does not set the
				// OK button, which the repaint then sets from the result.
				string[] sel_objs = new string[0];
				int[] indexAry = new int[order_lst_lb.SelectedIndices.Count];
				order_lst_lb.SelectedIndices.CopyTo(indexAry, 0);
				foreach (int index in indexAry) sel_objs = CplArray.InsertAt(sel_objs, 0, (string)order[index]);
				Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "ACT_ORDER" }, (sel_objs.Length == 0 ? null : sel_objs));
				ath_bgr_list_defaults();
			}
			else if (key == "group_include") {
				Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "GROUP_INCLUDE" }, (group_include_chk.Checked ? (object)1 : null));
				ath_bgr_list_defaults();
			}
			else if (key == "group_only") {
				Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "GROUP_ONLY" }, (group_only_chk.Checked ? (object)1 : null));
				ath_bgr_list_defaults();
			}
		}

		/// <summary>
		/// Repaints the BGR dialog. It keeps project and build under "*BGR_LIST*", fills the list
		/// from bgrTableBuildOrder filtered by "*BGR_ORDER*", and sets group controls with the same
		/// three-way rule as BAR, using flags stored under "*BGR_LIST*".
		/// </summary>
		private void ath_bgr_list_defaults() {
			m_defaults_is_running  = true;

			string mode = "";
			Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "MODE" }, ref mode);
			string[] targets = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "TARGET" }, ref targets);

			int act = 0; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
			bool act_is_single = (act == 0);

			Cpl_Net.Ename build = new Cpl_Net.Ename();
            bool build_ok = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build);
            Cpl_Net.DtaFilePointer build_fptr = new Cpl_Net.DtaFilePointer();
			if (build_ok && !act_is_single) build_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, build, null);

			Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(build);
			bool project_ok = project != null && project.e0 != 0 && project.e1 != 0;
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
			if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

            Cpl_Net.Ename elevation = new Cpl_Net.Ename();
			Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "ELEVATION" }, ref elevation);
			bool group_include = false;
			Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "GROUP_INCLUDE" }, ref group_include);
			bool group_only = false;
			Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "GROUP_ONLY" }, ref group_only);
			// With an elevation stored, only the tree is refreshed and PROJECT and BUILD are not
			// overwritten; otherwise the derived project and build are stored for the action
			// method.
			if (!Cpl_Net.Ename.isNullOrEmpty(elevation)) project_tv.defaults();
			else {
				Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "PROJECT" }, project);
				Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "BUILD" }, build);
			}

			summe_radio.Checked = false;
			position_radio.Checked = false;

			// Any mode other than "SUMME" shows as position.
			if ("SUMME" == mode) summe_radio.Checked = true;
			else position_radio.Checked = true;

			table_chk.Checked = CplArray.Contains<string>(targets, "TABLE");
			clb_chk.Checked = CplArray.Contains<string>(targets, "CLB");

			if (project_ok) {
				string[] order = Cpl_Net.Main.bgrTableBuildOrder(build);

				string[] act_order = new string[0];
				Cpl_Net.Main.cfgGet(new object[] { "*BGR_LIST*", "ACT_ORDER" }, ref act_order);
				// Keeps only keys present in the "*BGR_ORDER*" key list for this project. Stored
				// selections are then pruned, and an empty result falls back to every key.
				foreach (string key in order) {
					Cpl_Net.DataItem order_item = Cpl_Net.Main.cfgGet(new object[] { "*BGR_ORDER*", project });
					object[] keyList = new object[0];
					if (order_item != null) order_item.getKeyList(ref keyList);
					if (!CplArray.Contains<object>(keyList, key))
						order = CplArray.Remove(order, key);
				}
				foreach (string key in act_order)
					if (!CplArray.Contains<object>(order, key))
						act_order = CplArray.Remove(act_order, key);
				if (act_order.Length == 0) {
					act_order = new string[order.Length];
					if (0 < order.Length) order.CopyTo(act_order, 0);
				}

				int[] selIndices = new int[0];
				Cpl_Net.Main.cfgSet(new object[] { "*BGR_LIST*", "ACT_ORDER" }, act_order);
				// Each selected key's index in the filtered order is its row, because every key
				// adds exactly one row below.
				foreach (string key in act_order) selIndices = CplArray.Append(selIndices, CplArray.IndexOf(order, key));

				order_lst_lb.Items.Clear();
				// Row text is the key formatted for "BGR_POSITION", followed by a tab and the
				// formatted LABEL, with one brace section removed as in the BAR list.
				foreach (string key in order) {
					string temp = "";
					Cpl_Net.Main.cfgGet(new object[] { "*BGR_ORDER*", project, key, "LABEL" }, ref temp);
					string val = "";
					Cpl_Net.DataItem temp2 = new Cpl_Net.DataItem();
					temp2.set(null, key);
					string temp3 = "";
					if (Cpl_Net.Main.tableValueToString(ref temp3, "BGR_POSITION", 8192, temp2, null, false, ".")) val = temp3;
					temp2 = new Cpl_Net.DataItem();
					temp2.set(null, temp);
					string temp4 = "";
					if (Cpl_Net.Main.tableValueToString(ref temp4, "BGR_POSITION", 32768, temp2, null, false, "")) val += "\t" + temp4;
					if (0 < val.Length) {
						if (val.Contains("{")) val = val.Remove(val.IndexOf("{"), val.IndexOf("}") + 1);
					}
					// Every key adds a row, even an empty one, so rows stay in step with order.
					order_lst_lb.Items.Add(val);
				}
				if (act_order.Length != 0) {
					order_lst_lb.SelectedItems.Clear();
					m_action_is_running = true;
					foreach (int index in selIndices)
						order_lst_lb.SetSelected(index, true);
					m_action_is_running = false;
					order_lst_lb.Enabled = true;
					btn_OK.Enabled = true;
					error_msg.Visible = false;
				}
				else {
					order_lst_lb.Enabled = false;
					btn_OK.Enabled = false;
					error_msg.Visible = true;
					error_msg.Text = Cpl_Net.Main.msgGet("ATH_BUILD_071", "Keine Artikel");
				}
			}
			else {
				order_lst_lb.Items.Clear();
				order_lst_lb.Enabled = false;
				btn_OK.Enabled = false;
				error_msg.Visible = true;
				error_msg.Text = Cpl_Net.Main.msgGet("ATH_BUILD_072", "Kein Auftrag gewählt");
			}

			// Group checkboxes follow the same elevation, map and fallback rule as BAR, using
			// flags stored under "*BGR_LIST*".
			if (!Cpl_Net.Ename.isNullOrEmpty(elevation)) {
				group_include_chk.Checked = false;
				group_only_chk.Checked = true;
				group_include_chk.Enabled = false;
				group_only_chk.Enabled = false;
			}
			else if (Cpl_Net.Main.elevationMap() != null || Cpl_Net.Main.frontNamesMap() != null) {
				group_include_chk.Checked = group_include;
				group_only_chk.Checked = group_only;
				group_include_chk.Enabled = true;
				group_include_chk.Enabled = ! group_only;
			}
			else {
				group_include_chk.Checked = false;
				group_only_chk.Checked = false;
				group_include_chk.Enabled = false;
				group_only_chk.Enabled = false;
			}
			m_defaults_is_running  = false;
		}

		/////////////////////////////////// CplPanelForm ////////////////////////////////////////

		public static bool ath_panel_tagging_list_menu() {
            // Creates a PANEL dialog with m_ret set to 99, clears ACT_ORDER, seeds MODE and TARGET
            // where absent, and reports whether m_ret equals 1.
            ListingDlg dlg = new ListingDlg();
            dlg.m_obj_type = "PANEL";
            dlg.m_ret = 99;

            Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, null);
            string mode = "";
            if (!Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref mode)) Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "POSITION");
            string[] targets = new string[0];
            if (!Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "TARGET" }, ref targets)) Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "TARGET" }, new string[] { "TABLE" });

            return (dlg.m_ret == 1);
        }
        /// <summary>
        /// Handles a PANEL control key. It reads state from "*PANEL_TAGGING_LIST*" and the project
        /// from "*PANEL_TAGGING*", rebuilds order from panelTableBuildOrder filtered by
        /// "*PANEL_TAG*", and applies the key. Besides the keys shared with BAR, it handles the
        /// rotation checkbox.
        /// </summary>
        private void ath_panel_tagging_list_action(string key) {
            if (m_defaults_is_running) return;

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref mode);
            string[] targets = new string[0];
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "TARGET" }, ref targets);
            Cpl_Net.Ename project = new Cpl_Net.Ename();
            bool project_ok = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING*", "PROJECT" }, ref project);
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
            if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

            Cpl_Net.Ename elevation = new Cpl_Net.Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING*", "ELEVATION" }, ref elevation);

            object[] order = new object[0];
            if (project_ok) {
                Cpl_Net.Ename build = new Cpl_Net.Ename();
                if (Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build)) {
                    object[] temp = Cpl_Net.Main.panelTableBuildOrder(build);				order = temp;
                }
            }
            string tabgen = "";
            if ("TAGGING" == mode) tabgen = "PANEL_TAGGING";
            else if ("POSITION" == mode) tabgen = "PANEL_POSITION";
            else if ("TAG_POSITIONS" == mode) tabgen = "PANEL_TAG_POS";
            else if ("SUMME" == mode) tabgen = "PANEL_SUMME";
            // Same "*PANEL_TAG*" filter as the defaults method, so selected rows map to the right
            // keys.
            foreach (object key2 in order) {
                Cpl_Net.DataItem order_item = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAG*", project });
                object[] keyList = new object[0];
                if (order_item != null) order_item.getKeyList(ref keyList);
                if (!CplArray.Contains<object>(keyList, key2))
                    order = CplArray.Remove(order, key2);
            }

            if (key == "tagging") {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "TAGGING");
                ath_panel_tagging_list_defaults();
            }
            else if (key == "position") {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "POSITION");
                ath_panel_tagging_list_defaults();
            }
            else if (key == "summe") {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "SUMME");
                ath_panel_tagging_list_defaults();
            }
            else if (key == "tag_positions") {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "TAG_POSITIONS");
                ath_panel_tagging_list_defaults();
            }
            else if (key == "table") {
                if (table_chk.Checked) targets = cpl.lst_cons_uniq("TABLE", targets);
                else targets = CplArray.Remove(targets, "TABLE");
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "TARGET" }, targets);
            }
            else if (key == "clb") {
                if (clb_chk.Checked) targets = cpl.lst_cons_uniq("CLB", targets);
                else targets = CplArray.Remove(targets, "CLB");
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "TARGET" }, targets);
            }
            else if (key == "tabgen") TableTabgenDlg.menu(tabgen);
            else if (key == "project") {
                project_tv.action();
                project_tv.defaults();

                ath_panel_tagging_list_defaults();
            }
            else if (key == "group_include") {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING*", "GROUP_INCLUDE" }, (group_include_chk.Checked ? (object)1 : null));
                ath_panel_tagging_list_defaults();
            }
            else if (key == "group_only") {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING*", "GROUP_ONLY" }, (group_only_chk.Checked ? (object)1 : null));
                ath_panel_tagging_list_defaults();
            }
            else if (key == "order_lst") {
				// Selected rows become keys in reverse row order and are stored as ACT_ORDER, with
				// null for an empty selection, before the repaint.
				string[] sel_objs = new string[0];
                int[] indexAry = new int[order_lst_lb.SelectedIndices.Count];
                order_lst_lb.SelectedIndices.CopyTo(indexAry, 0);
                foreach (int index in indexAry) sel_objs = CplArray.InsertAt(sel_objs, 0, (string)order[index]);
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, (sel_objs.Length==0?null:sel_objs));
                ath_panel_tagging_list_defaults();
            }
            else if (key == "is_rot") {
                // ROT is stored as 1 or null and read back as a bool by the defaults method.
                // chk_is_rot is visible only for PANEL.
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "ROT" }, (chk_is_rot.Checked ? (object)1 : null));
                ath_panel_tagging_list_defaults();
            }
            if (project_ok) Cpl_Net.DtaFilePointer.close(ref project_fptr);
        }
        /// <summary>
        /// Repaints the PANEL dialog. It stores project and lot under "*PANEL_TAGGING*", fills the
        /// list from panelTableBuildOrder filtered by "*PANEL_TAG*", restores the selection, and
        /// sets the rotation and group controls.
        /// </summary>
        private void ath_panel_tagging_list_defaults() {
            m_defaults_is_running  = true;

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref mode);
            string[] targets = new string[0];
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "TARGET" }, ref targets);

            int act = 0; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            bool act_is_single = (act == 0);

            Cpl_Net.Ename build = new Cpl_Net.Ename();
            bool build_ok = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build);
            Cpl_Net.DtaFilePointer build_fptr = new Cpl_Net.DtaFilePointer();
            if (build_ok && !act_is_single) build_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, build, null);

            Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(build);
            bool project_ok = project != null && project.e0 != 0 && project.e1 != 0;
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
            if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

            bool group_include = false; Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING*", "GROUP_INCLUDE" }, ref group_include);
            bool group_only = false; Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING*", "GROUP_ONLY" }, ref group_only);

            Cpl_Net.Ename elevation = new Cpl_Net.Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING*", "ELEVATION" }, ref elevation);

            // The rotation box is set while the guard flag is up, so its CheckedChanged event does
            // not write ROT back.
            bool is_rot = false; Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "ROT" }, ref is_rot);
            chk_is_rot.Checked = is_rot;

            // Without an elevation, the derived project and the build (stored as LOT) are written
            // where the action method and the tree read them.
            if (!Cpl_Net.Ename.isNullOrEmpty(elevation)) project_tv.defaults();
            else {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING*", "PROJECT" }, project);
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING*", "LOT" }, build);
            }

            tagging_radio.Checked = false;
            summe_radio.Checked = false;
            position_radio.Checked = false;

            if ("TAGGING" == mode) tagging_radio.Checked = true;
            else if ("SUMME" == mode) summe_radio.Checked = true;
            else if ("TAG_POSITIONS" == mode) tag_positions_radio.Checked = true;
            else position_radio.Checked = true;

            table_chk.Checked = CplArray.Contains<string>(targets, "TABLE");
            clb_chk.Checked = CplArray.Contains<string>(targets, "CLB");

            if (project_ok) {
                string[] order = Cpl_Net.Main.panelTableBuildOrder(build);

                string[] act_order = new string[0];
                Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, ref act_order);
                // Keeps only keys in the "*PANEL_TAG*" key list. Stored selections are then
                // pruned, and an empty selection falls back to the whole list.
                foreach (string key in order) {
                    Cpl_Net.DataItem order_item = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAG*", project });
                    object[] keyList = new object[0];
                    if (order_item != null) order_item.getKeyList(ref keyList);
                    if (!CplArray.Contains<object>(keyList, key))
                        order = CplArray.Remove(order, key);
                }
                foreach (string key in act_order)
                    if (!CplArray.Contains<object>(order, key))
                        act_order = CplArray.Remove(act_order, key);
                if (act_order.Length == 0) {
                    act_order = new string[order.Length];
                    if (0 < order.Length) order.CopyTo(act_order, 0);
                }

				int[] selIndices = new int[0];
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, act_order);
				foreach (string key in act_order) selIndices = CplArray.Append(selIndices, CplArray.IndexOf(order, key));

                order_lst_lb.Items.Clear();
                foreach (string key in order) {
                    string temp = "";
                    Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAG*", project, key, "LABEL" }, ref temp);
                    // Row text comes from the key itself, with a leading brace prefix stripped,
                    // plus the label after a tab. Key "{3}N1" with label "Front" gives
                    // "N1\tFront"; an empty stripped key shows the label alone; if both are empty,
                    // an empty row is still added.
                    string frontname = key;
                    if (frontname.StartsWith("{")) frontname = frontname.Remove(0, frontname.IndexOf("}") + 1);
                    string val = "";
					if (0 < frontname.Length) {
						val = frontname;
						if (0 < temp.Length) val += "\t" + temp;
					}
                    else if (0 < temp.Length) val = temp;
                    order_lst_lb.Items.Add(val);
                }
                if (act_order.Length != 0) {
					order_lst_lb.SelectedItems.Clear();
					m_action_is_running = true;
					// Each index is checked against Items.Count before SetSelected, so an index
					// past the last row is skipped instead of throwing.
					foreach (int index in selIndices)
						if (index < order_lst_lb.Items.Count) order_lst_lb.SetSelected(index, true);
					m_action_is_running = false;
					order_lst_lb.Enabled = true;
					btn_OK.Enabled = true;
					error_msg.Visible = false;
				}
				else {
					order_lst_lb.Enabled = false;
					btn_OK.Enabled = false;
					error_msg.Visible = true;
					error_msg.Text = Cpl_Net.Main.msgGet("ATH_BUILD_071", "Kein Artikel");
				}
			}
			else {
				order_lst_lb.Items.Clear();
				order_lst_lb.Enabled = false;
				btn_OK.Enabled = false;
				error_msg.Visible = true;
				error_msg.Text = Cpl_Net.Main.msgGet("ATH_BUILD_072", "Kein Auftrag gewählt");
			}

			// Group checkboxes follow the same elevation, map and fallback rule as BAR, using
			// flags under "*PANEL_TAGGING*".
			if (!Cpl_Net.Ename.isNullOrEmpty(elevation)) {
				group_include_chk.Checked = false;
				group_only_chk.Checked = true;
				group_include_chk.Enabled = false;
				group_only_chk.Enabled = false;
			}
			else if (Cpl_Net.Main.elevationMap() != null || Cpl_Net.Main.frontNamesMap() != null) {
				group_include_chk.Checked = group_include;
				group_only_chk.Checked = group_only;
				group_include_chk.Enabled = true;
				group_include_chk.Enabled = ! group_only;
			}
			else {
				group_include_chk.Checked = false;
				group_only_chk.Checked = false;
				group_include_chk.Enabled = false;
				group_only_chk.Enabled = false;
			}
			if (build_ok) Cpl_Net.DtaFilePointer.close(ref build_fptr);
			if (project_ok) Cpl_Net.DtaFilePointer.close(ref project_fptr);
			m_defaults_is_running  = false;
		}

        ///////////////////////////////// CplBuildForm ////////////////////////////////////////

        private void ath_build_table_action(string key) {
            // BUILD reuses the BAR keys: mode and targets come from "*BAR_TAGGING_LIST*" and the
            // project from "*BAR_TAGGING*". Its list is filtered by "*BUILD_TABLE_OBJ*". Only
            // position mode, output targets, the table settings for "BAR_BGR", the project tree
            // and machining are handled.
            if (m_defaults_is_running) return;

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref mode);
            string[] targets = new string[0];
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "TARGET" }, ref targets);
            Cpl_Net.Ename project = new Cpl_Net.Ename();
            bool project_ok = Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING*", "PROJECT" }, ref project);
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
            if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

            object[] order = new object[0];
            if (project_ok) {
				Cpl_Net.Ename build = new Cpl_Net.Ename();
				if (Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build)) {
					object[] temp = Cpl_Net.Main.buildTableObjOrder(build);				order = temp;
				}
			}
			// Keeps only keys in the "*BUILD_TABLE_OBJ*" key list for this project, matching the
			// defaults method.
			foreach (object key2 in order) {
                Cpl_Net.DataItem order_item = Cpl_Net.Main.cfgGet(new object[] { "*BUILD_TABLE_OBJ*", project });
                object[] keyList = new object[0];
                if (order_item != null) order_item.getKeyList(ref keyList);
                if (!CplArray.Contains<object>(keyList, key2))
                    order = CplArray.Remove(order, key2);
            }

            // Position is the only mode offered for BUILD, and the repaint always checks
            // position_radio.
            if (key == "position") {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "POSITION");
                ath_build_table_defaults();
            }
            else if (key == "clb") {
                if (clb_chk.Checked) targets = cpl.lst_cons_uniq("CLB", targets);
                else targets = CplArray.Remove(targets, "CLB");
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "TARGET" }, targets);
            }
            else if (key == "table") {
                if (table_chk.Checked) targets = cpl.lst_cons_uniq("TABLE", targets);
                else targets = CplArray.Remove(targets, "TABLE");
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "TARGET" }, targets);
            }
            else if (key == "tabgen") TableTabgenDlg.menu("BAR_BGR");
            else if (key == "project") {
                project_tv.action();
                project_tv.defaults();

                ath_build_table_defaults();
            }
            else if (key == "baz") Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "BAZ");
            else if (key == "saw") Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "SAW");
            if (project_ok) Cpl_Net.DtaFilePointer.close(ref project_fptr);
        }

        /// <summary>
        /// Repaints the BUILD dialog. The list is read-only here: it shows the main positions and
        /// decides whether OK is allowed. When the list is empty, OK is still allowed if a stored
        /// group path covers this build.
        /// </summary>
        private void ath_build_table_defaults() {
            m_defaults_is_running = true;

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref mode);
            string[] targets = new string[0];
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "TARGET" }, ref targets);

            int act = 0; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            bool act_is_single = act == 0;

            Cpl_Net.Ename build = new Cpl_Net.Ename();
            bool build_ok = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build);
            Cpl_Net.DtaFilePointer build_fptr = new Cpl_Net.DtaFilePointer();
            if (build_ok && !act_is_single) build_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, build, null);

            Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(build);
            bool project_ok = project != null && project.e0 != 0 && project.e1 != 0;
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
            if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

            Cpl_Net.Ename elevation = new Cpl_Net.Ename();
            if (!Cpl_Net.Ename.isNullOrEmpty(elevation)) {
                Cpl_Net.DtaFilePointer elevation_fptr = new Cpl_Net.DtaFilePointer();
                if (!Cpl_Net.Ename.isNullOrEmpty(elevation)) elevation_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, elevation, null);
                elevation_fptr.get("PROJECT", ref project);
                Cpl_Net.DtaFilePointer project_fptr2 = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.ELEM, Cpl_Net.DtaFilePointer.kReadWrite, elevation, null);
                Cpl_Net.Ename temp_build = new Cpl_Net.Ename();
                project_fptr2.get("BUILD", ref temp_build);
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING*", "PROJECT" }, project);
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "OBJ" }, build);
                project_tv.defaults();
                Cpl_Net.DtaFilePointer.close(ref elevation_fptr);
                Cpl_Net.DtaFilePointer.close(ref project_fptr2);
            }
            else {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING*", "PROJECT" }, project);
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "OBJ" }, build);
            }

            // The position radio is forced on whatever mode is stored, because BUILD shows no
            // other mode radio.
            position_radio.Checked = true;
            clb_chk.Checked = CplArray.Contains<string>(targets, "CLB");
            table_chk.Checked = CplArray.Contains<string>(targets, "TABLE");

            if (project_ok) {
                object[] order = new object[0];
                // In "TAGGING" or "TAG_POSITIONS" mode, the keys come from the project file's
                // {"TAG0", "BAR"} entry through dir; otherwise they come from buildTableObjOrder.
                // The same "*BUILD_TABLE_OBJ*" filter is applied in both cases.
                if (mode == "TAGGING" || mode == "TAG_POSITIONS") project_fptr.dir(new object[] { "TAG0", "BAR" }, ref order);
                else {
                    object[] temp2 = Cpl_Net.Main.buildTableObjOrder(build);
                    order = temp2;
                }
				string[] act_order = new string[0];
				Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, ref act_order);
				foreach (object key in order) {
                    Cpl_Net.DataItem order_item = Cpl_Net.Main.cfgGet(new object[] { "*BUILD_TABLE_OBJ*", project });
                    object[] keyList = new object[0];
                    if (order_item != null) order_item.getKeyList(ref keyList);
                    if (!CplArray.Contains<object>(keyList, key))
                        order = CplArray.Remove(order, key);
                }
                // Stored selections are pruned, with a fallback to every key, and written back, as
                // the other kinds do. The None selection mode means nothing is selected on screen.
                foreach (string key in act_order)
                    if (!CplArray.Contains<object>(order, key))
                        act_order = CplArray.Remove(act_order, key);
                if (act_order.Length == 0) {
                    act_order = new string[order.Length];
                    if (0 < order.Length) order.CopyTo(act_order, 0);
                }
                int[] indexs = new int[0];
                foreach (string key in act_order) indexs = CplArray.Append(indexs, CplArray.IndexOf<object>(order, key));
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, act_order);

                order_lst_lb.Items.Clear();
                // Row text is built as for BAR, from the key and the LABEL under
                // "*BUILD_TABLE_OBJ*", each formatted with "BAR_TAGGING".
                foreach (string key in order) {
                    string temp = "";
                    Cpl_Net.Main.cfgGet(new object[] { "*BUILD_TABLE_OBJ*", project, key, "LABEL" }, ref temp);
                    string val = "";
					Cpl_Net.DataItem temp2 = new Cpl_Net.DataItem();
					temp2.set(null, key);
					string temp3 = "";
					if (Cpl_Net.Main.tableValueToString(ref temp3, "BAR_TAGGING", 8192, temp2, null, false, "")) val = temp3;
					temp2 = new Cpl_Net.DataItem();
					temp2.set(null, temp);
					string temp4 = "";
					if (Cpl_Net.Main.tableValueToString(ref temp4, "BAR_TAGGING", 32768, temp2, null, false, "")) val += "\t" + temp4;
					if (0 < val.Length) {
						if (val.Contains("{")) val = val.Remove(val.IndexOf("{"), val.IndexOf("}") + 1);
					}
					// Every key adds a row, even an empty one, so rows stay in step with order.
					order_lst_lb.Items.Add(val);
				}
                // There are three outcomes. If rows exist, OK is enabled with no message. If there
                // are no rows but cpl_build_table_bgr_exist finds the build inside a stored group
                // path, OK stays enabled and a message is shown. Otherwise OK is disabled with a
                // "no main positions" message.
                if (0 < order_lst_lb.Items.Count) {
					btn_OK.Enabled = true;
					error_msg.Visible = false;
				}
				else if (cpl_build_table_bgr_exist(build)) {
					btn_OK.Enabled = true;
					error_msg.Visible = true;
					error_msg.Text = Cpl_Net.Main.msgGet("ATH_BUILD_109", "Baugruppen");
				}
				else {
					btn_OK.Enabled = false;
					error_msg.Visible = true;
					error_msg.Text = Cpl_Net.Main.msgGet("ATH_CS_BUILD_021", "Keine Hauptpositionen");
				}
			}
			else {
				order_lst_lb.Items.Clear();
				order_lst_lb.Enabled = false;
				btn_OK.Enabled = false;
				error_msg.Visible = true;
				error_msg.Text = Cpl_Net.Main.msgGet("ATH_BUILD_072", "Kein Auftrag gewählt");
			}

			// The machining radios are set for every outcome, including when no project was found.
			string machining = ""; Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "MACHINING" }, ref machining);
			baz_radio.Checked = ("BAZ" == machining);
			saw_radio.Checked = !baz_radio.Checked;
			m_defaults_is_running = false;
		}

		/// <summary>
		/// Reports whether any path stored under "*BUILD_BGR_EXIST*" matches the build's own path
		/// from cpl_build_obj_path. A match means the result of CplArray.SetSect on the two paths
		/// is as long as the build path. The stored list is consumed from the front and the loop
		/// stops at the first match.
		/// </summary>
		private bool cpl_build_table_bgr_exist(Cpl_Net.Ename build) {
			bool ret = false;
			Cpl_Net.Ename[][] bgr_list = new Cpl_Net.Ename[0][];
			Cpl_Net.Main.cfgGet("*BUILD_BGR_EXIST*", ref bgr_list);
			Cpl_Net.Ename[] obj_pth = cpl_build_obj_path(build);
			while (0 < bgr_list.Length && !ret) {
				Cpl_Net.Ename[] bgr_pth = bgr_list[0];
				if (obj_pth.Length == CplArray.SetSect<Cpl_Net.Ename>(obj_pth, bgr_pth).Length) ret = true;
				bgr_list = CplArray.RemoveAt<Cpl_Net.Ename[]>(bgr_list, 0);
			}
			return ret;
		}
		/// <summary>
		/// Builds the chain of objects from the outermost parent down to obj. Element types (bar,
		/// norm bar, panel, plate, fplate, "WELD", "3DSOLID") start as {build, element}, using the
		/// BUILD read from the element's file; any other object starts as {obj}. Parents are then
		/// prepended by following "TOP" entries. Example: element E in build B whose TOP is A, with
		/// A having no TOP, gives {A, B, E}.
		/// </summary>
		private Cpl_Net.Ename[] cpl_build_obj_path(Cpl_Net.Ename obj) {
			string type = ""; Cpl_Net.Main.objectType(obj, ref type);
			Cpl_Net.Ename[] path = null;
			if (Cpl_Net.Main.barType(obj) || Cpl_Net.Main.normBarType(obj) || Cpl_Net.Main.panelType(obj) || Cpl_Net.Main.plateType(obj) || Cpl_Net.Main.fplateType(obj) || type == "WELD" || type == "3DSOLID") {
				Cpl_Net.Ename element = obj;
				if (!Cpl_Net.Ename.isNullOrEmpty(obj)) {
					Cpl_Net.DtaFilePointer temp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.ELEM, Cpl_Net.DtaFilePointer.kReadWrite, obj, null);
					// obj is overwritten with the element's build, so the "TOP" walk below starts
					// from the build; the element itself is kept in element.
					temp.get(null).get("BUILD", ref obj);
					Cpl_Net.DtaFilePointer.close(ref temp);
					path = new Cpl_Net.Ename[] { obj, element };
				}
			}
			else path = new Cpl_Net.Ename[] { obj };

			Cpl_Net.Ename par = new Cpl_Net.Ename();
			if (Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, obj, null).get("TOP", ref par)) {
				obj = par;
				path = CplArray.InsertAt<Cpl_Net.Ename>(path, 0, obj);
				// The walk continues while the last "TOP" read yields a non-empty parent. When a
				// read fails, par is set to null and the loop ends.
				while (!Cpl_Net.Ename.isNullOrEmpty(par)) {
					if (Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, obj, null).get("TOP", ref par)) {
						obj = par;
						path = CplArray.InsertAt<Cpl_Net.Ename>(path, 0, obj);
					}
					else par = null;
				}
			}
			return path;
		}

		/////////////////////////////////// CplFsheetTaggingListDlg ////////////////////////////////////////

		private void ath_fsheet_tagging_list_action(string key) {
			// FSHEET has no selectable list. Its action handles modes, output targets, table
			// settings and the project tree; target changes are saved without a repaint.
			if (m_defaults_is_running) return;

			string mode = "";
			Cpl_Net.Main.cfgGet(new object[] { "*FSHEET_TAGGING_LIST*", "MODE" }, ref mode);
			string[] targets = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*FSHEET_TAGGING_LIST*", "TARGET" }, ref targets);
			string tabgen = "";
			if ("TAGGING" == mode) tabgen = "FSHEET_TAGGING";
			else if ("POSITION" == mode) tabgen = "FSHEET_POSITION";
			else if ("TAG_POSITIONS" == mode) tabgen = "FSHEET_TAG_POS";

			if (key == "tagging") {
				Cpl_Net.Main.cfgSet(new object[] { "*FSHEET_TAGGING_LIST*", "MODE" }, "TAGGING");
				ath_fsheet_tagging_list_defaults();
			}
			else if (key == "position") {
				Cpl_Net.Main.cfgSet(new object[] { "*FSHEET_TAGGING_LIST*", "MODE" }, "POSITION");
				ath_fsheet_tagging_list_defaults();
			}
			else if (key == "tag_positions") {
				Cpl_Net.Main.cfgSet(new object[] { "*FSHEET_TAGGING_LIST*", "MODE" }, "TAG_POSITIONS");
				ath_fsheet_tagging_list_defaults();
			}
			else if (key == "table") {
				if (table_chk.Checked) targets = cpl.lst_cons_uniq("TABLE", targets);
				else targets = CplArray.Remove(targets, "TABLE");
				Cpl_Net.Main.cfgSet(new object[] { "*FSHEET_TAGGING_LIST*", "TARGET" }, targets);
			}
			else if (key == "clb") {
				if (clb_chk.Checked) targets = cpl.lst_cons_uniq("CLB", targets);
				else targets = CplArray.Remove(targets, "CLB");
				Cpl_Net.Main.cfgSet(new object[] { "*FSHEET_TAGGING_LIST*", "TARGET" }, targets);
			}
			else if (key == "tabgen") TableTabgenDlg.menu(tabgen);
			else if (key == "project") {
				project_tv.action();
				project_tv.defaults();

				ath_fsheet_tagging_list_defaults();
			}
		}

		/// <summary>
		/// Repaints the FSHEET dialog by counting profile sheets rather than listing them. The
		/// build's references are expanded through buildRefsTotal, every object for which
		/// fplateType is true is counted, and OK needs that count and at least one target.
		/// </summary>
		private void ath_fsheet_tagging_list_defaults() {
			m_defaults_is_running = true;

			string mode = "";
			Cpl_Net.Main.cfgGet(new object[] { "*FSHEET_TAGGING_LIST*", "MODE" }, ref mode);
			string[] targets = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*FSHEET_TAGGING_LIST*", "TARGET" }, ref targets);

			int act = 0; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
			bool act_is_single = act == 0;

			Cpl_Net.Ename build = new Cpl_Net.Ename();
			bool build_ok = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build);
            Cpl_Net.DtaFilePointer fptr = new Cpl_Net.DtaFilePointer();
			if (build_ok && !act_is_single) fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, build, null);

			Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(build);
			bool project_ok = project != null && project.e0 != 0 && project.e1 != 0;
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
			if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);
			Cpl_Net.Ename[] refs = new Cpl_Net.Ename[0];
			// No references are read for an empty build, and buildRefsTotal is called only when
			// references exist, so the count stays 0 in those cases.
			if (!Cpl_Net.Ename.isNullOrEmpty(build)) Cpl_Net.Main.buildObjRefs(build, ref refs);
			Cpl_Net.Ename[] total = new Cpl_Net.Ename[0];
			if (0 < refs.Length) total = Cpl_Net.Main.buildRefsTotal(refs);
			int cnt_fsheet = 0;

            // The project is stored under the BAR key "*BAR_TAGGING*" and the build as LOT under
            // "*FSHEET_TAGGING_LIST*".
            Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING*", "PROJECT" }, project);
			Cpl_Net.Main.cfgSet(new object[] { "*FSHEET_TAGGING_LIST*", "LOT" }, build);
			foreach (Cpl_Net.Ename obj in total) {
                if (Cpl_Net.Main.fplateType(obj)) cnt_fsheet++;
			}

			tagging_radio.Checked = false;
			tag_positions_radio.Checked = false;

			if ("TAGGING" == mode) tagging_radio.Checked = true;
			else if ("TAG_POSITIONS" == mode) tag_positions_radio.Checked = true;
			else position_radio.Checked = true;

			table_chk.Checked = CplArray.Contains<string>(targets, "TABLE");
			clb_chk.Checked = CplArray.Contains<string>(targets, "CLB");

            // OK requires both an output target and at least one profile sheet. For example,
            // targets {"TABLE"} with 3 sheets enables OK, while an empty target array disables it.
            btn_OK.Enabled = (0 < targets.Length) && (0 < cnt_fsheet);

            // The message always shows the count followed by the text: "0 " plus the text with the
            // attention image, or for example "3 " plus the text with the empty image.
            if (cnt_fsheet == 0) {
				error_msg.setImage(Properties.Resources.Attention);
				error_msg.Text = cnt_fsheet.ToString() + " " + Cpl_Net.Main.msgGet("ATH_FPLATE_015", "Profilblech(e)");
			}
			else {
				error_msg.setImage(Properties.Resources.Empty);
				error_msg.Text = cnt_fsheet.ToString() + " " + Cpl_Net.Main.msgGet("ATH_FPLATE_015", "Profilblech(e)");
			}

			m_defaults_is_running = false;
		}

        ///////////////////////////// CplSheetListDlg ///////////////////////////
        private void ath_sheet_list_action(string key) {
            // SHEET keys come from sheetTableBuildOrder without a key-list filter. The array is
            // sorted the same way as in ath_sheet_list_defaults, so selected row indices still map
            // to the right keys.
            if (m_defaults_is_running) return;

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*SHEET_LIST*", "MODE" }, ref mode);
            string[] targets = new string[0];
            Cpl_Net.Main.cfgGet(new object[] { "*SHEET_LIST*", "TARGET" }, ref targets);
            string tabgen = "";
            if ("SUMME" == mode) tabgen = "SHEET_SUMME";
            else if ("POSITION" == mode) tabgen = "SHEET_POSITION";
            Cpl_Net.Ename project = new Cpl_Net.Ename();
            bool project_ok = Cpl_Net.Main.cfgGet(new object[] { "*SHEET_LIST*", "PROJECT" }, ref project);
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
            if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

            object[] order = new object[0];
            if (project_ok) {
                Cpl_Net.Ename build = new Cpl_Net.Ename();
                if (Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build)) {
                    object[] temp = Cpl_Net.Main.sheetTableBuildOrder(build); order = temp;
                    // The same Array.Sort the defaults method applies; without it, row i and
                    // order[i] could name different sheets.
                    if (order.Length != 0) System.Array.Sort(order);
                }
            }

            if (key == "summe") {
                Cpl_Net.Main.cfgSet(new object[] { "*SHEET_LIST*", "MODE" }, "SUMME");
                ath_sheet_list_defaults();
            }
            else if (key == "position") {
                Cpl_Net.Main.cfgSet(new object[] { "*SHEET_LIST*", "MODE" }, "POSITION");
                ath_sheet_list_defaults();
            }
            else if (key == "table") {
                if (table_chk.Checked) targets = cpl.lst_cons_uniq("TABLE", targets);
                else targets = CplArray.Remove(targets, "TABLE");
                Cpl_Net.Main.cfgSet(new object[] { "*SHEET_LIST*", "TARGET" }, targets);
            }
            else if (key == "clb") {
                if (clb_chk.Checked) targets = cpl.lst_cons_uniq("CLB", targets);
                else targets = CplArray.Remove(targets, "CLB");
                Cpl_Net.Main.cfgSet(new object[] { "*SHEET_LIST*", "TARGET" }, targets);
            }
            else if (key == "tabgen") TableTabgenDlg.menu(tabgen);
            else if (key == "project") {
                project_tv.action();
                project_tv.defaults();

                ath_sheet_list_defaults();
            }
            else if (key == "include_bars") {
                // Unlike the 1-or-null flags of other kinds, the include flags are stored as 1 or
                // 0, and the defaults method reads them back as bools.
                Cpl_Net.Main.cfgSet(new object[] { "*SHEET_LIST*", "INCLUDE_BARS" }, ((include_bars_chk.Checked) ? 1 : 0));
                ath_sheet_list_defaults();
            }
            else if (key == "include_panels") {
                Cpl_Net.Main.cfgSet(new object[] { "*SHEET_LIST*", "INCLUDE_PANELS" }, ((include_panels_chk.Checked) ? 1 : 0));
                ath_sheet_list_defaults();
            }
            else if (key == "order_lst") {
				string[] sel_objs = new string[0];
                int[] indexAry = new int[order_lst_lb.SelectedIndices.Count];
                order_lst_lb.SelectedIndices.CopyTo(indexAry, 0);
                // Selected rows become keys in reverse row order, with null stored for no
                // selection, before the repaint.
                foreach (int index in indexAry) sel_objs = CplArray.InsertAt<string>(sel_objs, 0, (string)order[index]);
                Cpl_Net.Main.cfgSet(new object[] { "*SHEET_LIST*", "ACT_ORDER" }, (sel_objs.Length==0?null:sel_objs));
                ath_sheet_list_defaults();
            }
            if (project_ok) Cpl_Net.DtaFilePointer.close(ref project_fptr);
        }

        /// <summary>
        /// Repaints the SHEET dialog. It sorts the sheet keys, counts them, sets targets and the OK
        /// button, shows the count message, prunes and restores the selection, fills one row per
        /// key, and reads the include checkboxes last.
        /// </summary>
        private void ath_sheet_list_defaults() {
            m_defaults_is_running = true;

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*SHEET_LIST*", "MODE" }, ref mode);
            string[] targets = new string[0];
            Cpl_Net.Main.cfgGet(new object[] { "*SHEET_LIST*", "TARGET" }, ref targets);

            int act = 0; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            bool act_is_single = act == 0;

            Cpl_Net.Ename build = new Cpl_Net.Ename();
            bool build_ok = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build);
            Cpl_Net.DtaFilePointer build_fptr = new Cpl_Net.DtaFilePointer();
            if (build_ok && !act_is_single) build_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, build, null);

            Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(build);
            bool project_ok = project != null && project.e0 != 0 && project.e1 != 0;
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
            if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

            int cnt_sheet = 0;
            string[] order = new string[0];
            if (project_ok) {
                // Sorting here and in the action method keeps both sides on the same index order;
                // cnt_sheet is the number of keys found.
                order = Cpl_Net.Main.sheetTableBuildOrder(build);
                if (order.Length != 0) System.Array.Sort(order);
                cnt_sheet = order.Length;
            }
            Cpl_Net.Main.cfgSet(new object[] { "*SHEET_LIST*", "PROJECT" }, project);
            Cpl_Net.Main.cfgSet(new object[] { "*SHEET_LIST*", "LOT" }, build);

            summe_radio.Checked = false;
            position_radio.Checked = false;

            if ("SUMME" == mode) summe_radio.Checked = true;
            else position_radio.Checked = true;

            table_chk.Checked = CplArray.Contains<string>(targets, "TABLE");
            clb_chk.Checked = CplArray.Contains<string>(targets, "CLB");

            // OK requires at least one target and at least one sheet, and the message shows the
            // sheet count.
            btn_OK.Enabled = (targets.Length != 0) && (0 < cnt_sheet);

            if (cnt_sheet == 0) {
				error_msg.setImage(Properties.Resources.Attention);
				error_msg.Text = cnt_sheet.ToString() + " " + Cpl_Net.Main.msgGet("ATH_TABLE_094", "Artikel");
			}
			else {
				error_msg.setImage(Properties.Resources.Empty);
				error_msg.Text = cnt_sheet.ToString() + " " + Cpl_Net.Main.msgGet("ATH_TABLE_094", "Artikel");
			}

			string[] act_order = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*SHEET_LIST*", "ACT_ORDER" }, ref act_order);
			// Stored selections not in order are dropped, and an empty result selects every key,
			// so the default is all sheets.
			foreach (string key in act_order)
				if (! CplArray.Contains<string>(order, key)) act_order = CplArray.Remove(act_order, key);
			if (act_order.Length == 0) {
				act_order = new string[order.Length];
				order.CopyTo(act_order,0);
			}

			int[] indexs = new int[0];
			foreach (string key in act_order) indexs = CplArray.Append(indexs, CplArray.IndexOf<string>(order, key));
			Cpl_Net.Main.cfgSet(new object[] { "*SHEET_LIST*", "ACT_ORDER" }, act_order);

			order_lst_lb.Items.Clear();
			// Row text is the ORDER entry, a tab and the LABEL, trimmed; an ORDER starting with
			// "{A" is dropped. ORDER "S1" with LABEL "Plate" gives "S1\tPlate", while ORDER "{A1}"
			// with LABEL "Plate" gives "Plate".
			foreach (string key in order) {
				string temp = "";
				Cpl_Net.Main.cfgGet(new object[] { "*SHEET_ORDER*", project, key, "LABEL" }, ref temp);
				string temp2 = "";
				Cpl_Net.Main.cfgGet(new object[] { "*SHEET_ORDER*", project, key, "ORDER" }, ref temp2);
				temp2 = temp2.StartsWith("{A") ? "" : temp2;
				temp2 = (temp2 + "\t" + temp).Trim();
				// Every key adds a row, even an empty one, so indices stay in step with order.
				order_lst_lb.Items.Add(temp2);
			}
            order_lst_lb.SelectedItems.Clear();

			// The selection is restored with the guard raised, so these SetSelected calls do not
			// come back as "order_lst" actions.
			m_action_is_running = true;
			foreach (int index in indexs)
				order_lst_lb.SetSelected(index, true);
			m_action_is_running = false;

			// Include flags are read back as bools after the list is painted. Their CheckedChanged
			// events are dropped by the guard.
			bool include_bars = false;
			Cpl_Net.Main.cfgGet(new object[] { "*SHEET_LIST*", "INCLUDE_BARS" }, ref include_bars);
			include_bars_chk.Checked = include_bars;
			bool include_panels = false;
			Cpl_Net.Main.cfgGet(new object[] { "*SHEET_LIST*", "INCLUDE_PANELS" }, ref include_panels);
			include_panels_chk.Checked = include_panels;

			m_defaults_is_running = false;
		}

        /////////////////////////////////// CplIsfListDlg ////////////////////////////////////////

		private void ath_isf_list_action(string key) {
			// ISF uses its own "*ISF_LIST*" keys and the "ITEM_SUMME" and "ITEM_POSITION" table
			// settings; otherwise it handles the same keys as SHEET.
			if (m_defaults_is_running) return;

			string mode = "";
			Cpl_Net.Main.cfgGet(new object[] { "*ISF_LIST*", "MODE" }, ref mode);
			string[] targets = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*ISF_LIST*", "TARGET" }, ref targets);
			string tabgen = "";
			if ("SUMME" == mode) tabgen = "ITEM_SUMME";
			else if ("POSITION" == mode) tabgen = "ITEM_POSITION";
            Cpl_Net.Ename project = new Cpl_Net.Ename();
            bool project_ok = Cpl_Net.Main.cfgGet(new object[] { "*ISF_LIST*", "PROJECT" }, ref project);
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
			if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

            object[] order = new object[0];

            if (key == "summe") {
				Cpl_Net.Main.cfgSet(new object[] { "*ISF_LIST*", "MODE" }, "SUMME");
				ath_isf_list_defaults();
			}
			else if (key == "position") {
				Cpl_Net.Main.cfgSet(new object[] { "*ISF_LIST*", "MODE" }, "POSITION");
				ath_isf_list_defaults();
			}
			else if (key == "table") {
				if (table_chk.Checked) targets = cpl.lst_cons_uniq("TABLE", targets);
				else targets = CplArray.Remove(targets, "TABLE");
				Cpl_Net.Main.cfgSet(new object[] { "*ISF_LIST*", "TARGET" }, targets);
			}
			else if (key == "clb") {
				if (clb_chk.Checked) targets = cpl.lst_cons_uniq("CLB", targets);
				else targets = CplArray.Remove(targets, "CLB");
				Cpl_Net.Main.cfgSet(new object[] { "*ISF_LIST*", "TARGET" }, targets);
			}
			else if (key == "tabgen") TableTabgenDlg.menu(tabgen);
			else if (key == "project") {
				project_tv.action();
				project_tv.defaults();

				ath_isf_list_defaults();
			}
			else if (key == "order_lst") {
				string[] sel_objs = new string[0];
				int[] indexAry = new int[order_lst_lb.SelectedIndices.Count];
				order_lst_lb.SelectedIndices.CopyTo(indexAry, 0);
				foreach (int index in indexAry) sel_objs = CplArray.InsertAt<string>(sel_objs, 0, (string)order[index]);
				Cpl_Net.Main.cfgSet(new object[] { "*ISF_LIST*", "ACT_ORDER" }, (sel_objs.Length==0?null:sel_objs));
				ath_isf_list_defaults();
			}
			if (project_ok) Cpl_Net.DtaFilePointer.close(ref project_fptr);
		}

		/// <summary>
		/// Repaints the ISF dialog following the SHEET pattern: targets and mode from "*ISF_LIST*",
		/// count message, selection pruning and selection restore.
		/// </summary>
		private void ath_isf_list_defaults() {
			m_defaults_is_running = true;

			string mode = "";
			Cpl_Net.Main.cfgGet(new object[] { "*ISF_LIST*", "MODE" }, ref mode);
			string[] targets = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*ISF_LIST*", "TARGET" }, ref targets);

			int act = 0; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
			bool act_is_single = act == 0;

			Cpl_Net.Ename build = new Cpl_Net.Ename();
			bool build_ok = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build);
            Cpl_Net.DtaFilePointer build_fptr = new Cpl_Net.DtaFilePointer();
			if (build_ok && !act_is_single) build_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, build, null);

			Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(build);
			bool project_ok = project != null && project.e0 != 0 && project.e1 != 0;
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
			if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

			int cnt_item = 0;
			string[] order = new string[0];
            if (project_ok) {
                if (order.Length != 0) System.Array.Sort(order);
                cnt_item = order.Length;
            }
            // Project and lot are written so the action method and the tree read the same objects.
            Cpl_Net.Main.cfgSet(new object[] { "*ISF_LIST*", "PROJECT" }, project);
            Cpl_Net.Main.cfgSet(new object[] { "*SHEET_LIST*", "LOT" }, build);

            summe_radio.Checked = false;
			position_radio.Checked = false;

			if ("SUMME" == mode) summe_radio.Checked = true;
			else position_radio.Checked = true;

			table_chk.Checked = CplArray.Contains<string>(targets, "TABLE");
			clb_chk.Checked = CplArray.Contains<string>(targets, "CLB");

            // OK requires a target and a non-zero item count, and the message pairs the count with
            // the article text.
            btn_OK.Enabled = (targets.Length != 0) && (0 < cnt_item);

            if (cnt_item == 0) {
				error_msg.setImage(Properties.Resources.Attention);
				error_msg.Text = cnt_item.ToString() + " " + Cpl_Net.Main.msgGet("ATH_TABLE_094", "Artikel");
			}
			else {
				error_msg.setImage(Properties.Resources.Empty);
				error_msg.Text = cnt_item.ToString() + " " + Cpl_Net.Main.msgGet("ATH_TABLE_094", "Artikel");
			}

			string[] act_order = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*ISF_LIST*", "ACT_ORDER" }, ref act_order);
			foreach (string key in act_order)
				if (! CplArray.Contains<string>(order, key)) act_order = CplArray.Remove(act_order, key);
			if (act_order.Length == 0) {
				act_order = new string[order.Length];
				order.CopyTo(act_order,0);
			}
			int[] indexs = new int[0];
			foreach (string key in act_order) indexs = CplArray.Append(indexs, CplArray.IndexOf<string>(order, key));
			Cpl_Net.Main.cfgSet(new object[] { "*ISF_LIST*", "ACT_ORDER" }, act_order);

			order_lst_lb.Items.Clear();
			foreach (string key in order) {
				string temp = "";
				Cpl_Net.Main.cfgGet(new object[] { "*BGR_ORDER*", project, key, "LABEL" }, ref temp);
			}
            order_lst_lb.SelectedItems.Clear();
			m_action_is_running = true;
			foreach (int index in indexs)
				order_lst_lb.SetSelected(index, true);
			m_action_is_running = false;

			m_defaults_is_running = false;
		}

		/////////////////////////////////// CplItemListDlg ////////////////////////////////////////

		private void ath_item_list_action(string key) {
			// ITEM uses its own "*ITEM_LIST*" keys and the "ITEM_SUMME" and "ITEM_POSITION" table
			// settings, handling the same keys as SHEET.
			if (m_defaults_is_running) return;

			string mode = "";
			Cpl_Net.Main.cfgGet(new object[] { "*ITEM_LIST*", "MODE" }, ref mode);
			string[] targets = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*ITEM_LIST*", "TARGET" }, ref targets);
			string tabgen = "";
			if ("SUMME" == mode) tabgen = "ITEM_SUMME";
			else if ("POSITION" == mode) tabgen = "ITEM_POSITION";
			Cpl_Net.Ename project = new Cpl_Net.Ename();
			bool project_ok = Cpl_Net.Main.cfgGet(new object[] { "*ITEM_LIST*", "PROJECT" }, ref project);
			Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
			if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

			object[] order = new object[0];

            if (key == "summe") {
				Cpl_Net.Main.cfgSet(new object[] { "*ITEM_LIST*", "MODE" }, "SUMME");
				ath_item_list_defaults();
			}
			else if (key == "position") {
				Cpl_Net.Main.cfgSet(new object[] { "*ITEM_LIST*", "MODE" }, "POSITION");
				ath_item_list_defaults();
			}
			else if (key == "table") {
				if (table_chk.Checked) targets = cpl.lst_cons_uniq("TABLE", targets);
				else targets = CplArray.Remove(targets, "TABLE");
				Cpl_Net.Main.cfgSet(new object[] { "*ITEM_LIST*", "TARGET" }, targets);
			}
			else if (key == "clb") {
				if (clb_chk.Checked) targets = cpl.lst_cons_uniq("CLB", targets);
				else targets = CplArray.Remove(targets, "CLB");
				Cpl_Net.Main.cfgSet(new object[] { "*ITEM_LIST*", "TARGET" }, targets);
			}
			else if (key == "tabgen") TableTabgenDlg.menu(tabgen);
			else if (key == "project") {
				project_tv.action();
				project_tv.defaults();

				ath_item_list_defaults();
			}
			else if (key == "order_lst") {
				string[] sel_objs = new string[0];
				int[] indexAry = new int[order_lst_lb.SelectedIndices.Count];
				order_lst_lb.SelectedIndices.CopyTo(indexAry, 0);
				foreach (int index in indexAry) sel_objs = CplArray.InsertAt(sel_objs, 0, (string)order[index]);
				Cpl_Net.Main.cfgSet(new object[] { "*ITEM_LIST*", "ACT_ORDER" }, (sel_objs.Length==0?null:sel_objs));
				ath_item_list_defaults();
			}
			if (project_ok) Cpl_Net.DtaFilePointer.close(ref project_fptr);
		}

		/// <summary>
		/// Repaints the ITEM dialog. Targets, mode, count message, selection pruning and row text
		/// follow the SHEET pattern, except that a row is added only when its trimmed text is
		/// non-empty.
		/// </summary>
		private void ath_item_list_defaults() {
			m_defaults_is_running = true;

			string mode = "";
			Cpl_Net.Main.cfgGet(new object[] { "*ITEM_LIST*", "MODE" }, ref mode);
			string[] targets = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*ITEM_LIST*", "TARGET" }, ref targets);

			int act = 0; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
			bool act_is_single = act == 0;

			Cpl_Net.Ename build = new Cpl_Net.Ename();
			bool build_ok = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build);
            Cpl_Net.DtaFilePointer build_fptr = new Cpl_Net.DtaFilePointer();
            if (build_ok && !act_is_single) build_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, build, null);

			Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(build);
			bool project_ok = project != null && project.e0 != 0 && project.e1 != 0;
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
            if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

			int cnt_item = 0;
            string[] order = new string[0];
			if (project_ok) cnt_item = order.Length;

            // Project and lot are stored under "*ITEM_LIST*" for the action method.
            Cpl_Net.Main.cfgSet(new object[] { "*ITEM_LIST*", "PROJECT" }, project);
			Cpl_Net.Main.cfgSet(new object[] { "*ITEM_LIST*", "LOT" }, build);

			summe_radio.Checked = false;
			position_radio.Checked = false;

			if ("SUMME" == mode) summe_radio.Checked = true;
			else position_radio.Checked = true;

			table_chk.Checked = CplArray.Contains<string>(targets, "TABLE");
			clb_chk.Checked = CplArray.Contains<string>(targets, "CLB");

            btn_OK.Enabled = (targets.Length != 0) && (0 < cnt_item);

            if (cnt_item == 0) {
				error_msg.setImage(Properties.Resources.Attention);
				error_msg.Text = cnt_item.ToString() + " " + Cpl_Net.Main.msgGet("ATH_TABLE_094", "Artikel");
			}
			else {
				error_msg.setImage(Properties.Resources.Empty);
				error_msg.Text = cnt_item.ToString() + " " + Cpl_Net.Main.msgGet("ATH_TABLE_094", "Artikel");
			}

			string[] act_order = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*ITEM_LIST*", "ACT_ORDER" }, ref act_order);
			foreach (string key in act_order)
				if (! CplArray.Contains<string>(order, key)) act_order = CplArray.Remove(act_order, key);
			if (act_order.Length == 0) {
				act_order = new string[order.Length];
				order.CopyTo(act_order,0);
			}
			int[] indexs = new int[0];
			foreach (string key in act_order) indexs = CplArray.Append(indexs, CplArray.IndexOf<string>(order, key));
			Cpl_Net.Main.cfgSet(new object[] { "*ITEM_LIST*", "ACT_ORDER" }, act_order);

			order_lst_lb.Items.Clear();
			// Row text is ORDER, a tab and LABEL from "*ITEM_ORDER*", trimmed, with an ORDER
			// starting with "{A" dropped. An empty result adds no row.
			foreach (string key in order) {
                string temp = "";
                Cpl_Net.Main.cfgGet(new object[] { "*ITEM_ORDER*", project, key, "LABEL" }, ref temp);
                string temp2 = "";
                Cpl_Net.Main.cfgGet(new object[] { "*ITEM_ORDER*", project, key, "ORDER" }, ref temp2);
                temp2 = temp2.StartsWith("{A") ? "" : temp2;
                temp2 = (temp2 + "\t" + temp).Trim();
				if (0 < temp2.Length) order_lst_lb.Items.Add(temp2);
			}
            order_lst_lb.SelectedItems.Clear();
			m_action_is_running = true;
			foreach (int index in indexs)
				order_lst_lb.SetSelected(index, true);
			m_action_is_running = false;

			m_defaults_is_running = false;
		}

		/////////////////////////////////// CplPipeListDlg ////////////////////////////////////////

		private void ath_pipe_list_action(string key) {
			// PIPE uses "*PIPE_LIST*" keys and the "PIPE_SUMME" and "PIPE_POSITION" table
			// settings, and handles the same keys as SHEET.
			if (m_defaults_is_running) return;

			string mode = "";
			Cpl_Net.Main.cfgGet(new object[] { "*PIPE_LIST*", "MODE" }, ref mode);
			string[] targets = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*PIPE_LIST*", "TARGET" }, ref targets);
			string tabgen = "";
			if ("SUMME" == mode) tabgen = "PIPE_SUMME";
			else if ("POSITION" == mode) tabgen = "PIPE_POSITION";
            Cpl_Net.Ename project = new Cpl_Net.Ename();
            bool project_ok = Cpl_Net.Main.cfgGet(new object[] { "*PIPE_LIST*", "PROJECT" }, ref project);
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
			if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

			object[] order = new object[0];

            if (key == "summe") {
				Cpl_Net.Main.cfgSet(new object[] { "*PIPE_LIST*", "MODE" }, "SUMME");
				ath_pipe_list_defaults();
			}
			else if (key == "position") {
				Cpl_Net.Main.cfgSet(new object[] { "*PIPE_LIST*", "MODE" }, "POSITION");
				ath_pipe_list_defaults();
			}
			else if (key == "table") {
				if (table_chk.Checked) targets = cpl.lst_cons_uniq("TABLE", targets);
				else targets = CplArray.Remove(targets, "TABLE");
				Cpl_Net.Main.cfgSet(new object[] { "*PIPE_LIST*", "TARGET" }, targets);
			}
			else if (key == "clb") {
				if (clb_chk.Checked) targets = cpl.lst_cons_uniq("CLB", targets);
				else targets = CplArray.Remove(targets, "CLB");
				Cpl_Net.Main.cfgSet(new object[] { "*PIPE_LIST*", "TARGET" }, targets);
			}
			else if (key == "tabgen") TableTabgenDlg.menu(tabgen);
			else if (key == "project") {
				project_tv.action();
				project_tv.defaults();

				ath_pipe_list_defaults();
			}
			else if (key == "order_lst") {
				string[] sel_objs = new string[0];
				int[] indexAry = new int[order_lst_lb.SelectedIndices.Count];
				order_lst_lb.SelectedIndices.CopyTo(indexAry, 0);
				foreach (int index in indexAry) sel_objs = CplArray.InsertAt(sel_objs, 0, (string)order[index]);
				Cpl_Net.Main.cfgSet(new object[] { "*PIPE_LIST*", "ACT_ORDER" }, (sel_objs.Length == 0 ? null : sel_objs));
				ath_pipe_list_defaults();
			}
			if (project_ok) Cpl_Net.DtaFilePointer.close(ref project_fptr);
		}

		/// <summary>
		/// Repaints the PIPE dialog following the SHEET pattern, storing project and lot under
		/// "*PIPE_LIST*". Rows come from "*PIPE_ORDER*".
		/// </summary>
		private void ath_pipe_list_defaults() {
			m_defaults_is_running = true;

			string mode = "";
			Cpl_Net.Main.cfgGet(new object[] { "*PIPE_LIST*", "MODE" }, ref mode);
			string[] targets = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*PIPE_LIST*", "TARGET" }, ref targets);

			int act = 0; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
			bool act_is_single = act == 0;

			Cpl_Net.Ename build = new Cpl_Net.Ename();
			bool build_ok = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build);
            Cpl_Net.DtaFilePointer build_fptr = new Cpl_Net.DtaFilePointer();
			if (build_ok && !act_is_single) build_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, build, null);

			Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(build);
			bool project_ok = project != null && project.e0 != 0 && project.e1 != 0;
            Cpl_Net.DtaFilePointer project_fptr = new Cpl_Net.DtaFilePointer();
			if (project_ok) project_fptr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, project, null);

            int cnt_item = 0;
            string[] order = new string[0];
            if (project_ok) cnt_item = order.Length;

            Cpl_Net.Main.cfgSet(new object[] { "*PIPE_LIST*", "PROJECT" }, project);
            Cpl_Net.Main.cfgSet(new object[] { "*PIPE_LIST*", "LOT" }, build);

            summe_radio.Checked = false;
            position_radio.Checked = false;

            if ("SUMME" == mode) summe_radio.Checked = true;
			else position_radio.Checked = true;

			table_chk.Checked = CplArray.Contains<string>(targets, "TABLE");
			clb_chk.Checked = CplArray.Contains<string>(targets, "CLB");

            // OK requires a target and a non-zero item count, and the message pairs that count
            // with the article text.
            btn_OK.Enabled = (targets.Length != 0) && (0 < cnt_item);

            if (cnt_item == 0) {
				error_msg.setImage(Properties.Resources.Attention);
				error_msg.Text = cnt_item.ToString() + " " + Cpl_Net.Main.msgGet("ATH_TABLE_094", "Artikel");
			}
			else {
				error_msg.setImage(Properties.Resources.Empty);
				error_msg.Text = cnt_item.ToString() + " " + Cpl_Net.Main.msgGet("ATH_TABLE_094", "Artikel");
			}

			string[] act_order = new string[0];
			Cpl_Net.Main.cfgGet(new object[] { "*PIPE_LIST*", "ACT_ORDER" }, ref act_order);
			foreach (string key in act_order)
				if (! CplArray.Contains<string>(order, key)) act_order = CplArray.Remove(act_order, key);
			if (act_order.Length == 0) {
				act_order = new string[order.Length];
				order.CopyTo(act_order,0);
			}
			int[] indexs = new int[0];
			foreach (string key in act_order) indexs = CplArray.Append(indexs, CplArray.IndexOf<string>(order, key));
			Cpl_Net.Main.cfgSet(new object[] { "*PIPE_LIST*", "ACT_ORDER" }, act_order);

			order_lst_lb.Items.Clear();
			// Row text is the ORDER entry with "*" in front when ISLEN is true: ORDER "R20" with
			// ISLEN gives "*R20". A row is added only when the text is non-empty.
			foreach (string key in order) {
                string temp = "";
                Cpl_Net.Main.cfgGet(new object[] { "*PIPE_ORDER*", project, key, "LABEL" }, ref temp);
                string temp2 = "";
                Cpl_Net.Main.cfgGet(new object[] { "*PIPE_ORDER*", project, key, "ORDER" }, ref temp2);
                bool islen = false;
                Cpl_Net.Main.cfgGet(new object[] { "*PIPE_ORDER*", project, key, "ISLEN" }, ref islen);
                temp2 = (islen ? "*" : "") + temp2;
				if (0 < temp2.Length) order_lst_lb.Items.Add(temp2);
			}
            order_lst_lb.SelectedItems.Clear();
			m_action_is_running = true;
			foreach (int index in indexs)
				order_lst_lb.SetSelected(index, true);
			m_action_is_running = false;

			m_defaults_is_running = false;
		}

        /// <summary>
        /// Releases components when disposing and it is set, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the shared controls and wires every event handler to action(). panel4
        /// is configured here but not created, so it must already exist when this runs. The project
        /// tree is not created here; project_tv_init adds it later.
        /// </summary>
        private void InitializeComponent() {
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tagging_radio = new System.Windows.Forms.RadioButton();
            this.position_radio = new System.Windows.Forms.RadioButton();
            this.summe_radio = new System.Windows.Forms.RadioButton();
            this.tag_positions_radio = new System.Windows.Forms.RadioButton();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.is_sheet_chk = new System.Windows.Forms.CheckBox();
            this.include_bars_chk = new System.Windows.Forms.CheckBox();
            this.include_panels_chk = new System.Windows.Forms.CheckBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.baz_radio = new System.Windows.Forms.RadioButton();
            this.saw_radio = new System.Windows.Forms.RadioButton();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.group_include_chk = new System.Windows.Forms.CheckBox();
            this.group_only_chk = new System.Windows.Forms.CheckBox();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.order_lst_lb = new System.Windows.Forms.ListBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.error_msg = new QuavaNorSharp.Controls.CplErrorMsg();
            this.chk_is_rot = new System.Windows.Forms.CheckBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.tabgen_btn = new System.Windows.Forms.Button();
            this.clb_chk = new System.Windows.Forms.CheckBox();
            this.table_chk = new System.Windows.Forms.CheckBox();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.gb3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.gb4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb6.SuspendLayout();
            this.gb7.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.gb2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.Location = new System.Drawing.Point(480, 718);
            this.panel4.Margin = new System.Windows.Forms.Padding(5);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.flowLayoutPanel2);
            this.gb1.Location = new System.Drawing.Point(16, 15);
            this.gb1.Margin = new System.Windows.Forms.Padding(4);
            this.gb1.Name = "gb1";
            this.gb1.Padding = new System.Windows.Forms.Padding(4);
            this.gb1.Size = new System.Drawing.Size(771, 70);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Tabellentyp";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.tagging_radio);
            this.flowLayoutPanel2.Controls.Add(this.position_radio);
            this.flowLayoutPanel2.Controls.Add(this.summe_radio);
            this.flowLayoutPanel2.Controls.Add(this.tag_positions_radio);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(12, 23);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(751, 33);
            this.flowLayoutPanel2.TabIndex = 4;
            // 
            // tagging_radio
            // 
            this.tagging_radio.Location = new System.Drawing.Point(4, 4);
            this.tagging_radio.Margin = new System.Windows.Forms.Padding(4);
            this.tagging_radio.Name = "tagging_radio";
            this.tagging_radio.Size = new System.Drawing.Size(167, 21);
            this.tagging_radio.TabIndex = 0;
            this.tagging_radio.Text = "Tagging";
            this.tagging_radio.Click += new System.EventHandler(this.tagging_radio_Click);
            // 
            // position_radio
            // 
            this.position_radio.Location = new System.Drawing.Point(179, 4);
            this.position_radio.Margin = new System.Windows.Forms.Padding(4);
            this.position_radio.Name = "position_radio";
            this.position_radio.Size = new System.Drawing.Size(167, 21);
            this.position_radio.TabIndex = 1;
            this.position_radio.Text = "Positionen";
            this.position_radio.Click += new System.EventHandler(this.position_radio_Click);
            // 
            // summe_radio
            // 
            this.summe_radio.Location = new System.Drawing.Point(354, 4);
            this.summe_radio.Margin = new System.Windows.Forms.Padding(4);
            this.summe_radio.Name = "summe_radio";
            this.summe_radio.Size = new System.Drawing.Size(167, 21);
            this.summe_radio.TabIndex = 2;
            this.summe_radio.Text = "Summe";
            this.summe_radio.Click += new System.EventHandler(this.summe_radio_Click);
            // 
            // tag_positions_radio
            // 
            this.tag_positions_radio.Location = new System.Drawing.Point(529, 4);
            this.tag_positions_radio.Margin = new System.Windows.Forms.Padding(4);
            this.tag_positions_radio.Name = "tag_positions_radio";
            this.tag_positions_radio.Size = new System.Drawing.Size(173, 21);
            this.tag_positions_radio.TabIndex = 3;
            this.tag_positions_radio.Text = "Kennung-Position";
            this.tag_positions_radio.Click += new System.EventHandler(this.tag_positions_radio_Click);
            // 
            // gb3
            // 
            this.gb3.AutoSize = true;
            this.gb3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb3.Controls.Add(this.flowLayoutPanel4);
            this.gb3.Controls.Add(this.flowLayoutPanel1);
            this.gb3.Location = new System.Drawing.Point(16, 174);
            this.gb3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.gb3.Name = "gb3";
            this.gb3.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.gb3.Size = new System.Drawing.Size(381, 599);
            this.gb3.TabIndex = 2;
            this.gb3.TabStop = false;
            this.gb3.Text = "Bereich";
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel4.Controls.Add(this.panel5);
            this.flowLayoutPanel4.Controls.Add(this.panel6);
            this.flowLayoutPanel4.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(6, 23);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(367, 260);
            this.flowLayoutPanel4.TabIndex = 28;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label1);
            this.panel5.Location = new System.Drawing.Point(4, 4);
            this.panel5.Margin = new System.Windows.Forms.Padding(4);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(353, 30);
            this.panel5.TabIndex = 27;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Projekt";
            // 
            // panel6
            // 
            this.panel6.Location = new System.Drawing.Point(4, 42);
            this.panel6.Margin = new System.Windows.Forms.Padding(4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(353, 207);
            this.panel6.TabIndex = 28;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.gb4);
            this.flowLayoutPanel1.Controls.Add(this.gb5);
            this.flowLayoutPanel1.Controls.Add(this.gb6);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(4, 287);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(369, 293);
            this.flowLayoutPanel1.TabIndex = 4;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.flowLayoutPanel5);
            this.gb4.Location = new System.Drawing.Point(4, 4);
            this.gb4.Margin = new System.Windows.Forms.Padding(4);
            this.gb4.Name = "gb4";
            this.gb4.Padding = new System.Windows.Forms.Padding(4);
            this.gb4.Size = new System.Drawing.Size(361, 123);
            this.gb4.TabIndex = 0;
            this.gb4.TabStop = false;
            this.gb4.Text = "Einbeziehen";
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel5.Controls.Add(this.is_sheet_chk);
            this.flowLayoutPanel5.Controls.Add(this.include_bars_chk);
            this.flowLayoutPanel5.Controls.Add(this.include_panels_chk);
            this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel5.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(4, 19);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(353, 100);
            this.flowLayoutPanel5.TabIndex = 3;
            // 
            // is_sheet_chk
            // 
            this.is_sheet_chk.AutoSize = true;
            this.is_sheet_chk.Location = new System.Drawing.Point(25, 7);
            this.is_sheet_chk.Margin = new System.Windows.Forms.Padding(25, 7, 4, 4);
            this.is_sheet_chk.Name = "is_sheet_chk";
            this.is_sheet_chk.Size = new System.Drawing.Size(73, 21);
            this.is_sheet_chk.TabIndex = 0;
            this.is_sheet_chk.Text = "Bleche";
            this.is_sheet_chk.UseVisualStyleBackColor = true;
            this.is_sheet_chk.CheckedChanged += new System.EventHandler(this.is_sheet_chk_CheckedChanged);
            // 
            // include_bars_chk
            // 
            this.include_bars_chk.AutoSize = true;
            this.include_bars_chk.Location = new System.Drawing.Point(25, 36);
            this.include_bars_chk.Margin = new System.Windows.Forms.Padding(25, 4, 4, 4);
            this.include_bars_chk.Name = "include_bars_chk";
            this.include_bars_chk.Size = new System.Drawing.Size(67, 21);
            this.include_bars_chk.TabIndex = 1;
            this.include_bars_chk.Text = "Stäbe";
            this.include_bars_chk.UseVisualStyleBackColor = true;
            this.include_bars_chk.CheckedChanged += new System.EventHandler(this.include_bars_chk_CheckedChanged);
            // 
            // include_panels_chk
            // 
            this.include_panels_chk.AutoSize = true;
            this.include_panels_chk.Location = new System.Drawing.Point(25, 65);
            this.include_panels_chk.Margin = new System.Windows.Forms.Padding(25, 4, 4, 4);
            this.include_panels_chk.Name = "include_panels_chk";
            this.include_panels_chk.Size = new System.Drawing.Size(92, 21);
            this.include_panels_chk.TabIndex = 2;
            this.include_panels_chk.Text = "Füllungen";
            this.include_panels_chk.UseVisualStyleBackColor = true;
            this.include_panels_chk.CheckedChanged += new System.EventHandler(this.include_panels_chk_CheckedChanged);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.baz_radio);
            this.gb5.Controls.Add(this.saw_radio);
            this.gb5.Location = new System.Drawing.Point(4, 135);
            this.gb5.Margin = new System.Windows.Forms.Padding(4);
            this.gb5.Name = "gb5";
            this.gb5.Padding = new System.Windows.Forms.Padding(4);
            this.gb5.Size = new System.Drawing.Size(361, 64);
            this.gb5.TabIndex = 2;
            this.gb5.TabStop = false;
            this.gb5.Text = "Maschinenauflage";
            // 
            // baz_radio
            // 
            this.baz_radio.AutoSize = true;
            this.baz_radio.Location = new System.Drawing.Point(27, 25);
            this.baz_radio.Margin = new System.Windows.Forms.Padding(4);
            this.baz_radio.Name = "baz_radio";
            this.baz_radio.Size = new System.Drawing.Size(56, 21);
            this.baz_radio.TabIndex = 0;
            this.baz_radio.Text = "BAZ";
            this.baz_radio.Click += new System.EventHandler(this.baz_radio_Click);
            // 
            // saw_radio
            // 
            this.saw_radio.AutoSize = true;
            this.saw_radio.Location = new System.Drawing.Point(168, 25);
            this.saw_radio.Margin = new System.Windows.Forms.Padding(4);
            this.saw_radio.Name = "saw_radio";
            this.saw_radio.Size = new System.Drawing.Size(62, 21);
            this.saw_radio.TabIndex = 1;
            this.saw_radio.Text = "Säge";
            this.saw_radio.Click += new System.EventHandler(this.saw_radio_Click);
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.group_include_chk);
            this.gb6.Controls.Add(this.group_only_chk);
            this.gb6.Location = new System.Drawing.Point(4, 207);
            this.gb6.Margin = new System.Windows.Forms.Padding(4);
            this.gb6.Name = "gb6";
            this.gb6.Padding = new System.Windows.Forms.Padding(4);
            this.gb6.Size = new System.Drawing.Size(361, 82);
            this.gb6.TabIndex = 3;
            this.gb6.TabStop = false;
            this.gb6.Text = "Elemente";
            // 
            // group_include_chk
            // 
            this.group_include_chk.AutoSize = true;
            this.group_include_chk.Location = new System.Drawing.Point(27, 25);
            this.group_include_chk.Margin = new System.Windows.Forms.Padding(4);
            this.group_include_chk.Name = "group_include_chk";
            this.group_include_chk.Size = new System.Drawing.Size(246, 21);
            this.group_include_chk.TabIndex = 0;
            this.group_include_chk.Text = "Objekte in Elementen einbeziehen";
            this.group_include_chk.UseVisualStyleBackColor = true;
            this.group_include_chk.CheckedChanged += new System.EventHandler(this.group_include_chk_CheckedChanged);
            // 
            // group_only_chk
            // 
            this.group_only_chk.AutoSize = true;
            this.group_only_chk.Location = new System.Drawing.Point(27, 53);
            this.group_only_chk.Margin = new System.Windows.Forms.Padding(4);
            this.group_only_chk.Name = "group_only_chk";
            this.group_only_chk.Size = new System.Drawing.Size(261, 21);
            this.group_only_chk.TabIndex = 1;
            this.group_only_chk.Text = "Nur Objekte in Elementen auswerten";
            this.group_only_chk.UseVisualStyleBackColor = true;
            this.group_only_chk.CheckedChanged += new System.EventHandler(this.group_only_chk_CheckedChanged);
            // 
            // gb7
            // 
            this.gb7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb7.Controls.Add(this.flowLayoutPanel3);
            this.gb7.Controls.Add(this.chk_is_rot);
            this.gb7.Location = new System.Drawing.Point(405, 174);
            this.gb7.Margin = new System.Windows.Forms.Padding(4);
            this.gb7.Name = "gb7";
            this.gb7.Padding = new System.Windows.Forms.Padding(4);
            this.gb7.Size = new System.Drawing.Size(381, 535);
            this.gb7.TabIndex = 5;
            this.gb7.TabStop = false;
            this.gb7.Text = "Auswerten";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel3.Controls.Add(this.panel1);
            this.flowLayoutPanel3.Controls.Add(this.panel2);
            this.flowLayoutPanel3.Controls.Add(this.panel3);
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(8, 23);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(365, 314);
            this.flowLayoutPanel3.TabIndex = 27;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(353, 30);
            this.panel1.TabIndex = 24;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 17);
            this.label2.TabIndex = 22;
            this.label2.Text = "Artikel";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.order_lst_lb);
            this.panel2.Location = new System.Drawing.Point(4, 42);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(353, 207);
            this.panel2.TabIndex = 25;
            // 
            // order_lst_lb
            // 
            this.order_lst_lb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.order_lst_lb.ItemHeight = 16;
            this.order_lst_lb.Location = new System.Drawing.Point(6, 4);
            this.order_lst_lb.Margin = new System.Windows.Forms.Padding(4);
            this.order_lst_lb.Name = "order_lst_lb";
            this.order_lst_lb.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.order_lst_lb.Size = new System.Drawing.Size(339, 194);
            this.order_lst_lb.TabIndex = 0;
            this.order_lst_lb.SelectedIndexChanged += new System.EventHandler(this.order_lst_lb_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.error_msg);
            this.panel3.Location = new System.Drawing.Point(4, 257);
            this.panel3.Margin = new System.Windows.Forms.Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(353, 48);
            this.panel3.TabIndex = 26;
            // 
            // error_msg
            // 
            this.error_msg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.error_msg.Location = new System.Drawing.Point(2, 5);
            this.error_msg.Margin = new System.Windows.Forms.Padding(5);
            this.error_msg.Name = "error_msg";
            this.error_msg.Size = new System.Drawing.Size(343, 32);
            this.error_msg.TabIndex = 23;
            // 
            // chk_is_rot
            // 
            this.chk_is_rot.AutoSize = true;
            this.chk_is_rot.Location = new System.Drawing.Point(12, 487);
            this.chk_is_rot.Margin = new System.Windows.Forms.Padding(2);
            this.chk_is_rot.Name = "chk_is_rot";
            this.chk_is_rot.Size = new System.Drawing.Size(137, 21);
            this.chk_is_rot.TabIndex = 5;
            this.chk_is_rot.Text = "Konturen drehen";
            this.chk_is_rot.UseVisualStyleBackColor = true;
            this.chk_is_rot.CheckedChanged += new System.EventHandler(this.chk_is_rot_CheckedChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.tabgen_btn);
            this.gb2.Controls.Add(this.clb_chk);
            this.gb2.Controls.Add(this.table_chk);
            this.gb2.Location = new System.Drawing.Point(16, 92);
            this.gb2.Margin = new System.Windows.Forms.Padding(4);
            this.gb2.Name = "gb2";
            this.gb2.Padding = new System.Windows.Forms.Padding(4);
            this.gb2.Size = new System.Drawing.Size(771, 70);
            this.gb2.TabIndex = 38;
            this.gb2.TabStop = false;
            this.gb2.Text = "Ausgabe nach";
            // 
            // tabgen_btn
            // 
            this.tabgen_btn.Location = new System.Drawing.Point(411, 27);
            this.tabgen_btn.Margin = new System.Windows.Forms.Padding(4);
            this.tabgen_btn.Name = "tabgen_btn";
            this.tabgen_btn.Size = new System.Drawing.Size(133, 28);
            this.tabgen_btn.TabIndex = 6;
            this.tabgen_btn.Tag = "";
            this.tabgen_btn.Text = "Einstellungen...";
            this.tabgen_btn.UseVisualStyleBackColor = true;
            this.tabgen_btn.Click += new System.EventHandler(this.tabgen_btn_Click);
            // 
            // clb_chk
            // 
            this.clb_chk.AutoSize = true;
            this.clb_chk.Location = new System.Drawing.Point(191, 32);
            this.clb_chk.Margin = new System.Windows.Forms.Padding(4);
            this.clb_chk.Name = "clb_chk";
            this.clb_chk.Size = new System.Drawing.Size(132, 21);
            this.clb_chk.TabIndex = 1;
            this.clb_chk.Text = "Zwischenablage";
            this.clb_chk.UseVisualStyleBackColor = true;
            this.clb_chk.CheckedChanged += new System.EventHandler(this.clb_chk_CheckedChanged);
            // 
            // table_chk
            // 
            this.table_chk.AutoSize = true;
            this.table_chk.Location = new System.Drawing.Point(16, 32);
            this.table_chk.Margin = new System.Windows.Forms.Padding(4);
            this.table_chk.Name = "table_chk";
            this.table_chk.Size = new System.Drawing.Size(97, 21);
            this.table_chk.TabIndex = 0;
            this.table_chk.Text = "Zeichnung";
            this.table_chk.UseVisualStyleBackColor = true;
            this.table_chk.CheckedChanged += new System.EventHandler(this.table_chk_CheckedChanged);
            // 
            // ListingDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(796, 703);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb7);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ListingDlg";
            this.Text = "Liste Stab";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb7, 0);
            this.Controls.SetChildIndex(this.gb3, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.gb4.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Group holding the mode radios; the caption comes from resources in setRscMAP.
        /// </summary>
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.RadioButton tagging_radio;
        private System.Windows.Forms.RadioButton position_radio;
        private System.Windows.Forms.RadioButton summe_radio;
        private System.Windows.Forms.GroupBox gb3;
        /// <summary>
        /// Group of include checkboxes whose visibility and height DlgInit sets per kind.
        /// </summary>
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.CheckBox is_sheet_chk;
        /// <summary>
        /// Machining group, shown for BAR and BUILD; its two radios are always set opposite to each
        /// other from one stored value.
        /// </summary>
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.RadioButton baz_radio;
        private System.Windows.Forms.RadioButton saw_radio;
        /// <summary>
        /// Group options, shown for BAR, BGR and PANEL; enabled state follows elevation and map
        /// availability.
        /// </summary>
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.CheckBox group_include_chk;
        private System.Windows.Forms.CheckBox group_only_chk;
        private System.Windows.Forms.GroupBox gb7;
        /// <summary>
        /// Multi-select list whose row i stands for order[i] as rebuilt by the action methods. That
        /// is why every kind builds its keys with the same sort or filter in both places.
        /// </summary>
        private System.Windows.Forms.ListBox order_lst_lb;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton tag_positions_radio;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.CheckBox clb_chk;
        private System.Windows.Forms.CheckBox table_chk;
        private System.Windows.Forms.Button tabgen_btn;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        /// <summary>
        /// Status line under the list. Some kinds only toggle its visibility, while FSHEET, SHEET,
        /// ISF, ITEM and PIPE set its image and count text.
        /// </summary>
        private CplErrorMsg error_msg;
        /// <summary>
        /// Rotation option, visible only for PANEL and kept 6 pixels above gb7's bottom edge.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_is_rot;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Host panel for project_tv, which is added in code.
        /// </summary>
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        /// <summary>
        /// Shown for SHEET, ISF and PIPE; stored by ath_sheet_list_action as 1 or 0.
        /// </summary>
        private CheckBox include_bars_chk;
        private CheckBox include_panels_chk;
    }
}
