using Autodesk.AutoCAD.DatabaseServices;
using Point2d = Autodesk.AutoCAD.Geometry.Point2d;
using Cpl_Net;
using NetBase.Model.Bar;
using AcCore = Autodesk.AutoCAD.ApplicationServices.Core;
using QuavaNorSharp.Models.BarDefEditor;
using Xunit;

namespace QuavaNor.Tests.WPF
{
	// The bar definition editor's data (ath_bar_edit_std: BarDefEditorCmd reads the BAR object
	// through BarDefReader, the editor's OK writes it back). The editor's view-models need WPF's
	// weak event manager, so they are not run here.
	public class BarDefReaderTests
	{
		private static long _Next = 0x6478000001;

		private static BarDefReader Bar(params BarPartBase[] parts)
		{
			var reader = new BarDefReader(new Ename(_Next++));
			var definition = new BarDef { DefinitionUnit = lUnit.mm };
			foreach (var part in parts)
				definition.AddPart(part, part.Key);
			reader.WriteToSource(definition);
			return reader;
		}

		// What the editor writes comes back: the kinds of the parts, their values and placement,
		// and a part taken out of the definition is gone from the BAR object.
		[Fact]
		public void Written_definition_reads_back_without_removed_parts()
		{
			var reader = Bar(new BarPartDef("A", lUnit.mm) { ItemNumber = "4711" },
				new BarContourPart("B", lUnit.mm) { ExtendedPartId = "A" },
				new BarAxisPart("AX", lUnit.mm));
			var definition = reader.ReadFromSource();
			definition.Parts["A"].Scale = new Point3d(-1, 1, 1);
			definition.RemovePart("B");

			reader.WriteToSource(definition);
			var read = reader.ReadFromSource();

			Assert.Equal(new[] { "A", "AX" }, read.Parts.Keys);
			Assert.IsType<BarPartDef>(read.Parts["A"]);
			Assert.IsType<BarAxisPart>(read.Parts["AX"]);
			Assert.Equal("4711", read.Parts["A"].ItemNumber);
			Assert.Equal(-1, read.Parts["A"].Scale.x);
			Assert.Single(read.MainParts);
		}

		// A part of a kind the editor does not know makes the definition unsupported (the
		// command then offers the classic editor); Reset leaves an empty definition to start anew.
		[Fact]
		public void Unknown_part_kind_is_not_supported_until_reset()
		{
			var reader = Bar(new BarPartDef("A", lUnit.mm));
			using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, reader.Source))
				fp.set(new object[] { "G", "TYPE" }, "GLAZING");

			Assert.Throws<BarDefinitionNotSupportedException>(() => reader.ReadFromSource());

			reader.Reset();
			Assert.Empty(reader.ReadFromSource().Parts);
		}
	
		private static Ename Add(Entity ent)
		{
			var db = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
			using (var tr = db.TransactionManager.StartTransaction())
			{
				var ms = (BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
				var id = ms.AppendEntity(ent);
				tr.AddNewlyCreatedDBObject(ent, true);
				tr.Commit();
				return new Ename(id);
			}
		}

		// Picked objects become parts only with a closed outline and when no bar themselves
		// (BarEditObjects counts the rest as unsuitable).
		static Polyline Square()
		{
			var square = new Polyline();
			square.AddVertexAt(0, new Point2d(0, 0), 0, 0, 0);
			square.AddVertexAt(1, new Point2d(10, 0), 0, 0, 0);
			square.AddVertexAt(2, new Point2d(10, 10), 0, 0, 0);
			square.Closed = true;
			return square;
		}

		[Fact]
		public void Only_closed_outlines_that_are_no_bars_can_become_parts()
		{
			var line = new Line(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), new Autodesk.AutoCAD.Geometry.Point3d(10, 0, 0));
			var bar = Add(Square());
			using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, bar))
				fp.set(new object[] { "", "TYPE" }, "BAR");

			Assert.True(BarDefReader.CanAddToBarDefinition(Add(Square())));
			Assert.False(BarDefReader.CanAddToBarDefinition(Add(line)));
			Assert.False(BarDefReader.CanAddToBarDefinition(bar));
		}
	
		// ath_bar_edit_std's object pick (BarEditObjects): the picked closed outlines become
		// contour parts placed from the base point; the others are counted as unsuitable.
		[Fact]
		public void Picked_outlines_become_contour_parts_from_the_base_point()
		{
			var square = new Polyline();
			square.AddVertexAt(0, new Point2d(10, 0), 0, 0, 0);
			square.AddVertexAt(1, new Point2d(20, 0), 0, 0, 0);
			square.AddVertexAt(2, new Point2d(20, 10), 0, 0, 0);
			square.Closed = true;
			var line = new Line(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), new Autodesk.AutoCAD.Geometry.Point3d(10, 0, 0));
			var reader = Bar(new BarPartDef("P1", lUnit.mm));

			bool added = RalvoNor.VMs.BarDefEditorVM.AddParts(new[] { Add(square), Add(line) }, new Point3d(10, 0, 0),
				null, reader, null, out string info);

			var part = reader.ReadFromSource().Parts["P2"];
			Point3d min = new Point3d(), max = new Point3d();
			part.Contour.getVertex2Array(0).getVertexArray(0).extents(ref min, ref max);
			Assert.True(added);
			Assert.IsType<BarContourPart>(part);
			Assert.Equal(0, min.x, 9);
			Assert.Equal(10, max.x, 9);
			Assert.StartsWith("1 ", info);
		}
	}
}
