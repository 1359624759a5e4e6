using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using NetBase.Model.Bar;
using QuavaNor.Tests.RalvoNorStart;
using QuavaNorSharp.Models.BarDefEditor;
using Xunit;
using AcCore = Autodesk.AutoCAD.ApplicationServices.Core;

namespace QuavaNor.Tests.WPF
{
	// ath_bar_edit_std (BarDefEditorCmd) through AthCommands, on the picked bar: the editor's
	// view and view-model are made over the bar's definition; the window closes as cancelled and
	// the definition is left as it was.
	[Collection("HostShell")]
	public class BarDefEditorJobTests
	{
		[Fact]
		public void ath_bar_edit_std_cancelled_leaves_the_picked_bars_definition()
		{
			var id = RalvoNorCommands.StepExportTests.AddToModelSpace(new DBPoint());
			var bar = new Ename(id);
			using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, bar))
				fp.set(new object[] { "", "TYPE" }, "BAR");
			var definition = new BarDef { DefinitionUnit = lUnit.mm };
			definition.AddPart(new BarPartDef("A", lUnit.mm) { ItemNumber = "4711" }, "A");
			new BarDefReader(bar).WriteToSource(definition);
			var editor = AcCore.Application.DocumentManager.MdiActiveDocument.Editor;
			editor.SetImpliedSelection(new[] { id });
			try
			{
				AthJob.Call("ath_bar_edit_std");
			}
			finally { editor.SetImpliedSelection(new ObjectId[0]); }

			var read = new BarDefReader(bar).ReadFromSource();
			Assert.Equal(new[] { "A" }, read.Parts.Keys);
			Assert.Equal("4711", read.Parts["A"].ItemNumber);
		}
	}
}
