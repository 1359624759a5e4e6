using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;
using Xunit;

namespace QuavaNor.Tests.Dialogs10
{
    // Each job of AthCommands that opens one of these dialogs, done as its method does it: the
    // dialog runs modal under Xvfb, its Shown handler presses a button, and the test checks what
    // the method returns or leaves in the configuration.
    [Collection("HostShell")]
    public class Dialogs10Tests
    {
        private static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Presses the button once the form is shown; ShowDialog itself is the caller's.
        /// </summary>
        private static void PressOnShown(Form f, string button, Action<Form> before = null)
        {
            f.Shown += (s, e) =>
            {
                before?.Invoke(f);
                Find<Button>(f, button).PerformClick();
            };
        }

        // ath_bar_sat_export_dial, ath_build_item_edit_dial, ath_dim_blk_label_dial,
        // ath_dim_cssym_dial, ath_fsheet_dial, ath_grid_dial, ath_logi_elem_import_prop_dial,
        // ath_logi2_project_import_dial, ath_opt_table_dial, ath_surface_edit_dial, ath_weld_dial,
        // ath_ifc_export_dial: `dlg.ShowDialog(); return dlg.m_ret;`
        [Theory]
        [InlineData(typeof(BarSatExportDlg), "btn_OK", 1)]
        [InlineData(typeof(BuildItemEditDlg), "btn_Cancel", 0)]
        [InlineData(typeof(DimBlkLabelDlg), "btn_OK", 1)]
        [InlineData(typeof(DimCssymDlg), "btn_Cancel", 0)]
        [InlineData(typeof(FSheetDlg), "btn_OK", 1)]
        [InlineData(typeof(GridDlgNew), "btn_Cancel", 0)]
        [InlineData(typeof(LogiElemImportPropDlg), "btn_OK", 1)]
        [InlineData(typeof(Logi2ProjectImportDlg), "btn_Cancel", 0)]
        [InlineData(typeof(OptTableDlg), "btn_OK", 1)]
        [InlineData(typeof(SurfaceEditDlg), "btn_Cancel", 0)]
        [InlineData(typeof(WeldDlg), "btn_OK", 1)]
        [InlineData(typeof(IfcExportDlg), "btn_Cancel", 0)]
        public void Dial_returns_the_dialogs_m_ret(Type type, string button, int expected)
        {
            using (CplForm dlg = (CplForm)Activator.CreateInstance(type))
            {
                dlg.m_ret = 99;
                PressOnShown(dlg, button);
                dlg.ShowDialog();
                Assert.Equal(expected, dlg.m_ret);
            }
        }

        [Fact]
        public void Banister_dial_sets_mode_PROP_after_OK()
        {
            new AttributeMgr("BANISTER").att_set("MODE", "CHANGE");
            int ret;
            using (BanisterDlg dlg = new BanisterDlg())
            {
                PressOnShown(dlg, "btn_OK");
                dlg.ShowDialog();
                if (dlg.m_ret == 0 || dlg.m_ret == 1)
                    dlg._banisterData.att_set("MODE", "PROP");
                ret = dlg.m_ret;
            }
            string mode = "";
            new AttributeMgr("BANISTER").att_get("MODE", ref mode);
            Assert.Equal(1, ret);
            Assert.Equal("PROP", mode);
        }

        [Fact]
        public void Obj_lib_pieces_dial_opens_with_the_help_topic_given()
        {
            using (ObjLibPieces dlg = new ObjLibPieces())
            {
                dlg.m_helpTopic = "ATH_BAR_CS_PROP";
                string topic = null;
                PressOnShown(dlg, "btn_OK", f => topic = ((CplForm)f).m_helpTopic);
                dlg.ShowDialog();
                Assert.Equal("ATH_BAR_CS_PROP", topic);
                Assert.Equal(1, dlg.m_ret);
            }
        }

        [Fact]
        public void Obj_lib_pieces_shows_the_type_label_and_article_of_the_object_given()
        {
            // As the Info buttons of the panel and bar dialogs open it.
            Ename e = new Ename(0x6431000001);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, e);
            fp.set("LABEL", "FL 1");
            fp.set("ORDER", "4711");
            DtaFilePointer.close(ref fp);
            using (ObjLibPieces dlg = new ObjLibPieces("PANEL", e, false, "~_PANEL"))
            {
                string shown = null;
                PressOnShown(dlg, "btn_OK", f => shown = Find<Label>(f, "objLbl").Text);
                dlg.ShowDialog();
                Assert.Equal("PANEL: FL 1 (4711)", shown);
                Assert.Equal("~_PANEL", dlg.m_helpTopic);
            }
        }

        [Fact]
        public void Obj_lib_top_dial_shows_the_object_given()
        {
            using (ObjLibTopDlg dlg = new ObjLibTopDlg())
            {
                dlg.obj = "BAR/PROFILE/RS 60";
                string shown = null;
                PressOnShown(dlg, "btn_Cancel", f => shown = Find<Label>(f, "objLbl").Text);
                dlg.ShowDialog();
                Assert.Equal("BAR/PROFILE/RS 60", shown);
                Assert.Equal(0, dlg.m_ret);
            }
        }

        /// <summary>
        /// Runs a job whose dialog the test cannot reach, answering it as the host shell does:
        /// each input line answers the next modal dialog.
        /// </summary>
        private static T AnsweredFromInput<T>(string input, Func<T> job)
        {
            TextReader oldIn = global::CadHost.HostIO.In;
            TextWriter oldOut = global::CadHost.HostIO.Out;
            global::CadHost.HostIO.In = new StringReader(input);
            global::CadHost.HostIO.Out = new StringWriter();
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
            Assert.True(AnsweredFromInput("!btn_OK\n", SheetCompositeToolDlg.menu));
            Assert.False(AnsweredFromInput("!btn_Cancel\n", SheetCompositeToolDlg.menu));
        }

        [Fact]
        public void Surface_menu_is_true_after_OK_and_leaves_no_type_where_none_was_chosen()
        {
            // The drawing holds no surface types here: OK clears the type the callers read.
            Main.cfgSet(new object[] { "*SURFACE*", "BT" }, "OLD");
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
            using (IfcExportDlg dlg = new IfcExportDlg())
            {
                string shown = null;
                PressOnShown(dlg, "btn_OK", f =>
                {
                    shown = Find<TextBox>(f, "targetTb").Text;
                    Find<TextBox>(f, "targetTb").Text = " /tmp/b.ifc ";
                    Find<CheckBox>(f, "solidChk").Checked = true;
                });
                dlg.ShowDialog();
                Assert.Equal("/tmp/a.ifc", shown);
            }
            string target = "";
            int solids = -1;
            Main.cfgGet(new object[] { "*IFC_EXPORT*", "TARGET" }, ref target);
            Main.cfgGet(new object[] { "*SOLID_EXPORT*" }, ref solids);
            Assert.Equal("/tmp/b.ifc", target);
            Assert.Equal(1, solids);

            using (IfcExportDlg dlg = new IfcExportDlg())
            {
                PressOnShown(dlg, "btn_Cancel", f => Find<CheckBox>(f, "solidChk").Checked = false);
                dlg.ShowDialog();
            }
            Main.cfgGet(new object[] { "*SOLID_EXPORT*" }, ref solids);
            Assert.Equal(1, solids);
        }
    }
}
