using System.Collections.Generic;
using Cpl_Net;
using NetBase.Model.General;
using QuavaNorSharp.Models.BarBgr;
using QuavaNorSharp.VMs.BarBgr;
using Xunit;

namespace QuavaNor.Tests.WPF
{
	// The arrangement editor's view-model (ATH_BAR_BGR_STD: BarBgrCmd opens BarBgrView with
	// BarBgrACADVM), run without a window on a bar of the drawing stand-in.
	public class BarBgrVMTests
	{
		private static long _Next = 0x6477000001;

		// The drawing's half of the editor stands in 002; this one records what it is asked.
		private class Editor : BarBgrVM
		{
			public Editor(List<RasterDefinition> definitions, BarSelection bar) : base(definitions, bar) { }
			public int Applied;
			public ReturnCode? Transformation;
			protected override void ApplyDefinitions() => Applied++;
			protected override void LoadBgrDefinition() { }
			protected override void GetTransformation(ReturnCode code) => Transformation = code;
		}

		private static Editor Open(int definitions)
		{
			var bar = new Ename(_Next++);
			using (var fp = DtaFilePointer.open(DtaType.TSLAB_DATA_BASE, DtaFilePointer.kReadWrite, bar))
				fp.set(DataKeys.Gen, new DataItem());
			var list = new List<RasterDefinition>();
			for (int i = 0; i < definitions; i++)
				list.Add(RasterDefinition.CreateDefault());
			return new Editor(list, BarSelection.Create(bar));
		}

		// OK applies the definitions to the bar and closes with 1; the first definition is
		// selected when the editor opens.
		[Fact]
		public void Ok_applies_the_definitions_and_closes_with_ok()
		{
			var vm = Open(2);
			int code = -1;
			vm.CompleteAction = c => code = c;

			vm.CmdOk.Execute(null);

			Assert.Same(vm.DefinitionList[0], vm.SelectedRasterVM);
			Assert.Equal(1, vm.Applied);
			Assert.Equal(1, code);
		}

		// A new definition goes right after the selected one and becomes the selection.
		[Fact]
		public void AddDefinition_inserts_after_the_selection_and_selects_it()
		{
			var vm = Open(2);
			var added = RasterDefinition.CreateDefault();

			vm.AddDefinition(added);

			Assert.Equal(3, vm.DefinitionList.Count);
			Assert.Same(added, vm.DefinitionList[1].Model);
			Assert.Same(vm.DefinitionList[1], vm.SelectedRasterVM);
		}

		// Removing moves the selection to the definition taking the removed one's place, or to
		// the new last one when the last was removed.
		[Fact]
		public void RemoveDefinition_selects_the_next_or_else_the_new_last()
		{
			var vm = Open(3);
			var first = vm.DefinitionList[0];
			var second = vm.DefinitionList[1];
			var third = vm.DefinitionList[2];

			vm.RemoveDefinition(first);
			Assert.Same(second, vm.SelectedRasterVM);

			vm.RemoveDefinition(third);
			Assert.Same(second, vm.SelectedRasterVM);
			Assert.Single(vm.DefinitionList);
		}

		// Moving or rotating the assembly needs an assembly picked for the selected definition.
		[Fact]
		public void Edit_modes_wait_for_an_assembly()
		{
			var vm = Open(1);

			Assert.False(vm.CmdEditMove.CanExecute(null));
			Assert.False(vm.CmdEditRotate.CanExecute(null));
			Assert.Null(vm.Transformation);
		}
	}
}
