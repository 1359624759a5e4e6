using NetBase.VMs;
using PRIBEREN.Model;

namespace PRIBEREN.ViewModels.CommandVMs.ParametricProfiles
{
	/// <summary>
	/// The dialog that creates a parametric profile (semi-finished product) for the application's
	/// current element from its parametric profile library; OK and Cancel close it with the code
	/// ParametricProfileCmd.Run returns.
	/// Written for this part: the first commit names it but holds it nowhere; it keeps what the
	/// command hands it and has no members the command does not call.
	/// </summary>
	public class CreateParametricProfileVM : CommandVM
	{
		public CreateParametricProfileVM(IApplication application, IElementRef element, object preset, object profileLibrary)
		{
			Application = application;
			Element = element;
			Preset = preset;
			ProfileLibrary = profileLibrary;
		}

		public IApplication Application { get; }
		public IElementRef Element { get; }
		public object Preset { get; }
		public object ProfileLibrary { get; }

		protected override void OnApply()
		{
		}

		protected override bool CanApply()
		{
			return true;
		}
	}
}
