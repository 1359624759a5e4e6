/*
 * Lets the user pick a main profile and a glazing profile for bar assembly, sets how each one is
 * oriented, stores those choices in the "*BAR_ATTACH*" configuration entries and draws a preview
 * of both. Every control event becomes a key for ath_bar_attach_action, which writes one
 * configuration value and then calls ath_bar_attach_defaults. That method rereads all entries,
 * repairs missing ones, refills and sets the controls, and redraws through ath_bar_attach_image.
 * The two methods share the m_defaults_is_running flag, so control changes made during a refresh
 * are not taken as user actions. ath_bar_glazing_mtx collects glazing positions recursively from
 * the BT entries of the main profile.
 */
using System;
using System.Windows.Forms;

using Cpl_Net;
using QuavaNorSharp.Controls;
using NetBase.GdxFolder;
using QuavaNorSharp.Basics;
using static QuavaNorSharp.VMs.GdxFolder.AthGdxBasics;

namespace QuavaNorSharp.Dialoge
{
    public partial class BarAttachDlg : CplForm
    {
        public BarAttachDlg()
        { 
            InitializeComponent();

            m_isInitialized = true;
        }
        /// <summary>
        /// Order of setup: title, help topic, the m_bez id, resource texts, and last a full refresh
        /// of the controls from the stored choices.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_BAR_194", "Stabbaugruppen zuweisen");

            // A non-empty help topic is cut to its last backslash-separated part, so "A\B\TOPIC"
            // becomes "TOPIC". A null or empty topic gets the fixed default instead.
            if (m_helpTopic != null && m_helpTopic.Length > 0) // important if C# dialog not exists
            {
                // first dialog item : the dialog itself
                string[] tokens = m_helpTopic.Split('\\');
                // String.Split always returns at least one element, so this test always passes
                // here. A topic without a backslash is kept whole.
                if (tokens.Length > 0)
                {
                    m_helpTopic = tokens[tokens.Length - 1];
                }
            }
            else
            {
                m_helpTopic = "~_C3D_ATTACH"; // default dialog has no help-topic
            }
            // dialog id for defaults
            m_bez = "bar_attach";
            setRscMAP();
            // default
            ath_bar_attach_defaults();
        }

        /// <summary>
        /// Pairs each control name with a resource key and a fallback text, then upd applies the
        /// whole list to the form's Controls in one call. Keys such as ATH_BAR_197 and ATH_BAR_199
        /// are reused for the matching texts in the main and glazing groups, so changing one
        /// resource entry changes both places.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_BAR_195", "Baugruppen"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_BAR_196", "Hauptprofil"));
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_BAR_197", "Ausrichtung"));
            RSC_MAP.Add(new CtrlResourceItem(radio_main_from_axis.Name, "ATH_BAR_198", "von Hauptachse"));
            RSC_MAP.Add(new CtrlResourceItem(radio_main_vertikal.Name, "ATH_BAR_199", "Vertikal"));
            RSC_MAP.Add(new CtrlResourceItem(radio_main_horizontal.Name, "ATH_BAR_200", "Horizontal"));
            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_BAR_201", "Verglasung"));
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_BAR_197", "Ausrichtung"));
            RSC_MAP.Add(new CtrlResourceItem(radio_glazing_from_axis.Name, "ATH_BAR_198", "von Hauptachse"));
            RSC_MAP.Add(new CtrlResourceItem(radio_glazing_from_gl.Name, "ATH_BAR_202", "von Verglasungsachse"));
            RSC_MAP.Add(new CtrlResourceItem(radio_glazing_vertikal.Name, "ATH_BAR_199", "Vertikal"));


            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_CS_BAR_180", "Flächenwinkel"));
            RSC_MAP.Add(new CtrlResourceItem("radio_plannag_from_axis", "ATH_BAR_198", "von Hauptachse"));
            RSC_MAP.Add(new CtrlResourceItem(radio_planang_not.Name, "ATH_BAR_203", "kein"));



            upd("RSC", Controls);
        }

        /// <summary>
        /// This handler and those below only forward a fixed key. All logic, including the guard
        /// against events raised during a refresh, is in ath_bar_attach_action.
        /// </summary>
        private void cb_main_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_bar_attach_action("main");
        }

        private void radio_main_from_axis_CheckedChanged(object sender, EventArgs e)
        {
            ath_bar_attach_action("main_from_axis");
        }

        private void radio_main_vertikal_CheckedChanged(object sender, EventArgs e)
        {
            ath_bar_attach_action("main_vertikal");
        }

        private void radio_main_horizontal_CheckedChanged(object sender, EventArgs e)
        {
            ath_bar_attach_action("main_horizontal");
        }

        private void cb_glazing_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_bar_attach_action("glazing");
        }

        private void radio_glazing_from_axis_CheckedChanged(object sender, EventArgs e)
        {
            ath_bar_attach_action("glazing_from_axis");
        }

        private void radio_glazing_from_gl_CheckedChanged(object sender, EventArgs e)
        {
            ath_bar_attach_action("glazing_from_gl");
        }

        private void radio_glazing_vertikal_CheckedChanged(object sender, EventArgs e)
        {
            ath_bar_attach_action("glazing_vertikal");
        }

        private void radio_planang_from_axis_CheckedChanged(object sender, EventArgs e)
        {
            ath_bar_attach_action("planang_from_axis");
        }

        private void radio_planang_not_CheckedChanged(object sender, EventArgs e)
        {
            ath_bar_attach_action("planang_not");
        }

        /// <summary>
        /// Maps one control key to one configuration write, then refreshes the whole dialog. It
        /// returns at once while ath_bar_attach_defaults is running, because that method sets
        /// SelectedIndex and Checked, which raise these same events and would start another refresh
        /// inside the first. A key not listed below does nothing.
        /// </summary>
        private void ath_bar_attach_action(string key)
        {
            if (m_defaults_is_running)
            {
                return;
            }
            // profile array
            Ename[] profiles = new Ename[] { };
            // The profile lists and the current objects are read fresh on every event. Each branch
            // uses only the values it needs; for example, the glazing object matters only for the
            // "glazing" key.
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "PROFILES", "MAIN" }, ref profiles);
            // ename object
            Ename ename_obj = null;
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "MAIN", "OBJ" }, ref ename_obj);

            // profile array
            Ename[] glazing_profiles = new Ename[] { };
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "PROFILES", "GLAZING" }, ref glazing_profiles);
            // glazing_ename object
            Ename ename_obj_glazing = null;
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "GLAZING", "OBJ" }, ref ename_obj_glazing);
            // *****************************************************

            // combos ****************
            if (key == "main")
            {
                // selectedIndex
                int index = cb_main.SelectedIndex;
                Ename pro_main = new Ename();
                // The index is taken straight from the combo into the configured profile array.
                // This works only while both have the same order and length. The refill adds an
                // item for every profile, also one whose label is empty, so the two stay aligned.
                pro_main = profiles[index]; // selested profile
                // Choosing the profile that is already stored writes nothing and skips the
                // refresh.
                if (!pro_main.Equals(ename_obj))
                {
                    Main.cfgSet(new object[] { "*BAR_ATTACH*", "MAIN", "OBJ" }, pro_main);
                    ath_bar_attach_defaults();
                }
            }
            // radio main ******
            else if (key == "main_from_axis")
            {
                // These strings are the same codes that ath_bar_attach_defaults and
                // ath_bar_attach_image compare against: AXIS, VER and HOR for the main profile.
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "MAIN", "ORIENT" }, "AXIS");
                ath_bar_attach_defaults();
            }
            else if (key == "main_vertikal")
            {
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "MAIN", "ORIENT" }, "VER");
                ath_bar_attach_defaults();
            }
            else if (key == "main_horizontal")
            {
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "MAIN", "ORIENT" }, "HOR");
                ath_bar_attach_defaults();
            }
            // combo Glazing
            else if (key == "glazing")
            {
                int index = cb_glazing.SelectedIndex;
                Ename pro_gl = new Ename();
                // Uses the same index alignment with the refilled cb_glazing as the main combo
                // does with its profile list.
                pro_gl = glazing_profiles[index]; // selected profile
                if (!pro_gl.Equals(ename_obj_glazing))
                {
                    Main.cfgSet(new object[] { "*BAR_ATTACH*", "GLAZING", "OBJ" }, pro_gl);
                    ath_bar_attach_defaults();
                }
            }
            // radio glazing
            else if (key == "glazing_from_axis")
            {
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "GLAZING", "ORIENT" }, "AXIS");
                ath_bar_attach_defaults();
            }
            else if (key == "glazing_from_gl")
            {
                // The glazing codes are AXIS, GLAZING and VER. GLAZING is also the value
                // ath_bar_attach_defaults uses when nothing is stored.
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "GLAZING", "ORIENT" }, "GLAZING");
                ath_bar_attach_defaults();
            }
            else if (key == "glazing_vertikal")
            {
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "GLAZING", "ORIENT" }, "VER");
                ath_bar_attach_defaults();
            }
            // radio flächenwinkel
            else if (key == "planang_from_axis")
            {
                // From-axis stores null and none stores 0. The refresh reads this entry into an
                // int that starts at -1 and tests only for 0, so any other result checks the
                // from-axis button.
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "GLAZING", "PLANANG" }, null);
                ath_bar_attach_defaults();
            }
            else if (key == "planang_not")
            {
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "GLAZING", "PLANANG" }, 0);
                ath_bar_attach_defaults();
            }
        }

        /// <summary>
        /// Brings the stored configuration and the controls into line. It picks valid profiles,
        /// fills in default orientations, writes them back, refills both combos, sets the enabled
        /// and checked states, then redraws. The flag set here makes ath_bar_attach_action ignore
        /// the events these control changes raise.
        /// </summary>
        private void ath_bar_attach_defaults()
        {
            m_defaults_is_running = true;
            // profile array
            Ename[] profiles = new Ename[] { };
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "PROFILES", "MAIN" }, ref profiles);
            // ename object
            Ename ename_obj_main = null;
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "MAIN", "OBJ" }, ref ename_obj_main);
            // match of ename object
            bool match_main_ok = false;
            int index = -1;
            // The loop does not stop at a match, so with duplicates the last equal entry gives the
            // index. For example, a stored object equal to entries 1 and 3 gives index 3.
            for (int i = 0; i < profiles.Length; i++)
            {
                Ename gp = profiles[i];
                if (gp.Equals(ename_obj_main))
                {
                    match_main_ok = true;
                    index = i;
                }
            }
            // A stored object that is missing or not in the list is replaced by the first profile,
            // at index 0. With an empty list nothing is replaced: the stored object stays as read,
            // index stays -1, and no combo item gets selected later.
            if (profiles.Length > 0 && !match_main_ok)
            {
                ename_obj_main = profiles[0]; // take the first profile if no match found
                index = 0;
            }

            // profile array
            Ename[] glazing_profiles = new Ename[] { };
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "PROFILES", "GLAZING" }, ref glazing_profiles);
            // ename object
            Ename ename_obj_glazing = null;
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "GLAZING", "OBJ" }, ref ename_obj_glazing);
            // match of ename object
            match_main_ok = false;
            int index_gl = -1;
            for (int i = 0; i < glazing_profiles.Length; i++)
            {
                Ename gp = glazing_profiles[i];
                if (gp.Equals(ename_obj_glazing))
                {
                    match_main_ok = true;
                    index_gl = i;
                }
            }
            if (glazing_profiles.Length > 0 && !match_main_ok)
            {
                ename_obj_glazing = glazing_profiles[0]; // take the first profile if no match found
                index_gl = 0;
            }


            // cfg main **************
            string main_orientation = "";
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "MAIN", "ORIENT" }, ref main_orientation);
            // An empty stored orientation becomes AXIS for the main profile. The glazing
            // orientation below defaults to GLAZING instead.
            if (main_orientation.Length == 0)
            {
                main_orientation = "AXIS"; // default
            }
            // ***********************
            // cfg glazing ***********
            string glazing_orientation = "";
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "GLAZING", "ORIENT" }, ref glazing_orientation);
            if (glazing_orientation.Length == 0)
            {
                glazing_orientation = "GLAZING"; // default
            }
            // Starts at -1. Because that is not 0, it maps to the from-axis button further down.
            int planang_orientation = -1;
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "GLAZING", "PLANANG" }, ref planang_orientation);
            // ***********************


            if (ename_obj_glazing != null)
            {
                // The repaired objects and orientations are written back, so a fallback chosen
                // above becomes the stored choice, and later events compare against it.
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "GLAZING", "OBJ" }, ename_obj_glazing);
            }
            if (ename_obj_main != null)
            {
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "MAIN", "OBJ" }, ename_obj_main);
            }
            if (main_orientation.Length > 0)
            {
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "MAIN", "ORIENT" }, main_orientation);
            }
            if (main_orientation.Length > 0)
            {
                Main.cfgSet(new object[] { "*BAR_ATTACH*", "GLAZING", "ORIENT" }, glazing_orientation);
            }
            // default combos
            // main
            cb_main.Items.Clear();
            // A label comes first from the object label, and if that is empty from the NAME entry.
            // Both pass through bezGet. An entry with no label in either place gets an empty combo item.
            foreach (Ename p in profiles)
            {
                // Each profile is opened as a LOBJECT only to read its NAME fallback. The pointer
                // is closed at the end of every pass.
                DtaFilePointer db = DtaFilePointer.open(DtaType.LOBJECT, DtaFilePointer.kReadWrite, p);
                string pro_lobj_labl = Main.lobjLabel(p, "-1");
                pro_lobj_labl = Main.bezGet(pro_lobj_labl);
                if (pro_lobj_labl.Length == 0)
                {
                    db.get("NAME", ref pro_lobj_labl);
                    pro_lobj_labl = Main.bezGet(pro_lobj_labl);
                }
                if (pro_lobj_labl.Length > 0)
                {
                    cb_main.Items.Add(pro_lobj_labl);
                }
                else
                {
                    cb_main.Items.Add("");
                }
                DtaFilePointer.close(ref db);
            }
            // With index -1 the combo has no selection, since Items.Clear above removed the old
            // one.
            if (ename_obj_main != null && index != -1)
            {
                cb_main.SelectedIndex = index;
            }
            // glazing
            cb_glazing.Items.Clear();
            foreach (Ename p in glazing_profiles)
            {
                DtaFilePointer db = DtaFilePointer.open(DtaType.LOBJECT, DtaFilePointer.kReadWrite, p);
                string pro_lobj_labl = Main.lobjLabel(p, "-1");
                pro_lobj_labl = Main.bezGet(pro_lobj_labl);
                if (pro_lobj_labl.Length == 0)
                {
                    db.get("NAME", ref pro_lobj_labl);
                    pro_lobj_labl = Main.bezGet(pro_lobj_labl);
                }
                if (pro_lobj_labl.Length > 0)
                {
                    cb_glazing.Items.Add(pro_lobj_labl);
                }
                else
                {
                    cb_glazing.Items.Add("");
                }
                DtaFilePointer.close(ref db);
            }
            if (ename_obj_glazing != null && index_gl != -1)
            {
                cb_glazing.SelectedIndex = index_gl;
            }
            // enable
            cb_glazing.Enabled = ename_obj_glazing != null;

            if (ename_obj_main != null)
            {
                cb_main.Enabled = true;
                radio_main_from_axis.Enabled = true;
                radio_main_vertikal.Enabled = true;
                radio_main_horizontal.Enabled = true;
            }
            else
            {
                cb_main.Enabled = false;
                radio_main_from_axis.Enabled = false;
                radio_main_vertikal.Enabled = false;
                radio_main_horizontal.Enabled = false;
            }
            // radio buttons main
            if (main_orientation == "AXIS")
            {
                radio_main_from_axis.Checked = true;
                radio_main_vertikal.Checked = false;
                radio_main_horizontal.Checked = false;
            }
            else if (main_orientation == "VER")
            {
                radio_main_from_axis.Checked = false;
                radio_main_vertikal.Checked = true;
                radio_main_horizontal.Checked = false;
            }
            else if (main_orientation == "HOR")
            {
                radio_main_from_axis.Checked = false;
                radio_main_vertikal.Checked = false;
                radio_main_horizontal.Checked = true;
            }


            // The plane-angle buttons are enabled here together with the glazing controls. The
            // block further down may disable them again, so it must stay after this one.
            if (ename_obj_glazing != null)
            {
                cb_glazing.Enabled = true;
                radio_glazing_from_axis.Enabled = true;
                radio_glazing_vertikal.Enabled = true;
                radio_glazing_from_gl.Enabled = true;
                radio_planang_from_axis.Enabled = true;
                radio_planang_not.Enabled = true;
            }
            else
            {
                cb_glazing.Enabled = false;
                radio_glazing_from_axis.Enabled = false;
                radio_glazing_vertikal.Enabled = false;
                radio_glazing_from_gl.Enabled = false;
                radio_planang_from_axis.Enabled = false;
                radio_planang_not.Enabled = false;
            }
            // radio buttons glazing
            if (glazing_orientation == "AXIS")
            {
                radio_glazing_from_axis.Checked = true;
                radio_glazing_from_gl.Checked = false;
                radio_glazing_vertikal.Checked = false;
            }
            else if (glazing_orientation == "GLAZING")
            {
                radio_glazing_from_axis.Checked = false;
                radio_glazing_from_gl.Checked = true;
                radio_glazing_vertikal.Checked = false;
            }
            else if (glazing_orientation == "VER")
            {
                radio_glazing_from_axis.Checked = false;
                radio_glazing_from_gl.Checked = false;
                radio_glazing_vertikal.Checked = true;
            }


            // flächenwinkel
            if (ename_obj_glazing != null)
            {
                // barPlanangp decides, from the opened glazing object, whether a plane angle
                // applies. If it does, the stored value picks the button. If not, none is checked
                // and both buttons are locked.
                DtaFilePointer db_obj_pro = null;
                db_obj_pro = DtaFilePointer.open(DtaType.LOBJECT, DtaFilePointer.kReadWrite, ename_obj_glazing);
                if (Main.barPlanangp(db_obj_pro))
                {
                    // Both buttons are cleared first, so exactly one of them ends up checked
                    // whatever the earlier state was.
                    radio_planang_not.Checked = false;
                    radio_planang_from_axis.Checked = false;
                    if (planang_orientation == 0)
                    {
                        radio_planang_not.Checked = true;
                    }
                    else
                    {
                        radio_planang_from_axis.Checked = true;
                    }
                    radio_planang_not.Enabled = true;
                    radio_planang_from_axis.Enabled = true;
                }
                else
                {
                    radio_planang_not.Checked = true;
                    radio_planang_from_axis.Checked = false;
                    radio_planang_not.Enabled = false;
                    radio_planang_from_axis.Enabled = false;
                }
                DtaFilePointer.close(ref db_obj_pro);
            }


            // The preview is redrawn only when at least one profile is set. Otherwise the previous
            // drawing stays, because only ath_bar_attach_image clears it.
            if (ename_obj_main != null || ename_obj_glazing != null)
            {
                ath_bar_attach_image();
            }

            m_defaults_is_running = false;
        }


        /// <summary>
        /// Collects placement matrices from the BT entries of ename_obj, each one composed with
        /// mtx0. An entry counts when its GEN TYPE is AXIS and its CONS is absent or GLAZING. An
        /// entry with an XREF is followed recursively, with mtx0 times its own MTX as the new base.
        /// For example, an entry with MTX T1 that references an object whose AXIS entry has MTX T2
        /// yields mtx0·T1·T2. A null object gives an empty array.
        /// </summary>
        public Matrix3d[] ath_bar_glazing_mtx(Ename ename_obj, Matrix3d mtx0)
        {
            Matrix3d[] matrices = new Matrix3d[] { };
            if (ename_obj != null)
            {
                DtaFilePointer db_obj = new DtaFilePointer();
                db_obj = DtaFilePointer.open(DtaType.LOBJECT, DtaFilePointer.kReadWrite, ename_obj);
                DataKey dk = new DataKey();
                dk.set("BT");
                object[] bt_obj_arr = Main.lobjDir(db_obj, dk);
                // for evry entry
                for (int i = 0; i < bt_obj_arr.Length; i++)
                {
                    dk.set(new object[] { "BT", bt_obj_arr[i], "GEN" }); // attributes of bitem
                    DataItem bcGen_mtx = db_obj.get(dk);
                    if (bcGen_mtx == null)
                    {
                        // When the GEN item is missing, an empty one is used instead. TYPE then
                        // stays empty, so the entry is not taken as a position, but its XREF is
                        // still followed below.
                        bcGen_mtx = new DataItem(); // offensichtlich gibt es keinen
                    }
                    string fts_type = "";
                    bcGen_mtx.get("TYPE", ref fts_type);

                    bool f = false;
                    string gener_fac = "";
                    bcGen_mtx.get("CONS", ref gener_fac);
                    if (bcGen_mtx.get("CONS", ref gener_fac) == false || gener_fac == "GLAZING")
                    {
                        f = true;
                    }

                    if (bcGen_mtx != null && fts_type == "AXIS" && f == true)
                    {
                        Matrix3d bt_mtx = new Matrix3d();
                        dk.set(new object[] { "BT", bt_obj_arr[i], "MTX" });
                        db_obj.get(dk, ref bt_mtx);
                        matrices = CplArray.Append(matrices, mtx0.multiply(bt_mtx));  // add new matrix to array
                    }
                    // xreference --------------------------------------------------
                    Ename xref_ename = new Ename();
                    dk.set(new object[] { "BT", bt_obj_arr[i], "XREF" });
                    // The XREF test does not depend on the TYPE test, so one entry can add its own
                    // matrix and also all matrices of the object it references.
                    if (db_obj.get(dk, ref xref_ename) == true)
                    {
                        Matrix3d bt_mtx = new Matrix3d();
                        dk.set(new object[] { "BT", bt_obj_arr[i], "MTX" });
                        db_obj.get(dk, ref bt_mtx);
                        matrices = CplArray.Append(matrices, ath_bar_glazing_mtx(xref_ename, mtx0.multiply(bt_mtx))); // append xref matrices
                    }
                }
                DtaFilePointer.close(ref db_obj);
            }
            return matrices;
        }

        /// <summary>
        /// Clears the preview and draws the main profile with the matrix for its orientation. It
        /// then draws one copy of the glazing profile at each position found in the main profile.
        /// Everything is read from the configuration, so it must run after the entries are written.
        /// </summary>
        public void ath_bar_attach_image()
        {
            pb_img.gdx().clear();

            Ename ename_obj = null;
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "MAIN", "OBJ" }, ref ename_obj);
            Ename ename_obj_gl = null;
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "GLAZING", "OBJ" }, ref ename_obj_gl);
            string main_orientation = "";
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "MAIN", "ORIENT" }, ref main_orientation);
            string glazing_orientation = "";
            Main.cfgGet(new object[] { "*BAR_ATTACH*", "GLAZING", "ORIENT" }, ref glazing_orientation);
            // other variables
            // transformation matrix main profile
            Matrix3d main_profile_mtx = new Matrix3d();
            // The preview turns are: AXIS rotates by -20° about Z, VER not at all, HOR by -90°.
            // Any other value keeps the matrix as constructed.
            if (main_orientation == "AXIS")
            {
                main_profile_mtx.setToRotation(Main.gRad(-20), new Vector3d(0, 0, 1), Point3d.kOrigin);
            }
            else if (main_orientation == "VER")
            {
                main_profile_mtx.setToIdentity();
            }
            else if (main_orientation == "HOR")
            {
                main_profile_mtx.setToRotation(Main.gRad(-90), new Vector3d(0, 0, 1), Point3d.kOrigin);
            }

            // --------------------
            // --- main_image
            // --------------------
            
            if (ename_obj != null)
            {
                DtaFilePointer db = DtaFilePointer.open(DtaType.LOBJECT, DtaFilePointer.kReadWrite, ename_obj);
                // barParm0 supplies the bar's default parameters, which are opened as a PARAMETER
                // item. Only their MTX is replaced before drawing, so the placement comes from the
                // chosen orientation.
                DataItem parm = Main.barParm0(db); // Standardwerte
                DtaFilePointer dp_obj = DtaFilePointer.open(DtaType.PARAMETER, DtaFilePointer.kReadWrite, parm);
                dp_obj.lobjSet("MTX", main_profile_mtx);
                image_bar(pb_img.gdx(), db, dp_obj);
                DtaFilePointer.close(ref db);
                DtaFilePointer.close(ref dp_obj);
            }
            // --------------------
            // --- glazing_image
            // --------------------
            
            Matrix3d[] glazing_array = new Matrix3d[] { };
            if (ename_obj_gl != null)
            {
                // Positions are taken from the main object ename_obj, not from ename_obj_gl; the
                // glazing object only supplies the bar drawn at each position. With no main object
                // the recursion returns nothing, and no glazing is drawn.
                glazing_array = ath_bar_glazing_mtx(ename_obj, new Matrix3d().setToIdentity());
            }
            // This matrix is reused across passes. An orientation other than the three codes
            // leaves it as it was after the previous pass.
            Matrix3d array_to_glazing_profile_transformation_mtx = new Matrix3d();
            // for each glazing
            foreach (Matrix3d m in glazing_array)
            {
                // GLAZING keeps the full placement (main orientation times entry matrix), so the
                // glazing also takes the entry's own rotation.
                if (glazing_orientation == "GLAZING")
                {
                    array_to_glazing_profile_transformation_mtx = main_profile_mtx.multiply(m);
                }
                else if (glazing_orientation == "AXIS")
                {
                    // AXIS keeps only the position after the main orientation is applied. It then
                    // gives the glazing a fixed -20° turn, the same angle the main preview uses
                    // for AXIS.
                    Vector3d trans = main_profile_mtx.multiply(m).translation();
                    Matrix3d m2 = new Matrix3d().setToSRM(new Point3d(1, 1, 1), 0, trans);
                    Matrix3d m3 = new Matrix3d();
                    m3 = m3.setToRotation(Main.gRad(-20), Vector3d.kZAxis, Point3d.kOrigin);
                    array_to_glazing_profile_transformation_mtx = m2.multiply(m3);
                }
                else if (glazing_orientation == "VER")
                {
                    // VER keeps only the position and drops the rotation. For example, with main
                    // VER (identity) and an entry that moves by (50,0,0) and turns by 90°, the
                    // glazing is drawn at (50,0,0) without a turn.
                    Vector3d trans = main_profile_mtx.multiply(m).translation();
                    array_to_glazing_profile_transformation_mtx = new Matrix3d().setToSRM(new Point3d(1, 1, 1), 0, trans);
                }

                // The glazing object and its parameters are opened and closed again for each
                // position.
                DtaFilePointer db_gl = DtaFilePointer.open(DtaType.LOBJECT, DtaFilePointer.kReadWrite, ename_obj_gl);
                DataItem parmObj_gl = Main.barParm0(db_gl);
                DtaFilePointer parm_gl = DtaFilePointer.open(DtaType.PARAMETER, DtaFilePointer.kReadWrite, parmObj_gl);
                parm_gl.lobjSet("MTX", array_to_glazing_profile_transformation_mtx);
                image_bar(pb_img.gdx(), db_gl, parm_gl);
                DtaFilePointer.close(ref db_gl);
                DtaFilePointer.close(ref parm_gl);
            }

            // The extra line is added only when something was drawn, so an empty preview stays
            // empty. mask1 becomes 256 | 8 = 264, and the line runs 1000 units from the origin at
            // 70°.
            if (pb_img.gdx().getDisplayList().Count > 0)
            {
                UInt32 mask1 = 256;
                mask1 |= 8;
                Vertex vert = new Vertex(Point3d.kOrigin, Main.polar(Point3d.kOrigin, Main.gRad(70), 1000));
                VertexArray vertices = new VertexArray(vert);
                Cpl_Net.Color c1 = new Cpl_Net.Color();
                c1.setColorIndex(7); // weiß
                pb_img.gdx().imageVl(null, mask1, vertices, c1);
            }
            // zoomExtents runs last, so the view covers every item added above, this line
            // included.
            pb_img.zoomExtents();
        }

        /// <summary>
        /// Adds the display list built for a BAR from the object and its parameters, then marks the
        /// origin with a cyan point. A null object draws nothing.
        /// </summary>
        public static void image_bar(Gdx gdx, DtaFilePointer lobj, DtaFilePointer parm)
        {
            if (lobj != null)
            {
                gdx.AddDisplayList(Main.gdx_image_by_type("BAR", lobj, parm));
                gdx.imagePt(null, flag_make(Gdx.color.kCyan), Point3d.kOrigin, null);
            }
        }
    }
}
