using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Dialoge;
using Xunit;
using AcCore = Autodesk.AutoCAD.ApplicationServices.Core;
using AthJob = QuavaNor.Tests.RalvoNorStart.AthJob;

namespace QuavaNor.Tests.Dialogs
{
    // Other jobs of AthCommands, called through their methods as in LeaderAndPartDialogsTests: the
    // dialog opens with what it reads, OK keeps what it edits, the function gives its value.
    public class LogiElemAndPipeJobsTests
    {
        static LogiElemAndPipeJobsTests()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CPL_DATA_DIR")))
                Environment.SetEnvironmentVariable("CPL_DATA_DIR", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "QuavaNor.Tests.LogiElemAndPipeJobs." + Guid.NewGuid().ToString("N")));
        }

        private static T Find<T>(Form f, string name) where T : Control => BarAndSheetDialogsTests.Find<T>(f, name);

        private static T Cfg<T>(T fallback, params object[] path) => LeaderAndPartDialogsTests.Cfg(fallback, path);

        private static object Call<T>(string function, string button, Action<Form> edit = null, params object[] args) where T : Form
        {
            using (LeaderAndPartDialogsTests.PressWhenOpen<T>(button, edit))
                return AthJob.Call(function, args);
        }

        /// <summary>An entity of the drawing with the given data (the kernel's data on it).</summary>
        private static Ename Entity(Entity ent, DataItem data = null)
        {
            var db = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
            ObjectId id;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                id = ms.AppendEntity(ent);
                tr.AddNewlyCreatedDBObject(ent, true);
                tr.Commit();
            }
            Ename e = new Ename(id);
            if (data != null)
            {
                DtaFilePointer fp = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, e);
                fp.set(null, data);
                DtaFilePointer.close(ref fp);
            }
            return e;
        }

        /// <summary>Types the text into the box and leaves it, as the user does.</summary>
        private static void Enter(cplTextBox tb, string text)
        {
            tb.Text = text;
            tb.Modified = true;
            typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tb, new object[] { new System.ComponentModel.CancelEventArgs() });
        }

        private static Ename Bar(double length) =>
            Entity(new Line(Autodesk.AutoCAD.Geometry.Point3d.Origin, new Autodesk.AutoCAD.Geometry.Point3d(length, 0, 0)));

        // ath_logi_elem_bar_work_dial: the articles of the imported bars are listed; the one picked
        // is the current article (*LOGI_BAR_WORK* ACT).
        [Fact]
        public void LogiElemBarWork_dial_keeps_the_picked_article()
        {
            Main.cfgSet("*LOGI_BARS*", null);
            Main.cfgSet("*LOGI_BAR_WORK*", null);
            Main.cfgSet(new object[] { "*LOGI_BARS*", "A1", "1" }, Bar(1000));
            Main.cfgSet(new object[] { "*LOGI_BARS*", "A2", "1" }, Bar(2000));
            Main.cfgSet(new object[] { "*LOGI_BAR_WORK*", "ACT" }, "A1");
            Main.cfgSet(new object[] { "*LOGI_BAR_WORK*", "EXR" }, Entity(new DBPoint()));
            string[] shown = null;
            Assert.Equal(1, Call<LogiElemBarWorkDlg>("ath_logi_elem_bar_work_dial", "btn_OK", f =>
            {
                ListBox lb = Find<ListBox>(f, "orderLb");
                shown = lb.Items.Cast<string>().ToArray();
                lb.ClearSelected();
                lb.SelectedIndex = 1;
            }));
            Assert.Equal(new[] { "A1 \t", "A2 \t" }, shown);
            Assert.Equal("A2", Cfg("", "*LOGI_BAR_WORK*", "ACT"));
        }

        // ath_logi_elem_elevation_dial: the element's count is shown and a new one kept; a
        // position entered is kept too.
        [Fact]
        public void LogiElemElevation_dial_keeps_the_entered_count()
        {
            DataItem project = new DataItem();
            project.set(new object[] { "", "TYPE" }, "PROJECT");
            project.set("NAME", "P-100");
            Main.cfgSet("*LOGI_ELEM*", null);
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "MAIN");
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "BUILD" }, Entity(new DBPoint(), project));
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "NBR" }, 2);
            string nbr = null, name = null;
            Assert.Equal(1, Call<LogiElemDlg_Elevation>("ath_logi_elem_elevation_dial", "btn_OK", f =>
            {
                cplTextBox tb = Find<cplTextBox>(f, "tb_nbr");
                nbr = tb.Text;
                name = Find<Label>(f, "project_lbl").Text;
                Enter(tb, "3");
                Enter(Find<cplTextBox>(f, "tb_position"), "5");
            }));
            Assert.Equal("2", nbr);
            Assert.Equal("P-100", name);
            Assert.Equal(3, Cfg(0, "*LOGI_ELEM*", "NBR"));
            Assert.Equal("5", Cfg("", "*LOGI_ELEM*", "CPOS"));
        }

        // ath_logi_obj_import_elevation_dial: an imported project's complete elevation is offered
        // and chosen for the import, also when a later elevation is not complete yet.
        [Fact]
        public void LogiObjImport_dial_offers_the_complete_elevation()
        {
            Main.cfgSet("*LOGI_ELEM_IMPORT*", null);
            DataItem xrec = new DataItem();
            xrec.set("XML", "<x/>");
            xrec.set("BLOB", "b");
            xrec.set("BOUNDS", new VertexArray().append(new Point3d(0, 0)).append(new Point3d(1000, 0)).append(new Point3d(1000, 2000)));
            Ename offer = Main.dictObj(new[] { "LOGI_OFFER", "P1" }, true);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kReadWrite, offer);
            // the elevation's record, kept by the kernel (its outline is no host entity's data)
            Ename record = new Ename(0x6439000A01);
            DtaFilePointer xp = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kReadWrite, record);
            xp.set(null, xrec);
            DtaFilePointer.close(ref xp);
            fp.set(new object[] { "ELEVATION", 1, "XREC" }, record);
            fp.set(new object[] { "ELEVATION", 1, "NBR" }, 2);
            fp.set(new object[] { "ELEVATION", 1, "NAME" }, "E1");
            fp.set(new object[] { "ELEVATION", 1, "LABEL" }, "Front");
            Ename draft = new Ename(0x6439000A02);
            xp = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kReadWrite, draft);
            xp.set("BLOB", "b");
            DtaFilePointer.close(ref xp);
            fp.set(new object[] { "ELEVATION", 2, "XREC" }, draft);
            DtaFilePointer.close(ref fp);
            string[] shown = null;
            Assert.Equal(1, Call<LogiObjImportDlg_Elevation>("ath_logi_obj_import_elevation_dial", "btn_OK", f =>
                shown = Find<ListBox>(f, "lb_elevation").SelectedItems.Cast<string>().ToArray()));
            Assert.Equal(new[] { "2x\tE1\tFront" }, shown);
            Assert.Equal(offer, Cfg(new Ename(), "*LOGI_ELEM_IMPORT*", "OBJECT"));
            Assert.Equal(new[] { 1 }, Cfg(new int[0], "*LOGI_ELEM_IMPORT*", "ELEV"));
        }

        // ath_pipe_dial: the drawing mode picked is the pipe's.
        [Fact]
        public void Pipe_dial_keeps_the_drawing_mode()
        {
            Main.cfgSet("*ATH_PIPE*", null);
            Main.cfgSet(new object[] { "*ATH_PIPE*", "POLO", "", "TYPE" }, "GROUP");
            Main.cfgSet(new object[] { "*ATH_PIPE*", "POLO", "", "LABEL" }, "Polo");
            Main.cfgSet(new object[] { "*PIPE*", "STACK" }, new[] { "POLO" });
            Main.cfgSet(new object[] { "*PIPE*", "DRAW" }, "V");
            string title = null;
            Assert.Equal(1, Call<PipeDlg>("ath_pipe_dial", "btn_OK", f =>
            {
                title = f.Text;
                Find<RadioButton>(f, "sectRadio").PerformClick();
            }));
            Assert.Equal("Rohrleitung", title);
            Assert.Equal("K", Cfg("", "*PIPE*", "DRAW"));
        }

        // ath_region_dial: an unknown stored view is set back to the first; a view picked is kept.
        // Without contours there is no region to confirm, so OK stays off.
        [Fact]
        public void Region_dial_keeps_the_picked_view()
        {
            Main.cfgSet(new object[] { "*REGION*", "VIEW" }, 99);
            int shown = -1;
            bool ok = true;
            Assert.Equal(0, Call<RegionDlg>("ath_region_dial", "btn_Cancel", f =>
            {
                shown = Cfg(-1, "*REGION*", "VIEW");
                Find<RadioButton>(f, "view1Btn").PerformClick();
                ok = Find<Button>(f, "btn_OK").Enabled;
            }));
            Assert.Equal(0, shown);
            Assert.False(ok);
            Assert.Equal(1, Cfg(0, "*REGION*", "VIEW"));
        }

        // ath_panel_overview on a build given beforehand: no selection; the overview lists the
        // group's overview templates and, the last one used among them, takes it (OK enabled); its
        // Cancel is the function's value, and the build and the filter are taken back.
        [Fact]
        public void Panel_overview_on_a_given_build_takes_the_build_back()
        {
            string group = Main.regRead("ATH", "DataGroup");
            using (var template = new Database(true, true))
                template.SaveAs(group + "ath_overview_A3.dwt", DwgVersion.Current);
            System.IO.File.WriteAllText(group + "ath_overview_A3.dwg", "");
            Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "PROTOTYP" }, group + "ath_overview_A3.dwt");
            Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "BUILD" }, new Ename(0x6439000901));
            Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "OUTPUTPATH" }, null);
            string title = null;
            object[] templates = null;
            bool ok = false;
            Assert.Equal(0, Call<PanelOverviewDlg>("ath_panel_overview", "btn_Cancel", f =>
            {
                title = f.Text;
                templates = Find<ComboBox>(f, "cb_dwt_overview").Items.Cast<object>().ToArray();
                ok = Find<Button>(f, "btn_OK").Enabled;
            }));
            Assert.Equal("Auszug Füllung", title);
            Assert.Equal(new object[] { "A3.dwt" }, templates);
            Assert.True(ok);
            Assert.True(Ename.isNullOrEmpty(Cfg(new Ename(), "*PANEL_OVERVIEW*", "BUILD")));
            Assert.Equal("", Cfg("x", "*BUILD*", "FILTER"));
            Assert.EndsWith("\\", Cfg("", "*PANEL_OVERVIEW*", "OUTPUTPATH"));
        }

        // ath_paths_dial: the window opens (and, in the stand-in, closes at once); the function
        // gives 0 whatever its result.
        [Fact]
        public void Paths_dial_gives_0()
        {
            Assert.Equal(0, AthJob.Call("ath_paths_dial"));
        }
    }
}
