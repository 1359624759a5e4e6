using NetBase.Model.General;

namespace PRIBEREN.Model.Libraries
{
	/// <summary>
	/// The library of bar (profile) definitions as the profile definition center opens it, with
	/// the cut classes its definitions are cut by (the configuration's cut-class library).
	/// Written for this part: the first commit names it but holds it nowhere; its members are
	/// those its callers use.
	/// </summary>
	public class BarDefLibrary
	{
		public BarDefLibrary()
		{
			CutClassLib = new CutClassLib(CutClassReader.ReadFromCfg(false));
		}

		public CutClassLib CutClassLib { get; }
	}
}
