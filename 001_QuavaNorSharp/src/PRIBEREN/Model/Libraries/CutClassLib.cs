using System.Collections.Generic;
using System.Linq;
using NetBase.Model.General;

namespace PRIBEREN.Model.Libraries
{
	/// <summary>
	/// The cut classes a library offers, library and context classes, ordered by name.
	/// Written for this part: the first commit names it (BarDefLibrary.CutClassLib) but holds it
	/// nowhere.
	/// </summary>
	public class CutClassLib
	{
		public CutClassLib(CutClassLibrary library)
		{
			Items = (library?.CutClasses ?? Enumerable.Empty<CutClass>()).OrderBy(c => c.Name).ToList();
		}

		public IReadOnlyList<CutClass> Items { get; }
	}
}
