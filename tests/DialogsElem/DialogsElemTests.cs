using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Dialoge;
using QuavaNor.Tests.Dialogs;
using Xunit;
using AthJob = QuavaNor.Tests.RalvoNorStart.AthJob;

namespace QuavaNor.Tests.DialogsElem
{
    // The element dialogs' jobs, called through AthCommands' methods: the dialog runs modal under
    // Xvfb, a timer edits its controls and presses a button, and the test checks what the method
    // returns and what the dialog left in the element's configuration (*ELEM*, *LOGI_INPUT*).
    public class DialogsElemTests
    {
        static DialogsElemTests()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CPL_DATA_DIR")))
                Environment.SetEnvironmentVariable("CPL_DATA_DIR", Path.Combine(Path.GetTempPath(), "QuavaNor.Tests.DialogsElem." + Guid.NewGuid().ToString("N")));
        }

        private static T Find<T>(Form f, string name) where T : Control => BarAndSheetDialogsTests.Find<T>(f, name);

        private static T Cfg<T>(T fallback, params object[] path)
        {
            Main.cfgGet(path, ref fallback);
            return fallback;
        }

        /// <summary>
        /// Calls the LISP function; once its dialog of the type is open, runs the edit and presses
        /// the button. Closing validates no box (Mono validates them all; on Windows only the
        /// focused one): edits validate their own.
        /// </summary>
        private static object Call<T>(string function, string button, Action<Form> edit = null) where T : Form
        {
            using (BarAndSheetDialogsTests.PressWhenOpen<T>(button, f =>
            {
                edit?.Invoke(f);
                NoValidation(f);
            }))
                return AthJob.Call(function);
        }

        private static void NoValidation(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                c.CausesValidation = false;
                NoValidation(c);
            }
        }

        /// <summary>Types the text into the box and leaves it, as the user does.</summary>
        internal static void Enter(cplTextBox tb, string text)
        {
            tb.Text = text;
            tb.Modified = true;
            typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tb, new object[] { new CancelEventArgs() });
        }

        /// <summary>
        /// One element of the elevation as the element commands leave it before the dialog: its root
        /// field 0 (object FIX, depth 70) in a 1000 x 2000 outline, in the given mode.
        /// </summary>
        private static void Element(string mode)
        {
            Main.cfgSet("*ELEM*", null);
            Main.cfgSet(new object[] { "*ELEM*", "VIEW" }, 0);
            Main.cfgSet(new object[] { "*ELEM*", "MODE" }, mode);
            Main.cfgSet(new object[] { "*ELEM*", "STACK" }, new[] { "0" });
            Main.cfgSet(new object[] { "*ELEM*", "TREE", "0", "" }, "0");
            Main.cfgSet(new object[] { "*ELEM*", "FIELD", "0", "OBJ" }, "FIX");
            Main.cfgSet(new object[] { "*ELEM*", "FIELD", "0", "DEPTH" }, 70.0);
            Main.cfgSet(new object[] { "*ELEM*", "VL" }, new VertexArray().append(new Point3d(0, 0)).append(new Point3d(1000, 0)).append(new Point3d(1000, 2000)).append(new Point3d(0, 2000)));
        }

        // ath_elem_elevation_dial: only return codes 0 and 1 set *ELEM* MODE back to MAIN.
        private static object ElemElevationDial(string button, Action<Form> edit = null) =>
            Call<ElemDlg_Elevation>("ath_elem_elevation_dial", button, edit);

        [Fact]
        public void ElemElevation_dial_writes_the_entered_depth_to_the_field_and_its_object()
        {
            Element("PARAM");
            Assert.Equal(1, ElemElevationDial("btn_OK", f => Enter(Find<cplTextBox>(f, "tb_depth"), "80")));
            Assert.Equal(80.0, Cfg(0.0, "*ELEM*", "FIELD", "0", "DEPTH"));
            Assert.Equal(80.0, Cfg(0.0, "*ELEM*", "FIELD0", "FIX", "DEPTH"));
            Assert.Equal("MAIN", Cfg("", "*ELEM*", "MODE"));
        }

        /// <summary>
        /// The element in the given mode with a compound root field 0 (object COMP) whose child
        /// field 0\0 (object FIX, depth 70) names no NOT_EDIT keys.
        /// </summary>
        private static void CompoundElement(string mode)
        {
            Element(mode);
            Main.cfgSet("*ATH_ELEM*", null);
            Main.cfgSet(new object[] { "*ATH_ELEM*", "ELEVATION", "COMP", "", "COMPOUND" }, 1);
            Main.cfgSet(new object[] { "*ELEM*", "FIELD", "0", "OBJ" }, "COMP");
            Main.cfgSet(new object[] { "*ELEM*", "TREE", "0", "0", "" }, "0\\0");
            Main.cfgSet(new object[] { "*ELEM*", "FIELD", "0\\0", "OBJ" }, "FIX");
            Main.cfgSet(new object[] { "*ELEM*", "FIELD", "0\\0", "DEPTH" }, 70.0);
        }

        // In a compound field the value goes to its child field and the child's object; a child
        // object that names no NOT_EDIT keys forbids none.
        [Fact]
        public void ElemElevation_dial_writes_the_entered_depth_to_the_child_of_a_compound_field()
        {
            CompoundElement("PARAM");
            Assert.Equal(1, ElemElevationDial("btn_OK", f => Enter(Find<cplTextBox>(f, "tb_depth"), "80")));
            Assert.Equal(80.0, Cfg(0.0, "*ELEM*", "FIELD", "0\\0", "DEPTH"));
            Assert.Equal(80.0, Cfg(0.0, "*ELEM*", "FIELD0", "FIX", "DEPTH"));
            Main.cfgSet("*ATH_ELEM*", null);
        }

        // So the element field set of ElemDlg (the front dialog's infill default sets IS_FRAME
        // through it).
        [Fact]
        public void Elem_field_set_writes_the_child_of_a_compound_field()
        {
            CompoundElement("MAIN");
            Assert.Equal(0, ElemDlg.cpl_elem_field_set(new[] { "0" }, new[] { "IS_FRAME" }, 0));
            Assert.Equal(0, Cfg(-1, "*ELEM*", "FIELD", "0\\0", "IS_FRAME"));
            Assert.Equal(0, Cfg(-1, "*ELEM*", "FIELD0", "FIX", "IS_FRAME"));
            Main.cfgSet("*ATH_ELEM*", null);
        }

        // Choosing another object for the field fills the field from that object's definition
        // (*ATH_ELEM*, the values after its TYPE).
        [Fact]
        public void ElemElevation_dial_field_choice_fills_the_field_from_the_objects_definition()
        {
            Element("MAIN");
            Main.cfgSet(new object[] { "*ELEM*", "FLD_LST" }, new[] { "FIX", "DOOR" });
            Main.cfgSet("*ATH_ELEM*", null);
            Main.cfgSet(new object[] { "*ATH_ELEM*", "ELEVATION", "FIX", "", "LABEL" }, "Fix");
            Main.cfgSet(new object[] { "*ATH_ELEM*", "ELEVATION", "DOOR", "", "LABEL" }, "Door");
            Main.cfgSet(new object[] { "*ATH_ELEM*", "ELEVATION", "DOOR", "FIELD", "0", "TYPE" }, "GLASS");
            Main.cfgSet(new object[] { "*ATH_ELEM*", "ELEVATION", "DOOR", "FIELD", "0", "DEPTH" }, 90.0);
            Assert.Equal(1, ElemElevationDial("btn_OK", f => Find<ComboBox>(f, "cb_field").SelectedIndex = 2));
            DataItem field = ElemDlg_Elevation.ath_elem_field_data("0");
            string obj = "", type = "";
            double depth = 0;
            Assert.True(field.get("OBJ", ref obj) && field.get("TYPE", ref type) && field.get("DEPTH", ref depth));
            Assert.Equal("DOOR GLASS 90", obj + " " + type + " " + depth);
        }

        // On the parameter page a click that leaves no row of the field list selected changes
        // nothing.
        [Fact]
        public void ElemElevation_dial_param_list_without_a_selection_keeps_the_field()
        {
            Element("PARAM");
            Exception thrown = null;
            Assert.Equal(1, ElemElevationDial("btn_OK", f =>
            {
                ListBox lb = Find<ListBox>(f, "lb_obj_tab_param");
                try { lb.SelectedIndex = 0; lb.SelectedIndex = -1; }
                catch (Exception e) { thrown = e; }
            }));
            Assert.Null(thrown);
            Assert.Equal(new[] { "0" }, Cfg(new string[0], "*ELEM*", "STACK"));
        }

        // So on the axis page: a click that leaves no axis of the list selected.
        [Fact]
        public void ElemElevation_dial_axis_list_without_a_selection_does_not_fail()
        {
            Element("AXIS");
            foreach (string axis in new[] { "1", "2" })
                Main.cfgSet(new object[] { "*ELEM*", "FIELD", "0", "AXIS", axis, "VT" }, 10.0);
            Main.cfgSet(new object[] { "*ELEM*", "AXIS", "ACT" }, "1");
            Exception thrown = null;
            Assert.Equal(1, ElemElevationDial("btn_OK", f =>
            {
                ListBox lb = Find<ListBox>(f, "lb_ax_lst");
                try { lb.SelectedIndex = 1; lb.SelectedIndex = -1; }
                catch (Exception e) { thrown = e; }
            }));
            Assert.Null(thrown);
        }

        [Fact]
        public void ElemElevation_dial_object_selection_returns_3_and_keeps_the_mode()
        {
            Element("ADMIN");
            Assert.Equal(3, ElemElevationDial("btn_object"));
            Assert.Equal("ADMIN", Cfg("", "*ELEM*", "MODE"));
        }

        // The field's cut (ElemCutDlg from the main page) writes each corner at once; its Cancel
        // puts back the element as it was before the cut dialog opened.
        [Fact]
        public void ElemCut_dialog_Cancel_puts_the_corner_cuts_back()
        {
            Element("MAIN");
            Main.cfgSet(new object[] { "*ELEM*", "FIELD", "0", "CUT", "TL" }, "G");
            string shownTl = null;
            using (BarAndSheetDialogsTests.PressWhenOpen<ElemCutDlg>("btn_Cancel", f =>
            {
                shownTl = Find<RadioButton>(f, "radio_tl_g").Checked ? "G" : "?";
                Find<RadioButton>(f, "radio_tl_h").PerformClick();
                shownTl += Cfg("", "*ELEM*", "FIELD", "0", "CUT", "TL");
            }))
                Assert.Equal(1, ElemElevationDial("btn_OK", f => Find<Button>(f, "btn_fld_cut").PerformClick()));
            Assert.Equal("GH", shownTl);
            Assert.Equal("G", Cfg("", "*ELEM*", "FIELD", "0", "CUT", "TL"));
        }

        // Its OK with all four corners alike stores that corner code as the field's whole cut.
        [Fact]
        public void ElemCut_dialog_OK_with_equal_corners_sets_the_whole_cut()
        {
            Element("MAIN");
            foreach (string corner in new[] { "CUT", "TL", "TR", "BL", "BR" })
                Main.cfgSet(new object[] { "*ELEM*", "FIELD", "0", "CUT", corner }, "G");
            using (BarAndSheetDialogsTests.PressWhenOpen<ElemCutDlg>("btn_OK", f =>
            {
                foreach (string corner in new[] { "tl", "tr", "bl", "br" })
                    Find<RadioButton>(f, "radio_" + corner + "_h").PerformClick();
            }))
                Assert.Equal(1, ElemElevationDial("btn_OK", f => Find<Button>(f, "btn_fld_cut").PerformClick()));
            Assert.Equal("H", Cfg("", "*ELEM*", "FIELD", "0", "CUT", "CUT"));
        }

        // elem+: `dlg.ShowDialog(); return dlg.m_ret;` on a placed element (ORIG, whose data
        // names the fields' objects). A frame side picked on the frame page is the field's active
        // side at once, shown with its bar (it has no glazing).
        [Fact]
        public void ElemPlus_dial_makes_the_picked_frame_side_active()
        {
            Element("MAIN");
            Ename orig = new Ename(0x6439000201);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);
            fp.set(new object[] { "ATT", "FIELD", "0", "OBJ" }, "FIX");
            fp.set(new object[] { "PROFILE", "FRAME", "0", "3", "BAR", "OBJ" }, new Ename(0x6439000202));
            DtaFilePointer.close(ref fp);
            Main.cfgSet(new object[] { "*ELEM*", "ORIG" }, orig);
            bool bar = false;
            Assert.Equal(1, Call<ElemPlusDlg_Elevation>("elem+", "btn_OK", f =>
            {
                Find<RadioButton>(f, "radio_3").PerformClick();
                bar = Find<CheckBox>(f, "isBarChk").Checked;
            }));
            Assert.Equal("3", Cfg("", "*ELEM*", "FRAME", "0", "ACT_OKTANT"));
            Assert.True(bar);
        }

        // ath_logi_elem_input_elevation_dial: `dlg.ShowDialog(); return dlg.m_ret;` Stepping past
        // the last edge of the outline starts again at the first.
        [Fact]
        public void LogiElemInput_dial_steps_from_the_last_edge_to_the_first()
        {
            Main.cfgSet("*LOGI_INPUT*", null);
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "MAIN");
            Main.cfgSet(new object[] { "*LOGI_INPUT*", "MODE" }, "OUTL");
            VertexArray outl = new VertexArray().append(new Point3d(0, 0)).append(new Point3d(1000, 0)).append(new Point3d(1000, 2000)).append(new Point3d(0, 2000));
            Main.cfgSet(new object[] { "*LOGI_INPUT*", "VL" }, outl);
            Main.cfgSet(new object[] { "*LOGI_INPUT*", "IDX" }, 3);
            Assert.Equal(1, Call<LogiElemInputDlg_Elevation>("ath_logi_elem_input_elevation_dial", "btn_OK", f => Find<Button>(f, "btn_next").PerformClick()));
            Assert.Equal(0, Cfg(-1, "*LOGI_INPUT*", "IDX"));
        }
    }
}
