using NetBase.VMs;
using PRIBEREN.Model;
using PRIBEREN.Model.Definitions.Properties;
using PRIBEREN.Model.Geometry;

namespace PRIBEREN.ViewModels.CommandVMs.NormProfileVMs
{
	/// <summary>
	/// The dialog that creates a bar of a standard profile for the application's element source;
	/// the platform supplies a material's profile properties. OK and Cancel close it with the code
	/// NormProfileCmd.Run returns.
	/// Written for this part: the first commit names it but holds it nowhere; it keeps what the
	/// command hands it and has no members the command does not call.
	/// </summary>
	public abstract class CreateNormBarVM : CommandVM
	{
		protected CreateNormBarVM(IApplication application, object preset, object source)
		{
			Application = application;
			Preset = preset;
			Source = source;
		}

		public IApplication Application { get; }
		public object Preset { get; }
		public object Source { get; }

		/// <summary>The profile properties of the material among the profiles (the platform's).</summary>
		protected abstract ProfileProperties GetProfileProperties(MaterialProfiles profiles, Material material);

		protected override void OnApply()
		{
		}

		protected override bool CanApply()
		{
			return true;
		}
	}
}
