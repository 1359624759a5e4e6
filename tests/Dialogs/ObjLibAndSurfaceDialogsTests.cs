/*
 * Runs each AthCommands job that opens an object-library, surface, IFC-export or other listed
 * dialog through AthJob.Call. A handler registered beforehand presses a named button once the
 * modal form is open. The test then checks the return value, the concrete dialog type that opened
 * and what the configuration or drawing data hold afterwards. Setup data is written with
 * Main.cfgSet or DtaFilePointer before the job runs, because the dialogs read it while loading.
 * For jobs whose dialog no handler can reach, the button names are fed through the host's input
 * stream to HostShell.DialogRobot instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;
using QuavaNor.Tests.RalvoNorCommands;
using QuavaNor.Tests.RalvoNorStart;
using Xunit;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;

namespace QuavaNor.Tests.Dialogs
{
    // Each job of AthCommands that opens one of these dialogs, called through AthCommands' method
    // (AthJob): the dialog runs modal under Xvfb, a timer presses a button once it is open, and
    // the test checks what the method returns or leaves in the configuration.
    [Collection("HostShell")]
    public class ObjLibAndSurfaceDialogsTests
    {
        /// <summary>
        /// Searches nested containers as well (second argument true). When no control has the name,
        /// indexing the empty array throws IndexOutOfRangeException, which fails the test at once
        /// instead of yielding null.
        /// </summary>
        private static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Presses the button once the form is shown; ShowDialog itself is the caller's.
        /// </summary>
        private static void PressOnShown(Form f, string button, Action<Form> before = null)
        {
            // Must be subscribed before the caller's ShowDialog, since ShowDialog blocks until the
            // form closes; Shown then fires inside that modal loop.
            f.Shown += (s, e) =>
            {
                // Runs before the click, so it still sees or changes the values the dialog loaded
                // before the button acts on them.
                before?.Invoke(f);
                Find<Button>(f, button).PerformClick();
            };
        }

        /// <summary>
        /// Calls the job through AthCommands, pressing the button of the dialog it opens; the
        /// dialog's type goes to shown.
        /// </summary>
        private static object Job(string function, string button, out Type shown, Action<Form> edit = null, params object[] args)
        {
            // Stays null when no CplForm opens during the call, so the tests' type assertion also
            // catches a job that opened no dialog.
            Type type = null;
            object ret;
            // The disposable limits the pressing to this one call. The generic CplForm matches any
            // dialog derived from it, so the concrete class is taken from the form itself.
            using (BarAndSheetDialogsTests.PressWhenOpen<CplForm>(button, f =>
            {
                type = f.GetType();
                edit?.Invoke(f);
            }))
                ret = AthJob.Call(function, args);
            // Copied here and not inside the lambda, because C# forbids using an out parameter in
            // a lambda.
            shown = type;
            return ret;
        }

        // ath_bar_sat_export_dial, ath_build_item_edit_dial, ath_dim_blk_label_dial,
        // ath_dim_cssym_dial, ath_fsheet_dial, ath_grid_dial, ath_logi_elem_import_prop_dial,
        // ath_logi2_project_import_dial, ath_opt_table_dial, ath_weld_dial:
        // `dlg.ShowDialog(); return dlg.m_ret;`
        [Theory]
        [InlineData("ath_bar_sat_export_dial", typeof(BarSatExportDlg), "btn_OK", 1)]
        [InlineData("ath_build_item_edit_dial", typeof(BuildItemEditDlg), "btn_Cancel", 0)]
        [InlineData("ath_dim_blk_label_dial", typeof(DimBlkLabelDlg), "btn_OK", 1)]
        [InlineData("ath_dim_cssym_dial", typeof(DimCssymDlg), "btn_Cancel", 0)]
        [InlineData("ath_fsheet_dial", typeof(FSheetDlg), "btn_OK", 1)]
        [InlineData("ath_grid_dial", typeof(GridDlgNew), "btn_Cancel", 0)]
        [InlineData("ath_logi_elem_import_prop_dial", typeof(LogiElemImportPropDlg), "btn_OK", 1)]
        [InlineData("ath_logi2_project_import_dial", typeof(Logi2ProjectImportDlg), "btn_Cancel", 0)]
        [InlineData("ath_opt_table_dial", typeof(OptTableDlg), "btn_OK", 1)]
        [InlineData("ath_weld_dial", typeof(WeldDlg), "btn_OK", 1)]
        public void Dial_returns_the_dialogs_m_ret(string function, Type type, string button, int expected)
        {
            // Compares against the boxed object the job returned, so the job must return an int. A
            // boxed long 1 would not be equal.
            Assert.Equal(expected, Job(function, button, out Type shown));
            Assert.Equal(type, shown);
        }

        [Fact]
        public void Banister_dial_sets_mode_PROP_after_OK()
        {
            // Seeded with a value other than PROP, so the PROP read afterwards can only come from
            // the dialog's OK.
            new AttributeMgr("BANISTER").att_set("MODE", "CHANGE");
            Assert.Equal(1, Job("ath_banister_dial", "btn_OK", out Type shown));
            string mode = "";
            new AttributeMgr("BANISTER").att_get("MODE", ref mode);
            Assert.Equal(typeof(BanisterDlg), shown);
            Assert.Equal("PROP", mode);
        }

        [Fact]
        public void Obj_lib_pieces_dial_opens_with_the_help_topic_given()
        {
            string topic = null;
            // The topic goes in as the job's argument; the edit reads m_helpTopic while the dialog
            // is still open.
            Assert.Equal(1, Job("ath_obj_lib_pieces_dial", "btn_OK", out Type shown, f => topic = ((CplForm)f).m_helpTopic, "ATH_BAR_CS_PROP"));
            Assert.Equal(typeof(ObjLibPieces), shown);
            Assert.Equal("ATH_BAR_CS_PROP", topic);
        }

        [Fact]
        public void Obj_lib_pieces_shows_the_type_label_and_article_of_the_object_given()
        {
            // As the Info buttons of the panel and bar dialogs open it.
            Ename e = new Ename(0x6431000001);
            // LABEL and ORDER are written onto this entity's data, but no TYPE is.
            DtaFilePointer fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, e);
            fp.set("LABEL", "FL 1");
            fp.set("ORDER", "4711");
            DtaFilePointer.close(ref fp);
            using (ObjLibPieces dlg = new ObjLibPieces("PANEL", e, false, "~_PANEL"))
            {
                string shown = null;
                PressOnShown(dlg, "btn_OK", f => shown = Find<Label>(f, "objLbl").Text);
                dlg.ShowDialog();
                // The text reads "TYPE: LABEL (ORDER)". With no TYPE stored, PANEL here comes from
                // the constructor's first argument: PANEL, FL 1 and 4711 give "PANEL: FL 1
                // (4711)".
                Assert.Equal("PANEL: FL 1 (4711)", shown);
                Assert.Equal("~_PANEL", dlg.m_helpTopic);
            }
        }

        /// <summary>A drawing object carrying the type, label and article.</summary>
        private static Ename AddObject(string type, string label, string order = null)
        {
            // A real Line is added to model space, so the entity has an ObjectId that tests can
            // pass on through ToObjectId; only its identity is used.
            Ename e = new Ename(StepExportTests.AddToModelSpace(new Line(new Point3d(0, 0, 0), new Point3d(10, 0, 0))));
            DtaFilePointer fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, e);
            fp.set(new object[] { "", "TYPE" }, type);
            fp.set("LABEL", label);
            // An object made without an article leaves ORDER unset.
            if (order != null) fp.set("ORDER", order);
            DtaFilePointer.close(ref fp);
            return e;
        }

        [Fact]
        public void Obj_lib_top_dial_lists_the_objects_that_use_the_object_given()
        {
            // Only an entity name is taken as the object; its users stand in the drawing's CPL_LOBJ lists.
            Ename profile = AddObject("PROFILE", "RS 60");
            DtaFilePointer refs = DtaFilePointer.open(DtaType.CPL_LOBJ, DtaFilePointer.kReadWrite, new object[] { "CPL_LOBJ", "REF" });
            // Maps the profile's entity to its two users in this order; the dialog's list is
            // expected in the same order.
            refs.set(profile, new[] { AddObject("BAR", "Stab 1"), AddObject("BAR", "Stab 2") });
            DtaFilePointer.close(ref refs);
            string shown = null;
            string[] users = null;
            // The profile goes in as an ObjectId, not as the Ename itself.
            Assert.Equal(0, Job("ath_obj_lib_top_dial", "btn_Cancel", out Type type, f =>
            {
                shown = Find<Label>(f, "objLbl").Text;
                users = Find<ListBox>(f, "refLst").Items.Cast<string>().ToArray();
            }, profile.ToObjectId()));
            Assert.Equal(typeof(ObjLibTopDlg), type);
            Assert.Equal("RS 60", shown);
            Assert.Equal(new[] { "Stab 1", "Stab 2" }, users);
        }

        // ath_bar_cs_edit_dial on the bar that *CS_EDIT*/OBJ names: its label, and its Info the bar's type, label and article.
        [Fact]
        public void Bar_cs_edit_dial_shows_the_bar_that_the_configuration_names()
        {
            Main.cfgSet("*CS_EDIT*", null);
            Main.cfgSet(new object[] { "*CS_EDIT*", "OBJ" }, AddObject("BAR", "Stab 1", "A-22"));
            string label = null, info = null;
            // The ObjLibPieces handler is registered first because btn_pieces opens that dialog
            // modally from inside BarCsEditDlg. Its text comes from the TYPE, LABEL and ORDER that
            // AddObject stored: "BAR: Stab 1 (A-22)".
            using (BarAndSheetDialogsTests.PressWhenOpen<ObjLibPieces>("btn_OK", f => info = Find<Label>(f, "objLbl").Text))
            using (BarAndSheetDialogsTests.PressWhenOpen<BarCsEditDlg>("btn_Cancel", f =>
            {
                label = Find<Label>(f, "lbl_label").Text;
                // Clicked before the handler presses Cancel; the nested dialog is answered by its
                // own handler, and control then comes back here.
                Find<Button>(f, "btn_pieces").PerformClick();
            }))
                Assert.Equal(0, AthJob.Call("ath_bar_cs_edit_dial"));
            Assert.Equal("Stab 1", label);
            Assert.Equal("BAR: Stab 1 (A-22)", info);
        }

        [Fact]
        public void Surface_edit_dial_Cancel_leaves_the_type()
        {
            // OLD differs from the empty value an OK can leave, so the assertion tells "untouched"
            // apart from "cleared".
            Main.cfgSet(new object[] { "*SURFACE*", "BT" }, "OLD");
            Assert.Equal(0, Job("ath_surface_edit_dial", "btn_Cancel", out Type type));
            string bt = null;
            Main.cfgGet(new object[] { "*SURFACE*", "BT" }, ref bt);
            Assert.Equal(typeof(SurfaceEditDlg), type);
            Assert.Equal("OLD", bt);
        }

        [Fact]
        public void Sheet_composite_tool_opens_its_dialog()
        {
            // This job returns null, so only the dialog type shows that it ran.
            Assert.Null(Job("ath_sheet_composite_tool", "btn_OK", out Type type));
            Assert.Equal(typeof(SheetCompositeToolDlg), type);
        }

        // ath_ldr_dial_old and ath_test show WPF windows: under the stand-in a window opens and
        // closes at once, as cancelled.
        [Fact]
        public void Ldr_dial_old_returns_0_when_the_window_is_closed()
        {
            // No button is pressed: the window closes by itself, and the job reports 0.
            Assert.Equal(0, AthJob.Call("ath_ldr_dial_old"));
        }

        [Fact]
        public void Test_returns_0_when_the_window_is_closed()
        {
            Assert.Equal(0, AthJob.Call("ath_test"));
        }

        /// <summary>
        /// Runs a job whose dialog the test cannot reach, answering it as the host shell does:
        /// each input line answers the next modal dialog.
        /// </summary>
        private static T AnsweredFromInput<T>(string input, Func<T> job)
        {
            // The host's streams are saved so the finally block restores them even when the job
            // throws. Otherwise later tests' dialogs would read from this string.
            TextReader oldIn = global::CadHost.HostIO.In;
            TextWriter oldOut = global::CadHost.HostIO.Out;
            // Each line names the button that answers the next modal dialog, as in "!btn_OK\n".
            global::CadHost.HostIO.In = new StringReader(input);
            global::CadHost.HostIO.Out = new StringWriter();
            // Started before the job so the first dialog is answered, and stopped in finally
            // before the streams go back.
            HostShell.DialogRobot.Start();
            try
            {
                return job();
            }
            finally
            {
                HostShell.DialogRobot.Stop();
                global::CadHost.HostIO.In = oldIn;
                global::CadHost.HostIO.Out = oldOut;
            }
        }

        [Fact]
        public void Sheet_composite_tool_menu_is_true_after_OK_only()
        {
            // The method group is passed as a Func<bool>, so T is bool.
            Assert.True(AnsweredFromInput("!btn_OK\n", SheetCompositeToolDlg.menu));
            Assert.False(AnsweredFromInput("!btn_Cancel\n", SheetCompositeToolDlg.menu));
        }

        [Fact]
        public void Surface_menu_is_true_after_OK_and_leaves_no_type_where_none_was_chosen()
        {
            // The drawing holds no surface types here: OK clears the type the callers read.
            Main.cfgSet(new object[] { "*SURFACE*", "BT" }, "OLD");
            // Searches for a type the drawing does not hold, so OK has no type to store and writes
            // "".
            SurfaceEditDlg.btSearch("RAL 9006");
            Assert.True(AnsweredFromInput("!btn_OK\n", SurfaceEditDlg.menu));
            string bt = null;
            Main.cfgGet(new object[] { "*SURFACE*", "BT" }, ref bt);
            Assert.Equal("", bt);
        }

        [Fact]
        public void Ifc_export_dial_stores_target_and_solids_on_OK_and_leaves_them_on_Cancel()
        {
            Main.cfgSet(new object[] { "*IFC_EXPORT*", "TARGET" }, "/tmp/a.ifc");
            Main.cfgSet(new object[] { "*SOLID_EXPORT*" }, 0);
            string shown = null;
            Assert.Equal(1, Job("ath_ifc_export_dial", "btn_OK", out Type type, f =>
            {
                shown = Find<TextBox>(f, "targetTb").Text;
                // Typed with surrounding spaces to show that the stored target is trimmed: "
                // /tmp/b.ifc " becomes "/tmp/b.ifc".
                Find<TextBox>(f, "targetTb").Text = " /tmp/b.ifc ";
                Find<CheckBox>(f, "solidChk").Checked = true;
            }));
            Assert.Equal(typeof(IfcExportDlg), type);
            Assert.Equal("/tmp/a.ifc", shown);
            string target = "";
            int solids = -1;
            Main.cfgGet(new object[] { "*IFC_EXPORT*", "TARGET" }, ref target);
            Main.cfgGet(new object[] { "*SOLID_EXPORT*" }, ref solids);
            Assert.Equal("/tmp/b.ifc", target);
            // A checked box is stored as 1.
            Assert.Equal(1, solids);

            // Cancel with the box cleared still leaves 1, so Cancel writes nothing back.
            Assert.Equal(0, Job("ath_ifc_export_dial", "btn_Cancel", out type, f => Find<CheckBox>(f, "solidChk").Checked = false));
            Main.cfgGet(new object[] { "*SOLID_EXPORT*" }, ref solids);
            Assert.Equal(1, solids);
        }
    }
}
