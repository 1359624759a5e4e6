using System.Collections.Generic;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using PRIBEREN.Model.Libraries;
using PRIBEREN.ViewModels.CommandVMs.ProfileDefinitionCenter;
using Xunit;

namespace QuavaNor.Tests.WPF
{
	[Collection("HostShell")]
	public class ProfileDefinitionCenterTests
	{
		// pla_profile_defcenter: AthCommands makes the library and hands its cut classes to the
		// center's view model; they come from the configuration's cut-class library, by name.
		[Fact]
		public void ProfileDefinitionCenter_OffersTheConfiguredCutClassesByName()
		{
			var before = CutClassReader.ReadFromCfg();
			try
			{
				CutClassReader.WriteToCfg(CutClassLibrary.InitFrom(
					new Dictionary<CutClass, ILabel> { { new CutClass("ZARGE"), new Label() }, { new CutClass("FLUEGEL"), new Label() } },
					new Dictionary<CutClass, ILabel>()));
				var library = new BarDefLibrary();
				var vm = new ProfileDefinitionCenterVM(library, null, null, null, library.CutClassLib.Items);
				int code = -1;
				vm.CompleteAction = c => code = c;

				Assert.Equal(new[] { "FLUEGEL", "ZARGE" }, new[] { vm.CutClasses[0].Name, vm.CutClasses[1].Name });
				Assert.Equal("FLUEGEL", vm.SelectedCutClass.Name);
				vm.CmdOk.Execute(null);
				Assert.Equal(1, code);
			}
			finally
			{
				CutClassReader.WriteToCfg(before);
			}
		}
	}
}
