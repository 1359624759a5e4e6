using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;
using SolriNia.Dialoge;
using Xunit;
using AthJob = QuavaNor.Tests.RalvoNorStart.AthJob;

namespace QuavaNor.Tests.Dialogs
{
    // Each job of AthCommands that opens one of these dialogs, called through its method: the
    // dialog runs modal under Xvfb, a timer edits its controls and presses a button, and the test
    // checks what the method returns or leaves in the configuration.
    public class LeaderAndPartDialogsTests
    {
        static LeaderAndPartDialogsTests()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CPL_DATA_DIR")))
                Environment.SetEnvironmentVariable("CPL_DATA_DIR", Path.Combine(Path.GetTempPath(), "QuavaNor.Tests.LeaderAndPartDialogs." + Guid.NewGuid().ToString("N")));
        }

        private static T Find<T>(Form f, string name) where T : Control => BarAndSheetDialogsTests.Find<T>(f, name);

        /// <summary>
        /// Once a form of the type is open, runs the edit and presses the button. An exception in
        /// the edit closes the form and is thrown again when the returned object is disposed.
        /// Closing validates only the focused control, as on Windows (Mono validates them all).
        /// </summary>
        internal static IDisposable PressWhenOpen<T>(string button, Action<Form> edit = null) where T : Form
        {
            Exception error = null;
            IDisposable timer = BarAndSheetDialogsTests.PressWhenOpen<T>(button, f =>
            {
                try { edit?.Invoke(f); }
                catch (Exception ex) { error = ex; f.DialogResult = DialogResult.Cancel; }
                ValidateOnlyFocused(f, f.ActiveControl);
            });
            return new Finally(() => { timer.Dispose(); if (error != null) throw new Exception("in the dialog", error); });
        }

        internal static void ValidateOnlyFocused(Control parent, Control focused)
        {
            foreach (Control c in parent.Controls)
            {
                c.CausesValidation = c == focused;
                ValidateOnlyFocused(c, focused);
            }
        }

        private sealed class Finally : IDisposable
        {
            private readonly Action _action;
            public Finally(Action action) { _action = action; }
            public void Dispose() => _action();
        }

        internal static T Cfg<T>(T fallback, params object[] path)
        {
            Main.cfgGet(path, ref fallback);
            return fallback;
        }

        // The menus' values: T (RTT) for OK, nil (RTNIL) else.
        private static readonly Autodesk.AutoCAD.DatabaseServices.TypedValue RTT = new Autodesk.AutoCAD.DatabaseServices.TypedValue(5021), RTNIL = new Autodesk.AutoCAD.DatabaseServices.TypedValue(5019);

        // ath_logi_elem_label_bar_menu: menu() copies the element's stored order into the
        // attribute, shows the dialog and writes the attribute's order to the element only on OK;
        // the function gives T for OK. An element without a bar label style gets the style of the
        // bar leaders' settings, horizontal and top centre.
        [Fact]
        public void LogiElemLabelBar_menu_writes_the_order_to_the_element_only_on_OK()
        {
            Ename e = new Ename(0x6439000001);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.LOGI_ELEM_LST, DtaFilePointer.kReadWrite, e);
            fp.set(new object[] { "DIMENSION", "LABEL", "BAR", "LDR", "DIR" }, "V");
            DtaFilePointer.close(ref fp);
            AttributeMgr a = new AttributeMgr("LOGI_ELEM");
            a.att_set("ORIG", e);
            a.att_set("LABEL_BAR\\ORDER", new[] { "P1", "P2" });
            Func<string, object> menu = button =>
            {
                using (PressWhenOpen<LogiElemLabelBarDlg>(button))
                    return AthJob.Call("ath_logi_elem_label_bar_menu");
            };
            string[] order = null;

            Assert.Equal(RTNIL, menu("btn_Cancel"));
            fp = DtaFilePointer.open(DtaType.LOGI_ELEM_LST, DtaFilePointer.kRead, e);
            Assert.False(fp.get(new object[] { "DIMENSION", "LABEL", "BAR", "ORDER" }, ref order));

            Assert.Equal(RTT, menu("btn_OK"));
            fp = DtaFilePointer.open(DtaType.LOGI_ELEM_LST, DtaFilePointer.kRead, e);
            Assert.True(fp.get(new object[] { "DIMENSION", "LABEL", "BAR", "ORDER" }, ref order));
            Assert.Equal(new[] { "P1", "P2" }, order);

            Ename first = new Ename(0x6439000002);
            a.att_set("ORIG", first);
            Assert.Equal(RTNIL, menu("btn_Cancel"));
            fp = DtaFilePointer.open(DtaType.LOGI_ELEM_LST, DtaFilePointer.kRead, first);
            string align = null;
            Assert.True(fp.get(new object[] { "DIMENSION", "LABEL", "BAR", "LDR", "ALIGN" }, ref align));
            Assert.Equal("TC", align);
        }

        // ath_ldr_scales_dial: a scale picked in the drawing's list joins the leader scales,
        // which stay sorted and show under the drawing's names for their factors.
        [Fact]
        public void LdrScales_dial_adds_the_picked_scale_to_the_leader_scales()
        {
            Main.cfgSet(new object[] { "*LDR_SCALES*" }, null);
            Main.cfgSet(new object[] { "*LDR_SCALES*", "LDR" }, new[] { 0.01 });
            string[] shown = null;
            using (PressWhenOpen<LdrScalesDlg>("btn_OK", f =>
            {
                Find<ListBox>(f, "lb_scales").SelectedIndex = 6;
                Find<Button>(f, "btn_add").PerformClick();
                shown = Find<ListBox>(f, "lb_ldr").Items.Cast<string>().ToArray();
            }))
                Assert.Equal(1, AthJob.Call("ath_ldr_scales_dial"));
            Assert.Equal(new[] { 0.01, 0.02 }, Cfg(new double[0], "*LDR_SCALES*", "LDR"));
            Assert.Equal(0.02, Cfg(0.0, "*LDR_SCALES*", "ACT_LDR"));
            Assert.Equal(new[] { " \t1:100", " \t1:50" }, shown);
        }

        // ath_ldr_anno_set_dial: without scalable leaders the picked scale becomes the single
        // fixed DIMSCALE; a factor of no named scale shows as the ratio it stands for.
        [Fact]
        public void LdrAnnoSet_dial_sets_the_fixed_scale_when_not_scalable()
        {
            Main.cfgSet(new object[] { "*LDR_ANNO*" }, null);
            Main.cfgSet(new object[] { "*LDR_ANNO*", "DIMSCALE" }, 0.3);
            string before = null, after = null;
            using (PressWhenOpen<LdrAnnoSetDlg>("btn_Cancel", f =>
            {
                before = (string)Find<ListBox>(f, "ldrLb").Items[0];
                Find<ListBox>(f, "scalesLb").SelectedIndex = 4;
                Find<Button>(f, "addBtn").PerformClick();
                after = (string)Find<ListBox>(f, "ldrLb").Items[0];
            }))
                Assert.Equal(0, AthJob.Call("ath_ldr_anno_set_dial"));
            Assert.Equal(" \t3.33:1", before);
            Assert.Equal(" \t1:20", after);
            Assert.Equal(0.05, Cfg(0.0, "*LDR_ANNO*", "DIMSCALE"));
        }

        // ath_vp_deta_dial: synchronised viewports are always marked; a scale picked in the
        // drawing's list is kept as its factor.
        [Fact]
        public void VpDeta_dial_marks_synchronised_viewports_and_keeps_the_picked_scale()
        {
            Main.cfgSet(new object[] { "*ATTRIBUTES*", "VPDETA" }, null);
            bool markLocked = false;
            using (PressWhenOpen<VpDetaDlg>("btn_OK", f =>
            {
                Find<CheckBox>(f, "syncChk").Checked = true;
                markLocked = !Find<CheckBox>(f, "markChk").Enabled && Find<CheckBox>(f, "markChk").Checked;
                Find<ListBox>(f, "scalesLb").SelectedIndex = 7;
            }))
                Assert.Equal(1, AthJob.Call("ath_vp_deta_dial"));
            AttributeMgr a = new AttributeMgr("VPDETA");
            bool mark = false;
            double scale = 0;
            Assert.True(a.att_get("MARK", ref mark) && mark);
            Assert.True(a.att_get("SCALE", ref scale));
            Assert.Equal(0.01, scale);
            Assert.True(markLocked);
        }

        // ath_k3d_cons_dial: `dlg.ShowDialog(); return dlg.m_ret;` (the dialog shows an empty image).
        [Fact]
        public void K3dCons_dial_returns_the_dialogs_m_ret()
        {
            string cancel = null;
            using (PressWhenOpen<K3dConsDlg>("btn_OK", f => cancel = Find<Button>(f, "btn_Cancel").Text))
                Assert.Equal(1, AthJob.Call("ath_k3d_cons_dial"));
            Assert.Equal("Abbrechen", cancel);
        }

        // ath_obj_lib_dial: a filter stored as text for the library type turns the filter on. The
        // first opening keeps its choice of none (an empty drawing object), and the next opens
        // on it.
        [Fact]
        public void ObjLib_dial_shows_a_filter_stored_as_text_as_on()
        {
            Main.cfgSet(new object[] { "*OBJ_LIB*", "TYPE" }, "BGR");
            Main.cfgSet(new object[] { "*OBJ_LIB*", "BGR" }, null);
            Main.cfgSet(new object[] { "*OBJ_LIB*", "BGR", "FILTER" }, "ON");
            for (int opening = 0; opening < 2; opening++)
            {
                bool filter = false;
                string title = null;
                using (PressWhenOpen<ObjLibDlg>("btn_Cancel", f =>
                {
                    title = f.Text;
                    filter = Find<CheckBox>(f, "filterChk").Checked;
                }))
                    Assert.Equal(0, AthJob.Call("ath_obj_lib_dial"));
                Assert.StartsWith("Baugruppenbibliothek", title);
                Assert.True(filter);
            }
        }

        // ath_obj_lib_dial's library load (AthObjectHandler.LoadLibrary) merges the file's objects
        // into the session's library, also before any folder was loaded; a name already there
        // asks with yes and no only, and yes overwrites the entry.
        [Fact]
        public void ObjLib_library_load_merges_its_objects_and_overwrites_a_clashing_name_on_yes()
        {
            string file = Path.Combine(Path.GetTempPath(), "objlib_load.olb");
            Type handler = typeof(ObjLibDlg).Assembly.GetType("QuavaNorSharp.Logic.AthObjectHandler");
            Func<object> load = () => handler.GetMethod("LoadLibrary", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Activator.CreateInstance(handler, "BAR"), new object[] { file });
            var lib = new DataItem();
            lib.set(new[] { "", "FORMAT" }, "2010");
            lib.set(new[] { "B1", "", "TYPE" }, "BAR");
            lib.set(new[] { "B1", "", "LABEL" }, "new");
            Assert.True(Main.d_bwrite(null, file, lib));
            Main.cfgSet("*LIB_FOLDER*", null);
            Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);

            Assert.Equal(1, load());
            Assert.Equal("new", Cfg("", "*OBJ_LIB*", "BAR", "LIB", "B1", "", "LABEL"));

            Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR", "LIB", "B1", "", "LABEL" }, "old");
            string[] shown = null;
            using (PressWhenOpen<CplYesNoAllMsgBox>("btn_Yes", f => shown = new[] { "btn_Yes", "btn_No", "btn_YesToAll", "btn_NoToAll" }.Where(b => Find<Button>(f, b).Visible).ToArray()))
                Assert.Equal(1, load());
            Assert.Equal(new[] { "btn_Yes", "btn_No" }, shown);
            Assert.Equal("new", Cfg("", "*OBJ_LIB*", "BAR", "LIB", "B1", "", "LABEL"));
            Main.cfgSet(new object[] { "*OBJ_LIB*", "BAR" }, null);
        }

        // ath_fplate_dial: the view picked is kept; outside the schema view the direction arrow
        // is off and locked, its stored setting kept.
        [Fact]
        public void Fplate_dial_keeps_the_view_and_the_arrow_setting()
        {
            Main.cfgSet(new object[] { "*FPLATE*", "VIEW" }, 1);
            Main.cfgSet(new object[] { "*FPLATE*", "IS_ARROW" }, true);
            bool arrowShown = false, arrowOff = false;
            using (PressWhenOpen<FplateEditDlg>("btn_OK", f =>
            {
                CheckBox arrow = Find<CheckBox>(f, "isArrowChk");
                arrowShown = arrow.Enabled && arrow.Checked;
                Find<RadioButton>(f, "view3Radio").Checked = true;
                arrowOff = !arrow.Enabled && !arrow.Checked;
            }))
                Assert.Equal(1, AthJob.Call("ath_fplate_dial"));
            Assert.True(arrowShown);
            Assert.True(arrowOff);
            Assert.Equal(3, Cfg(0, "*FPLATE*", "VIEW"));
            Assert.True(Cfg(false, "*FPLATE*", "IS_ARROW"));
        }

        // ath_weld_cs_dial: the throat thickness is shown and an entered one kept.
        [Fact]
        public void WeldCs_dial_keeps_the_entered_throat_thickness()
        {
            Main.cfgSet(new object[] { "*WELD_CS*", "A" }, 3.0);
            string shown = null;
            using (PressWhenOpen<WeldCsDlg>("btn_OK", f =>
            {
                QuavaNorSharp.Controls.cplTextBox tb = Find<QuavaNorSharp.Controls.cplTextBox>(f, "aTb");
                shown = tb.Text;
                tb.Text = "5";
                tb.Modified = true;
                typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tb, new object[] { new System.ComponentModel.CancelEventArgs() });
            }))
                Assert.Equal(1, AthJob.Call("ath_weld_cs_dial"));
            Assert.Equal("3.00", shown);
            Assert.Equal(5.0, Cfg(0.0, "*WELD_CS*", "A"));
        }

        // ath_hole_dial: opens on the tab of the stored mode; OK and Cancel both set the *HOLE*
        // mode back to HOLE. A contour clicked in the list copies its scale into *HOLE*; mirroring
        // the contour afterwards changes the contour's scale, not the copy.
        [Fact]
        public void Hole_dial_sets_the_mode_back_to_HOLE()
        {
            Main.cfgSet(new object[] { "*HOLE*", "MODE" }, "ADMIN");
            var hole = new DataItem();
            hole.set(new object[] { "", "TYPE" }, "HOLE");
            foreach (string bt in new[] { "1", "2" })
            {
                hole.set(new object[] { "BT", bt, "SCAL" }, new Vector3d(1, -1, 1));
                hole.set(new object[] { "BT", bt, "GEN" }, new Vertex2Array(new VertexArray().append(new Point3d(0, 0, 0)).append(new Point3d(10, 0, 0)).append(new Point3d(10, 5, 0))));
            }
            var id = QuavaNor.Tests.RalvoNorCommands.StepExportTests.AddToModelSpace(new Autodesk.AutoCAD.DatabaseServices.DBPoint());
            DtaFilePointer fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, new Ename(id));
            fp.set(null, hole);
            DtaFilePointer.close(ref fp);
            var editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            editor.SetImpliedSelection(new[] { id });
            string tab = null;
            try
            {
                using (PressWhenOpen<HoleDlg>("btn_Cancel", f =>
                {
                    TabControl tabs = Find<TabControl>(f, "tabControl1");
                    tab = tabs.SelectedTab.Name;
                    tabs.SelectedTab = (TabPage)Find<Control>(f, "holeTab");
                    Find<ListBox>(f, "holeLstLb").SelectedIndex = 1;
                    Find<CheckBox>(f, "mirxChk").Checked = true;
                }))
                    Assert.Equal(0, AthJob.Call("ath_hole_dial"));
            }
            finally { editor.SetImpliedSelection(new Autodesk.AutoCAD.DatabaseServices.ObjectId[0]); }
            Assert.Equal("adminTab", tab);
            Assert.Equal("HOLE", Cfg("", "*HOLE*", "MODE"));
            Vector3d scal = null;
            Assert.True(Main.cfgGet(new object[] { "*HOLE*", "SCAL" }, ref scal));
            Assert.Equal(new[] { 1.0, -1.0, 1.0 }, new[] { scal.x, scal.y, scal.z });
        }

        // A part without a hatch pattern takes the system hatch layer's pattern, angle (50) and
        // scale (40).
        [Fact]
        public void Hole_dial_gives_a_part_without_a_pattern_the_system_hatch()
        {
            DataItem hatch = Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH" });
            Main.cfgSet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH", 2 }, "ANSI31");
            Main.cfgSet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH", 50 }, 30.0);
            Main.cfgSet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH", 40 }, 2.5);
            var id = QuavaNor.Tests.RalvoNorCommands.StepExportTests.AddToModelSpace(new Autodesk.AutoCAD.DatabaseServices.DBPoint());
            DtaFilePointer fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, new Ename(id));
            fp.set(new object[] { "", "TYPE" }, "HOLE");
            DtaFilePointer.close(ref fp);
            var editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            editor.SetImpliedSelection(new[] { id });
            try
            {
                using (PressWhenOpen<HoleDlg>("btn_Cancel"))
                    Assert.Equal(0, AthJob.Call("ath_hole_dial"));
            }
            finally
            {
                editor.SetImpliedSelection(new Autodesk.AutoCAD.DatabaseServices.ObjectId[0]);
                Main.cfgSet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH" }, hatch);
            }
            fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, new Ename(id));
            double ang = 0, scale = 0;
            Assert.True(fp.get(new object[] { "", "HPANG" }, ref ang) && fp.get(new object[] { "", "HPSCALE" }, ref scale));
            Assert.Equal(new[] { 30.0, 2.5 }, new[] { ang, scale });
        }

        // The edge seal chooser as the panel dialogs open it (ath_panel_seal_select): a stored
        // seal the pane count does not offer falls back to the first; the one picked is kept on OK.
        [Fact]
        public void PanelSeal_select_keeps_the_picked_seal()
        {
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL" }, null);
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, 1);
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, "ITS_3");
            string shown = null;
            bool ok;
            using (PressWhenOpen<PanelSealSelectDlg>("btn_OK", f =>
            {
                ListBox lb = Find<ListBox>(f, "name_lb");
                shown = (string)lb.SelectedItem;
                lb.SelectedIndex = 1;
            }))
                ok = PanelSealSelectDlg.ath_panel_seal_select();
            Assert.True(ok);
            Assert.Equal("ITS", shown);
            Assert.Equal("SWISS", Cfg("", "*PANEL_EDIT*", "SEAL", "NAME"));
        }

        // The article editor as the panel dialog opens it (ath_panel_item_edit): its list shows
        // only the entries with a label, and the one picked there becomes the current name.
        [Fact]
        public void PanelItem_edit_makes_the_picked_entry_current()
        {
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM" }, null);
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, "B");
            Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", "EDGE" }, null);
            Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", "EDGE", "A", "ORDER" }, "1");
            Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", "EDGE", "B", "LABEL" }, "Bee");
            Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", "EDGE", "C", "LABEL" }, "Cee");
            string shown = null;
            bool ok;
            using (PressWhenOpen<PanelItemEditDlg>("btn_OK", f =>
            {
                ComboBox cb = Find<ComboBox>(f, "nam_lst_cb");
                shown = (string)cb.SelectedItem;
                cb.SelectedIndex = cb.Items.Count - 1;
            }))
                ok = PanelItemEditDlg.ath_panel_item_edit("EDGE");
            Assert.True(ok);
            Assert.StartsWith("B ", shown);
            Assert.Equal("C", Cfg("", "*PANEL_EDIT*", "ITEM", "NAME"));
        }

        // The article number dialog as the build audit and the object editors open it: Cancel
        // gives no number; without an ERP client its search group stays hidden.
        [Fact]
        public void ObjOrderNew_gives_no_number_on_Cancel_and_hides_the_search_without_ERP()
        {
            DataItem data = new DataItem();
            data.set("ORDER", "A-1");
            bool searchShown = true;
            string number = "";
            bool ok;
            using (PressWhenOpen<ObjOrderNewDlg>("btn_Cancel", f => searchShown = Find<GroupBox>(f, "gb1").Visible))
                ok = ObjOrderNewDlg.ShowDialog(data, out number);
            Assert.False(ok);
            Assert.Null(number);
            Assert.False(searchShown);
        }
    }
}
