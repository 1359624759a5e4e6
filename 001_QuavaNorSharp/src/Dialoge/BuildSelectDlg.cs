/*
 * Shows a tree of build projects and objects so the user can pick one; the selection is read back
 * from the "*BUILD*" configuration entries "ACT" and "OBJ" rather than from the form itself.
 * DlgInit sets the dialog up for one of two modes, based on _mode, and then reloads the tree. Each
 * tree selection, add or import runs through ath_build_select_action, which refreshes the labels
 * and the OK button through the matching defaults method. The static entry points show the dialog
 * modally and return the "OBJ" value only when m_ret ends as the OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class BuildSelectDlg : Basics.CplForm
    {
        /// <summary>
        /// Form setup comes first, so the base class sees m_isInitialized set only after every
        /// control exists.
        /// </summary>
        public BuildSelectDlg()
        {
            InitializeComponent();

            m_isInitialized = true;
        }

        /// <summary>
        /// "production" switches the dialog to production mode. Any other value, including "" and
        /// the null that SelectNode passes, gives the normal build-selection mode.
        /// </summary>
        public string _mode = "";

        /// <summary>
        /// Mode-specific setup has to run before setRscMAP and the tree reload, because both read
        /// _mode and the visibility set here.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_BUILD_032", "Projekte");

            if(_mode == "production")
            {
                m_helpTopic = "~_BUILD_SELECT_PROD";
                m_bez = "BUILD_SELECT_PROD";

                add_btn.Visible = false;
                import_btn.Visible = false;

                // With no CancelButton, Escape is not turned into a cancel by the form.
                // BuildSelectDlg_KeyDown handles Escape in this mode instead.
                CancelButton = null;
            }
            else
            {
                m_helpTopic = "~_BUILD_SELECT";
                m_bez = "BUILD_SELECT";

                objects_lbl.Visible = false;
            }

            // The cancel button's resource entry is registered here, before its text is measured
            // below.
            setRscMAP();

            if(_mode == "production")
            {
                using(Graphics dc = this.CreateGraphics())
                {
                    SizeF sz = dc.MeasureString(btn_Cancel.Text, btn_Cancel.Font);

                    // If the text needs more room than the button has, the button, panel and
                    // layout are widened. For example, text measuring 95 px on a 75 px button
                    // gives 20, plus 10 of padding makes 30. The panel grows by 30 and moves left
                    // by 15, so it stays centred, and the cancel button grows by 30.
                    int widthDiff = (int)sz.Width - btn_Cancel.Width;

                    if(widthDiff > 0)
                    {
                        widthDiff += 10;
                        panel4.Anchor = AnchorStyles.None;
                        btn_OK.Anchor = AnchorStyles.Left;
                        btn_Help.Anchor = AnchorStyles.Right;
                        panel4.Width += widthDiff;
                        panel4.Location = new Point(panel4.Location.X - widthDiff / 2, panel4.Location.Y);
                        btn_Cancel.Width += widthDiff;
                    }
                }
            }

            // Build STUFF

            project_tv._groupsVisible = true;
            // The tree is filled before the defaults run, because project_tv.defaults() is called
            // from them.
            project_tv.reload();

            // Init only
            if(_mode == "production")
            {
                ath_build_select_prod_defaults();
            }
            else
            {
                ath_build_select_defaults();
            }
        }

        /// <summary>
        /// Each entry pairs a control name with a message key and a fallback text. The finished map
        /// is then applied to the form's controls through upd.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(add_btn.Name, "ATH_BUILD_002\\...", "Hinzufügen..."));
            RSC_MAP.Add(new CtrlResourceItem(import_btn.Name, "ATH_BUILD_005\\...", "Import..."));

            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            if(_mode == "production")
            {
                RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_BUILD_077", "Objektwahl"));
            }
            else
            {
                RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            }

            upd("RSC", Controls);
        }

        private void project_tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ath_build_select_action("project");
        }

        private void add_btn_Click(object sender, EventArgs e)
        {
            ath_build_select_action("add");
        }

        private void import_btn_Click(object sender, EventArgs e)
        {
            ath_build_select_action("import");
        }

        /// <summary>
        /// Shared handler for tree selection, add and import. The m_defaults_is_running guard makes
        /// any event raised while a defaults method is running return at once.
        /// </summary>
        private void ath_build_select_action(string key)
        {
            if(m_defaults_is_running)
            {
                return;
            }

            int act = 0;
            Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);

            if(key == "project")
            {
                // After the tree's own action, the defaults for the current mode refresh the
                // labels and the OK button.
                project_tv.action();
                if(_mode == "production")
                {
                    ath_build_select_prod_defaults();
                }
                else
                {
                    ath_build_select_defaults();
                }
                return;
            }
            else if(key == "add")
            {
                // The tree is reloaded and the defaults rerun only when the object dialog reports
                // success. The same holds for import below.
                if(BuildObjNewDlg.ath_build_obj_new())
                {
                    project_tv.reload();
                    ath_build_select_defaults();
                }
            }
            else if(key == "import")
            {
                if(BuildAdminDlg.ath_dwg_build_import())
                {
                    project_tv.reload();
                    ath_build_select_defaults();
                }
            }
        }

        /// <summary>
        /// Reads the current selection from the configuration, writes it back, and updates refs_lbl
        /// and btn_OK from it. "ACT" equal to 0 means a project level is selected rather than an
        /// object.
        /// </summary>
        private void ath_build_select_defaults()
        {
            m_defaults_is_running = true;

            int act = 0;
            Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            bool actIsPROJECT = (act == 0);

            Ename obj = new Ename();
            bool objValid = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);

            var pk = new DtaFilePointer();
            if(objValid)
            {
                pk = DtaFilePointer.open(DtaType.ENTITY, DtaFilePointer.kReadWrite, obj);
            }

            if(actIsPROJECT)
            {
                // For a project selection "OBJ" is stored as null, so nothing can be confirmed and
                // OK is disabled below.
                obj = null;
            }
            else
            {
                if(objValid)
                {
                    DtaFilePointer.close(ref pk);
                    pk = DtaFilePointer.open(DtaType.ENTITY, DtaFilePointer.kReadWrite, obj);
                }

                string type = "";
                pk.lobjGet(new object[] { "", "TYPE" }, ref type);
            }

            Main.cfgSet(new object[] { "*BUILD*", "ACT" }, act);
            Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, obj);

            project_tv.defaults();

            if(actIsPROJECT)
            {
                refs_lbl.Text = "";
                btn_OK.Enabled = false;
            }
            else
            {
                Ename[] refs = { };

                // References are looked up only when both parts of the Ename are nonzero.
                // Otherwise refs stays empty, and the label shows 0.
                if((obj.e0 != 0) && (obj.e1 != 0))
                {
                    Main.buildObjRefs(obj, ref refs);
                }

                Ename[] reftot = { };
                if(refs.Length > 0)
                {
                    reftot = Main.buildRefsTotal(refs);
                }

                // The total is added to the label only when it differs from the direct count. With
                // 3 direct and 5 total references the label reads "3 <objects> <Total>: 5"; with 3
                // and 3 it reads "3 <objects>".
                if(refs.Length == reftot.Length)
                {
                    refs_lbl.Text = refs.Length.ToString() + " " + Main.msgGet("ATH_BUILD_037", "Objekt(e)");
                }
                else
                {
                    refs_lbl.Text = refs.Length.ToString() + " " + Main.msgGet("ATH_BUILD_037", "Objekt(e)") + " " + Main.msgGet("ATH_BUILD_038", "Total") + ": " + reftot.Length.ToString();
                }

                btn_OK.Enabled = true;
            }

            if(objValid)
            {
                DtaFilePointer.close(ref pk);
            }

            m_defaults_is_running = false;
        }

        static public Ename ath_build_select_menu()
        {
            BuildSelectDlg dlg = new BuildSelectDlg();
            dlg.m_helpTopic = "~_build";
            // 99 is not the OK result. If nothing changes m_ret while the dialog is shown, the
            // method returns null.
            dlg.m_ret = 99; // unknown (Task)
            dlg.ShowDialog();
            Ename ret = new Ename();
            if(dlg.m_ret == (int)DialogResult.OK)
            {
                if(!Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref ret))
                {
                    ret = null;
                }
            }
            else
            {
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Runs the normal defaults first, then narrows OK and objects_lbl to the type named in
        /// "*BUILD*" "FILTER". "FILTER" is read twice: once as a type string and once as an Ename.
        /// </summary>
        private void ath_build_select_prod_defaults()
        {
            m_defaults_is_running = true;
            ath_build_select_defaults();

            Ename obj = new Ename();
            bool objValid = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);

            var pk = new DtaFilePointer();
            if(objValid)
            {
                pk = DtaFilePointer.open(DtaType.ENTITY, DtaFilePointer.kReadWrite, obj);
            }

            string type = "";
            Main.cfgGet(new object[] { "*BUILD*", "FILTER" }, ref type);

            // auch panel oder bar !!!

            Ename filter = new Ename();
            Main.cfgGet(new object[] { "*BUILD*", "FILTER" }, ref filter);

            Ename[] refs = { };

            if(!Ename.isNullOrEmpty(obj))
            {
                Main.buildObjRefs(obj, ref refs);
            }

            Ename[] reftot = { };
            if(refs.Length > 0)
            {
                reftot = Main.buildRefsTotal(refs);
            }

            Ename[] refsFiltered = { };

            if(type == "PANEL")
            {
                // Each match is prepended, so refsFiltered ends up in reverse order of reftot.
                // Only its Length is used.
                foreach(Ename item in reftot)
                {
                    if(Main.panelType(item) || Main.plateType(item))
                    {
                        // INSERT
                        refsFiltered = refsFiltered.InsertAt<Ename>(0, item);
                    }
                }
            }
            else if(type == "BAR")
            {
                foreach(Ename item in reftot)
                {
                    if(Main.barType(item) || Main.normBarType(item))
                    {
                        // INSERT
                        refsFiltered = refsFiltered.InsertAt<Ename>(0, item);
                    }
                }
            }

            // A nonempty filter Ename locks the choice. Cancel is disabled, and OK is enabled only
            // when the selected object, or the project it belongs to, equals the filter.
            if(!Ename.isNullOrEmpty(filter))
            {
                objects_lbl.Text = "";
                btn_Cancel.Enabled = false;

                if((!Ename.isNullOrEmpty(obj)) && (obj.Equals(filter) || Main.buildObjProject(obj).Equals(filter)))
                {
                    btn_OK.Enabled = true;
                }
                else
                {
                    btn_OK.Enabled = false;
                }
            }
            else if(refs.Length == 0)
            {
                objects_lbl.Text = "";
                btn_OK.Enabled = false;
            }
            else
            {
                if(type == "BAR")
                {
                    objects_lbl.Text = refsFiltered.Length + " ";
                    // Exactly one bar gets its own message key, and any other count gets the
                    // plural key. For example, 1 gives "1 <Stab>" and 0 or 4 give "<n> <Stäbe>".
                    // OK stays disabled at 0.
                    if(refsFiltered.Length == 1)
                    {
                        objects_lbl.Text += Main.msgGet("ATH_BUILD_078", "Stab");
                    }
                    else
                    {
                        objects_lbl.Text += Main.msgGet("ATH_BUILD_043", "Stäbe");
                    }

                    btn_OK.Enabled = (refsFiltered.Length > 0);
                }
                else if(type == "PANEL")
                {
                    objects_lbl.Text = refsFiltered.Length + " " + Main.msgGet("ATH_BUILD_079", "Füllung(en)");
                    btn_OK.Enabled = (refsFiltered.Length > 0);
                }
                else
                {
                    // Any other filter type needs no count. OK is enabled as long as at least one
                    // direct reference exists.
                    objects_lbl.Text = "";
                    btn_OK.Enabled = true;
                }
            }

            if(objValid)
            {
                DtaFilePointer.close(ref pk);
            }

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Maps the chosen node to its project and returns null when no project results.
        /// </summary>
        static public Ename SelectProject(bool useProductionMode)
        {
            Ename project = Main.buildObjProject(SelectNode(useProductionMode));
            if(!Ename.isNullOrEmpty(project))
            {
                return project;
            }
            return null;
        }

        static public Ename SelectNode(bool useProductionMode)
        {
            BuildSelectDlg dlg = new BuildSelectDlg();
            // Any value other than "production" selects the normal mode, so null works the same as
            // "".
            dlg._mode = useProductionMode ? "production" : null;
            
            dlg.ShowDialog();

            // Only the OK result counts. Any other result returns null, even if "OBJ" is set.
            if(dlg.m_ret != (int)DialogResult.OK)
            {
                return null;
            }

            Ename ret = new Ename();
            Main.cfgGet(new string[] { "*BUILD*", "OBJ" }, ref ret);

            if(!Ename.isNullOrEmpty(ret))
            {
                return ret;
            }

            return null;
        }

        private void BuildSelectDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Calculate the entire region.
            Point p = new Point(MousePosition.X, MousePosition.Y);

            // The height is the caption button height plus four default margins, measured from the
            // form's top-left corner.
            int captionHeight = (SystemInformation.CaptionButtonSize.Height + (4 * this.DefaultMargin.All));
            Rectangle r = new Rectangle(Location.X, Location.Y, Width, captionHeight);
            r.Contains(p);
        }

        private void btn_Cancel_Click_1(object sender, EventArgs e)
        {
            // In normal mode the click leaves m_ret as it is.
            if(_mode != "production")
            {
                return;
            }

            // 2 equals DialogResult.Cancel, so SelectNode and ath_build_select_menu return null
            // after this.
            m_ret = 2;
        }

        private void BuildSelectDlg_KeyDown(object sender, KeyEventArgs e)
        {
            if(_mode != "production")
            {
                return;
            }

            if(e.KeyCode == Keys.Escape)
            {
                // 0 is neither OK nor Cancel. Any caller that compares m_ret with the OK result
                // still treats it as not confirmed.
                m_ret = 0; // ABBRUCH
                Close();
                return;
            }
        }
    }
}
