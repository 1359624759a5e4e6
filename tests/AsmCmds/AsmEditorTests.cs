using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using NetBase.Model.Assembly;
using NetBase.Model.General;
using QuavaNorSharp.Models.AsmDefEditor;
using QuavaNorSharp.VMs.AsmDefEditor;
using RalvoNor.VMs;
using Xunit;
using AcCore = Autodesk.AutoCAD.ApplicationServices.Core;

namespace QuavaNor.Tests.AsmCmds
{
    // ATH_BGR_EDIT_STD (AsmDefEditorCmd) on an assembly object: the editor's view-model as the
    // command builds it (reader, definition read from the object).
    public class AsmEditorTests
    {
        private static AsmDefEditorACADVM Editor(long id, int extrusions, out AsmDefReader reader)
        {
            reader = new AsmDefReader(new Ename(id));
            var data = AsmDefReader.GetDefaultData();
            data.set(DataKey.concat(DataKeys.Empty, DataKeys.Insunit), (int)lUnit.CM);
            reader.LoadFromData(data);
            for (int i = 0; i < extrusions; i++)
                reader.AddPart(typeof(ExtrusionDefinition), null);
            return new AsmDefEditorACADVM(reader, reader.ReadFromSource());
        }

        private static double Drawing(double cm)
        {
            Main.acad_unit_cv(ref cm, lUnit.CM, Main.acadUnitGet());
            return cm;
        }

        // A move: the part's offset is handed to the request in the drawing's unit, and the point
        // placed comes back into the part, in the assembly's unit, written to the object.
        [Fact]
        public void The_point_placed_for_a_move_becomes_the_selected_parts_translation()
        {
            var vm = Editor(0x6173330021, 1, out var reader);
            vm.SelectedItems.Add(vm.CurrentAssemblyVM.Parts[0]);

            var before = vm.GetValue(TransformationType.Translate);
            vm.SetValue(Tuple.Create(before, FormattableString.Invariant($"{Drawing(20)},{Drawing(-3)},0")));

            Assert.Equal("0,0,0", before);
            var part = (ExtrusionDefinition)reader.ReadFromSource().Parts.Single();
            Assert.Equal(20, part.Translation.x, 6);
            Assert.Equal(-3, part.Translation.y, 6);
            Assert.Equal(FormattableString.Invariant($"{Drawing(20)},{Drawing(-3)},0"), vm.GetValue(TransformationType.Translate));
        }

        // The block the part is moved against holds the assembly without the selected part.
        [Fact]
        public void The_block_to_move_against_leaves_the_selected_part_out()
        {
            var vm = Editor(0x6173330022, 2, out var reader);
            vm.SelectedItems.Add(vm.CurrentAssemblyVM.Parts[0]);

            var name = vm.CreateBlockWithOutSelection();

            var db = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var block = (BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))[name], OpenMode.ForRead);
                var scaled = (BlockReference)tr.GetObject(block.Cast<ObjectId>().Single(), OpenMode.ForRead);
                var parts = (BlockTableRecord)tr.GetObject(scaled.BlockTableRecord, OpenMode.ForRead);
                Assert.IsType<Solid3d>(tr.GetObject(parts.Cast<ObjectId>().Single(), OpenMode.ForRead));
            }
            Assert.Equal(2, reader.ReadFromSource().Parts.Count);
        }

        // Another kind of outline for an extrusion: object data of that kind's type, given in the
        // object editor, becomes the part's outline.
        [Fact]
        public void A_spacer_outline_chosen_for_an_extrusion_is_written_as_its_object_data()
        {
            var vm = Editor(0x6173330024, 1, out var reader);
            vm.SelectedItems.Add(vm.CurrentAssemblyVM.Parts[0]);

            vm.CmdEditRegionType.Execute(ExtrusionDefinition.RegionType.Spacer);

            var part = (ExtrusionDefinition)reader.ReadFromSource().Parts.Single();
            Assert.Equal(ExtrusionDefinition.RegionType.Spacer, part.Region);
            string type = null;
            Assert.True(reader.GetPartGenData(part).get("TYPE", ref type));
            Assert.Equal("KLOTZ", type);
        }

        // The kind of outline set on an extrusion's view-model is handed to the editor's save, as
        // its length and taper are.
        [Fact]
        public void A_region_type_set_on_an_extrusion_is_saved()
        {
            var part = new ExtrusionDefinition("E");
            object saved = null;
            var vm = new ExtrusionVM(part, null, lUnit.CM, m => saved = m);

            vm.Region = ExtrusionDefinition.RegionType.Gasket;

            Assert.Same(part, saved);
        }

        // Adding parts: each picked closed outline, taken relative to the base point, becomes an
        // extrusion of that outline in the assembly's unit.
        [Fact]
        public void A_picked_outline_becomes_an_extrusion_relative_to_the_base_point()
        {
            var vm = Editor(0x6173330023, 0, out var reader);
            var db = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
            string handle;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                var pl = new Polyline();
                pl.AddVertexAt(0, new Autodesk.AutoCAD.Geometry.Point2d(Drawing(10), Drawing(10)), 0, 0, 0);
                pl.AddVertexAt(1, new Autodesk.AutoCAD.Geometry.Point2d(Drawing(14), Drawing(10)), 0, 0, 0);
                pl.AddVertexAt(2, new Autodesk.AutoCAD.Geometry.Point2d(Drawing(14), Drawing(12)), 0, 0, 0);
                pl.Closed = true;
                ms.AppendEntity(pl);
                tr.AddNewlyCreatedDBObject(pl, true);
                handle = pl.Handle.ToString();
                tr.Commit();
            }
            var input = global::CadHost.HostIO.In;
            var output = global::CadHost.HostIO.Out;
            global::CadHost.HostIO.In = new StringReader(handle + "\n" + FormattableString.Invariant($"{Drawing(10)},{Drawing(10)},0") + "\n");
            global::CadHost.HostIO.Out = new StringWriter();
            try
            {
                vm.CmdAddParts.Execute(null);
            }
            finally
            {
                global::CadHost.HostIO.In = input;
                global::CadHost.HostIO.Out = output;
            }

            var part = Assert.IsType<ExtrusionDefinition>(reader.ReadFromSource().Parts.Single());
            Assert.Equal(ExtrusionDefinition.RegionType.UserDefined, part.Region);
            var region = reader.GetPartGenData(part);
            Vertex3Array outline = null;
            Assert.True(region.get(null, ref outline));
            Point3d min = null, max = null;
            Assert.True(outline.getVertex2Array(0).getVertexArray(0).extents(ref min, ref max));
            Assert.Equal(0, min.x, 6);
            Assert.Equal(0, min.y, 6);
            Assert.Equal(4, max.x, 6);
            Assert.Equal(2, max.y, 6);
        }

        // The item number button: a number given in the item number dialog becomes the part's, written
        // to the object; a cancelled dialog leaves it as it was.
        [Fact]
        public void An_item_number_given_in_its_dialog_is_written_to_the_part_and_Cancel_keeps_it()
        {
            var vm = Editor(0x6173330025, 1, out var reader);
            var partVM = vm.CurrentAssemblyVM.Parts[0];

            using (Dialogs.LeaderAndPartDialogsTests.PressWhenOpen<QuavaNorSharp.Dialoge.ObjOrderNewDlg>("btn_OK", f => Dialogs.BarAndSheetDialogsTests.Find<System.Windows.Forms.TextBox>(f, "orderTb").Text = "HRL-7"))
                vm.CmdSetItemNumber.Execute(partVM);
            using (Dialogs.LeaderAndPartDialogsTests.PressWhenOpen<QuavaNorSharp.Dialoge.ObjOrderNewDlg>("btn_Cancel"))
                vm.CmdSetItemNumber.Execute(partVM);

            Assert.Equal("HRL-7", reader.ReadFromSource().Parts.Single().ItemNumber);
        }

        // The insert button closes the editor with the insert code, as the move button does with its own.
        [Fact]
        public void Insert_closes_the_editor_with_the_insert_code()
        {
            var vm = Editor(0x6173330026, 1, out _);
            int? code = null;
            vm.CompleteAction = c => code = c;

            vm.CmdInsertAssembly.Execute(null);

            Assert.Equal((int)QuavaNorSharp.VMs.AsmDefEditor.AsmDefEditorVM.ReturnCode.InsertAssembly, code);
        }
    }
}
