using System.Collections.Generic;
using System.Linq;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.VMs;
using PRIBEREN.Model.Application;
using PRIBEREN.Model.Libraries;

namespace PRIBEREN.ViewModels.CommandVMs.ProfileDefinitionCenter
{
	/// <summary>
	/// The profile definition center (pla_profile_defcenter): the profile library and the cut
	/// classes its definitions can be given, one of them chosen. It edits nothing itself: OK and
	/// Cancel close it.
	/// Written for this part: the first commit names it but holds it nowhere. Its callers pass
	/// null for its second and third arguments, which the tree says nothing more of.
	/// </summary>
	public class ProfileDefinitionCenterVM : CommandVM
	{
		private CutClass _SelectedCutClass;

		public ProfileDefinitionCenterVM(BarDefLibrary library, object owner, object selection, ApplicationSettings settings, IEnumerable<CutClass> cutClasses)
		{
			Library = library;
			Settings = settings;
			CutClasses = (cutClasses ?? Enumerable.Empty<CutClass>()).ToList();
			_SelectedCutClass = CutClasses.FirstOrDefault();
			WindowTitle = Main.msgGet("PLA_PROFILE_DEFCENTER", "Profil-Definitionscenter");
		}

		public BarDefLibrary Library { get; }

		public ApplicationSettings Settings { get; }

		public IList<CutClass> CutClasses { get; }

		public CutClass SelectedCutClass
		{
			get { return _SelectedCutClass; }
			set
			{
				if (_SelectedCutClass != value)
				{
					_SelectedCutClass = value;
					NotifyPropertyChanged(nameof(SelectedCutClass));
				}
			}
		}

		protected override void OnApply()
		{
		}

		protected override bool CanApply()
		{
			return true;
		}
	}
}
