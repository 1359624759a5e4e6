/*
 * Implements the element variant of the library "use" command. It fixes the object type to Element
 * and, once the base dialog returns OK, passes the chosen use mode and definition on through two
 * configuration entries.
 */
using System;

using NetBase.Model.Libs;
using NetBase.VMs.Libs;
using RalvoNor.Model.Libs;
using RalvoNor.VMs;
using Cpl_Net;
using NetBase.VMs;

using NetBase.GdxFolder;

using CMD = Cpl_Net.Main;

namespace RalvoNor.Commands
{
	/// <summary>
	/// Implements the button "Use Element" and command "Use Elem"
	/// </summary>
	internal class ElemUseCmd : ObjUseCmd
	{
		public ElemUseCmd()
		{
			WindowTitle = new Message("ATH_BIM_046", "Element anwenden");
		}

		protected override LibraryObjectType ObjectType => LibraryObjectType.Element;

		protected override void ExecuteUseMode(UseModeType useModeType, Ename selectedDefinitionId,
			ViewDirection selectedViewDirection, ViewType selectedViewMode)
		{
			var useMode = UseModeToString(useModeType);
			// The mode is stored as one of the four uppercase words from UseModeToString, e.g.
			// UseModeType.Detach becomes "DETACH".
			CMD.cfgSet(new string[] { "*ELEM_USE*", "3D_MODE" }, useMode);
			CMD.cfgSet(new string[] { "*RESTORE*", "BGR" }, selectedDefinitionId);
		}




		private string UseModeToString(UseModeType mode)
		{
			switch (mode)
			{
				case UseModeType.New:
					return "NEW";
				case UseModeType.Detach:
					return "DETACH";
				case UseModeType.Attach:
					return "ATTACH";
				case UseModeType.Update:
					return "UPDATE";
			}
			// Any enum value outside the four mapped cases ends here, before either configuration
			// entry is written.
			throw new ArgumentException("invalid use mode");
		}
	}
}
