using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using QuavaNor.Tests.Dialogs;
using QuavaNor.Tests.RalvoNorStart;
using QuavaNorSharp.Dialoge;
using Xunit;
using AcCore = Autodesk.AutoCAD.ApplicationServices.Core;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>ath_stik1, ath_stik_edit_obj_init and ath_stik_edit (LoadcaseStaticCmd) through AthCommands.</summary>
    [Collection("HostShell")]
    public class LoadcaseStaticTests
    {
        private static int Count()
        {
            var db = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                int n = 0;
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead)) n++;
                return n;
            }
        }

        private static ObjectId StikObject()
        {
            var id = StepExportTests.AddToModelSpace(new DBPoint(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0)));
            using (var fp = DtaFilePointer.open(DtaType.Wall, DtaFilePointer.kReadWrite, new Ename(id)))
                fp.set(new object[] { "", "TYPE" }, "STIK");
            return id;
        }

        private static ObjectId Last()
        {
            var db = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                ObjectId last = ObjectId.Null;
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead)) last = id;
                return last;
            }
        }

        /// <summary>A load case placed by ath_stik1: its dialog confirmed, its insertion point answered.</summary>
        private static ObjectId PlacedLoadCase()
        {
            var input = global::CadHost.HostIO.In;
            global::CadHost.HostIO.In = new System.IO.StringReader("100,50\n");
            try
            {
                using (BarAndSheetDialogsTests.PressWhenOpen<StatikDlg>("btn_OK"))
                    Assert.Equal(1, AthJob.Call("ath_stik1"));
            }
            finally { global::CadHost.HostIO.In = input; }
            return Last();
        }

        // Cancelled, nothing is placed; confirmed, the load case is placed at the point given: an
        // object of the kernel carrying the load case (TYPE STIK, its label and its data as GEN).
        [Fact]
        public void ath_stik1_places_the_confirmed_load_case_at_the_point_given()
        {
            int before = Count();

            using (BarAndSheetDialogsTests.PressWhenOpen<StatikDlg>("btn_Cancel"))
                Assert.Equal(-1, AthJob.Call("ath_stik1"));
            Assert.Equal(before, Count());

            var id = PlacedLoadCase();
            Assert.Equal(before + 1, Count());
            string type = null;
            double length = 0;
            using (var fp = DtaFilePointer.open(DtaType.STIK, DtaFilePointer.kRead, new Ename(id)))
            {
                Assert.True(fp.get(new object[] { "", "TYPE" }, ref type));
                Assert.True(fp.get(new object[] { "GEN", "LENGTH" }, ref length));
            }
            Assert.Equal("STIK", type);
            Assert.True(length > 0);
            using (var tr = id.Database.TransactionManager.StartTransaction())
            {
                var placed = (BlockReference)tr.GetObject(id, OpenMode.ForRead);
                Assert.Equal(new Autodesk.AutoCAD.Geometry.Point3d(100, 50, 0), placed.Position);
                Assert.NotEmpty((BlockTableRecord)tr.GetObject(placed.BlockTableRecord, OpenMode.ForRead));
            }
        }

        // The beam length is captioned with its message text and its unit.
        [Fact]
        public void ath_stik1_captions_the_beam_length()
        {
            string caption = null;
            using (BarAndSheetDialogsTests.PressWhenOpen<StatikDlg>("btn_Cancel", f =>
                caption = BarAndSheetDialogsTests.Find<System.Windows.Forms.Label>(f, "label_balken_laenge").Text))
                Assert.Equal(-1, AthJob.Call("ath_stik1"));
            Assert.Equal("Länge [m]", caption);
        }

        [Fact]
        public void ath_stik_edit_obj_init_writes_the_load_case_type_into_the_picked_object()
        {
            var id = StikObject();
            var editor = AcCore.Application.DocumentManager.MdiActiveDocument.Editor;
            editor.SetImpliedSelection(new[] { id });
            try
            {
                Assert.Equal(1, AthJob.Call("ath_stik_edit_obj_init", 1));
            }
            finally { editor.SetImpliedSelection(new ObjectId[0]); }

            int last = 0;
            Main.cfgGet(new object[] { "*STIK*", "LASTTYPE" }, ref last);
            Assert.Equal(1, last);
            using (var fp = DtaFilePointer.open(DtaType.Wall, DtaFilePointer.kRead, new Ename(id)))
            {
                Assert.NotNull(fp.get(new object[] { "GEN" }));
                string label = null;
                Assert.True(fp.get(new object[] { "", "LABEL" }, ref label));
            }
        }

        /// <summary>ath_stik_edit on the object, its dialogs answered from the input lines as the host shell does; gives what was asked.</summary>
        private static string StikEdit(ObjectId id, string input)
        {
            var oldIn = global::CadHost.HostIO.In;
            var oldOut = global::CadHost.HostIO.Out;
            var answers = new System.IO.StringWriter();
            global::CadHost.HostIO.In = new System.IO.StringReader(input);
            global::CadHost.HostIO.Out = answers;
            HostShell.DialogRobot.Start();
            try
            {
                Assert.Equal(0, AthJob.Call("ath_stik_edit", id));
            }
            finally
            {
                HostShell.DialogRobot.Stop();
                global::CadHost.HostIO.In = oldIn;
                global::CadHost.HostIO.Out = oldOut;
            }
            return answers.ToString();
        }

        [Fact]
        public void ath_stik_edit_cancelled_on_a_load_case_without_beam_length_tells_so_and_leaves_the_object()
        {
            var id = StikObject();

            Assert.Contains("[Dialog NORSADEX]", StikEdit(id, "!btn_Cancel\n\n"));
            string type = null;
            using (var fp = DtaFilePointer.open(DtaType.Wall, DtaFilePointer.kRead, new Ename(id)))
                Assert.True(fp.get(new object[] { "", "TYPE" }, ref type));
            Assert.Equal("STIK", type);
        }

        // The beam length typed in the dialog's length popup: on OK the load case computed for
        // that length is written to the object (its support moved to the beam's new end); the
        // object stays a load case with its label.
        [Fact]
        public void ath_stik_edit_stores_the_load_case_computed_for_the_typed_beam_length()
        {
            var id = StikObject();
            var editor = AcCore.Application.DocumentManager.MdiActiveDocument.Editor;
            editor.SetImpliedSelection(new[] { id });
            try { Assert.Equal(1, AthJob.Call("ath_stik_edit_obj_init", 1)); }
            finally { editor.SetImpliedSelection(new ObjectId[0]); }

            StikEdit(id, "!cplModalPopup4.InternalButton\nTextBox_Bar_Laenge=4000;!btn_OK\n\n");

            double length = 0, support = 0;
            using (var fp = DtaFilePointer.open(DtaType.Load, DtaFilePointer.kRead, new Ename(id)))
            {
                Assert.True(fp.get(new object[] { "LENGTH" }, ref length));
                Assert.True(fp.get(new object[] { "SUPPORTS", "0", "POS" }, ref support));
            }
            Assert.Equal(4000, length);
            Assert.Equal(4000, support);
            string type = null, label = null;
            using (var fp = DtaFilePointer.open(DtaType.STIK, DtaFilePointer.kRead, new Ename(id)))
            {
                Assert.True(fp.get(new object[] { "", "TYPE" }, ref type));
                Assert.True(fp.get(new object[] { "", "LABEL" }, ref label));
            }
            Assert.Equal("STIK", type);
        }
    }
}
