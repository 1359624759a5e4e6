using System.Linq;
using PRIBEREN.Model.Data.Objects;
using QuavaNorSharp.Data;
using QuavaNorSharp.VMs.Insulation;
using QuavaNorSharp.VMs.Spacers;
using Xunit;

namespace QuavaNor.Tests.WPF
{
	// The object editors of 002's edit commands, run without a window: the command reads the
	// type's definition, the editor's OK is pressed as the view's button does, and the command
	// writes the definition back.
	[Collection("HostShell")]
	public class ObjectEditorTests
	{
		// The platform's half of the editors stands in 002; these add nothing to the rules.
		private class SpacerEditor : SpacerObjectEditVM
		{
			public SpacerEditor(AthSpacerDefinition definition) : base(definition) { }
		}

		private class InsulationEditor : InsulationObjectEditVM
		{
			public InsulationEditor(AthInsulationDefinition definition) : base(definition) { }
			public override ConstructionType ConstructionType { get; set; }
		}

		// ath_spacer_dial: SpacerEditCmd reads "KLOTZ", OK applies, the command writes it.
		[Fact]
		public void SpacerEditor_Ok_WritesTheDefinition()
		{
			var vm = new SpacerEditor(Factory.ReadDefinition("KLOTZ") as AthSpacerDefinition);
			vm.Width = 30;
			vm.Height = 12;
			vm.HasChamfer = true;
			vm.Chamfer = 3;
			vm.Material = "EPDM";
			vm.ItemNumber = "K-1";
			int code = -1;
			vm.CompleteAction = c => code = c;

			vm.CmdOk.Execute(null);
			Factory.WriteDefinition(vm.DataObject);

			var read = (AthSpacerDefinition)Factory.ReadDefinition("KLOTZ");
			Assert.Equal(1, code);
			Assert.Equal(30, read.Width.Value);
			Assert.Equal(12, read.Height.Value);
			Assert.Equal(3, read.Chamfer.Value);
			Assert.Equal("EPDM", read.Material);
			Assert.Equal("K-1", read.ItemNumber.Value);
		}

		// ath_ldr_dial: LeaderCmd reads "LDR", OK takes the checked scales, the command writes
		// the definition: the leader's SCALES hold them when it is read again.
		[Fact]
		public void Leader_Ok_WritesTheCheckedScales()
		{
			var vm = new QuavaNorSharp.VMs.Leader2VM(Factory.ReadDefinition("LDR") as AthLeaderDefinition);
			Assert.True(vm.ObjectVM.ScaleList.Count > 2);
			for (int i = 0; i < vm.ObjectVM.ScaleList.Count; i++)
				vm.ObjectVM.ScaleList[i].IsChecked = i == 1 || i == 2;
			int code = -1;
			vm.CompleteAction = c => code = c;

			vm.CmdOk.Execute(null);
			Factory.WriteDefinition(vm.ObjectVM.DataObject);

			var read = (AthLeaderDefinition)Factory.ReadDefinition("LDR");
			Assert.Equal(1, code);
			Assert.Equal(new[] { vm.ObjectVM.ScaleDefinitions[1].m_scale, vm.ObjectVM.ScaleDefinitions[2].m_scale }.OrderBy(x => x), read.Scales);
		}

		// ath_ldr_dial: Enter on the last text row with its whole text selected empties the row,
		// and the focus stays on it.
		[Fact]
		public void Leader_EnterOnLastRowWithWholeTextSelected_EmptiesTheRow()
		{
			var vm = new QuavaNorSharp.VMs.Leader2VM(Factory.ReadDefinition("LDR") as AthLeaderDefinition);
			vm.ObjectVM.Txt = new[] { "Pfosten", "Riegel" };
			vm.ObjectVM.UpdateProperties(true);
			var row = vm.ObjectVM.TextList[1];
			row.GetType().GetProperty("SelectedText").SetValue(row, "Riegel");
			row.GetType().GetProperty("CaretPos").SetValue(row, 0);

			row.GetType().GetMethod("AddNewLine").Invoke(row, null);

			Assert.Equal(new[] { "Pfosten", "" }, vm.ObjectVM.Txt);
			Assert.Equal(1, vm.ObjectVM.ActRow);
		}

		// CanApply: a spacer with a chamfer needs one above zero, and both sides above zero.
		[Fact]
		public void SpacerEditor_ChamferOfZeroOrNoHeight_CannotApply()
		{
			var vm = new SpacerEditor(Factory.ReadDefinition("KLOTZ") as AthSpacerDefinition);
			vm.Width = 30;
			vm.Height = 12;
			vm.HasChamfer = true;
			vm.Chamfer = 0;
			Assert.False(vm.CmdOk.CanExecute(null));
			vm.HasChamfer = false;
			Assert.True(vm.CmdOk.CanExecute(null));
			vm.Height = 0;
			Assert.False(vm.CmdOk.CanExecute(null));
		}

		// CanApply: insulation needs a thickness, and no start thickness below zero.
		[Fact]
		public void InsulationEditor_NegativeStartThickness_CannotApply()
		{
			var vm = new InsulationEditor(Factory.ReadDefinition("DM") as AthInsulationDefinition);
			vm.Thickness = 40;
			vm.StartThickness = -1;
			Assert.False(vm.CmdOk.CanExecute(null));
			vm.StartThickness = 20;
			Assert.True(vm.CmdOk.CanExecute(null));
		}
	}
}
