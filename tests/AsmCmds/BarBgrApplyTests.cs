using System.Collections.Generic;
using Cpl_Net;
using NetBase.Model.General;
using QuavaNorSharp.Models.BarBgr;
using QuavaNorSharp.VMs.BarBgr;
using RalvoNor.VMs;
using Xunit;

namespace QuavaNor.Tests.AsmCmds
{
	// ATH_BAR_BGR_STD (BarBgrCmd): OK in the arrangement editor writes the definitions into the
	// bar through BarBgrACADVM, on a bar of the drawing stand-in.
	public class BarBgrApplyTests
	{
		private static RasterDefinition Definition(string name, PositioningType allocation)
		{
			var definition = RasterDefinition.CreateDefault();
			definition.Name = name;
			definition.Allocation = allocation;
			return definition;
		}

		private static string NameAt(DtaFilePointer fp, string section, string key)
		{
			var data = fp.get(new object[2] { section, key });
			return data == null ? null : RasterDefinition.Read(data).Name;
		}

		// Start and end go to BGRS and BGRE, the rest to RASTER numbered from 1 in list order;
		// a raster entry from before that is no longer in the list is gone.
		[Fact]
		public void Ok_writes_start_end_and_numbered_rasters_into_the_bar()
		{
			var bar = new Ename(0x6173000001);
			using (var fp = DtaFilePointer.open(DtaType.ENTDATA, DtaFilePointer.kReadWrite, bar))
			{
				fp.set(DataKeys.Gen, new DataItem());
				RasterDefinition.WriteTo(fp, new DataKey("RASTER", "*3"), Definition("old", PositioningType.Raster));
			}
			var definitions = new List<RasterDefinition>
			{
				Definition("a", PositioningType.Raster),
				Definition("s", PositioningType.LineStart),
				Definition("b", PositioningType.FreeDistance),
				Definition("e", PositioningType.LineEnd),
			};
			var vm = new BarBgrACADVM(definitions, BarSelection.Create(bar), null);
			int code = -1;
			vm.CompleteAction = c => code = c;

			vm.CmdOk.Execute(null);

			Assert.Equal((int)BarBgrVM.ReturnCode.Ok, code);
			using (var fp = DtaFilePointer.open(DtaType.ENTDATA, DtaFilePointer.kRead, bar))
			{
				Assert.Equal("s", NameAt(fp, "BGRS", "*BGRS*"));
				Assert.Equal("e", NameAt(fp, "BGRE", "*BGRE*"));
				Assert.Equal("a", NameAt(fp, "RASTER", "*1"));
				Assert.Equal("b", NameAt(fp, "RASTER", "*2"));
				Assert.Null(NameAt(fp, "RASTER", "*3"));
			}
		}

		// Moving the assembly: its offset (kept in the definition's unit) shows in the edit frame
		// in drawing units, axes swapped, and comes back unchanged when the edit is applied.
		[Fact]
		public void Assembly_transformation_goes_to_the_edit_frame_and_back()
		{
			var bar = new Ename(0x6173000002);
			using (var fp = DtaFilePointer.open(DtaType.ENTDATA, DtaFilePointer.kReadWrite, bar))
				fp.set(DataKeys.Gen, new DataItem());
			var definition = Definition("m", PositioningType.Raster);
			definition.DefinitionUnit = lUnit.CM;
			definition.TranslationX = new PRIBEREN.Model.Data.Units.Millimeter(10);
			definition.TranslationY = new PRIBEREN.Model.Data.Units.Millimeter(100);
			definition.TranslationZ = new PRIBEREN.Model.Data.Units.Millimeter(30);
			var vm = new BarBgrACADVM(new List<RasterDefinition> { definition }, BarSelection.Create(bar), null);

			var edit = vm.GetAssemblyTransformation();

			double Drawing(double mm) { var v = mm; Main.acad_unit_cv(ref v, lUnit.acUnitMillimeter, Main.acadUnitGet()); return v; }
			var t = edit.translation();
			Assert.Equal(Drawing(-100), t.x, 6);
			Assert.Equal(Drawing(30), t.y, 6);
			Assert.Equal(Drawing(-10), t.z, 6);

			vm.ApplyAssemblyTransformation(edit);

			Assert.Equal(10, definition.TranslationX.Value, 6);
			Assert.Equal(100, definition.TranslationY.Value, 6);
			Assert.Equal(30, definition.TranslationZ.Value, 6);
		}
	}
}
