/*
 * Applies a panel library object by writing the chosen use mode and definition id into two
 * configuration entries.
 */
using NetBase.Model.Libs;
using NetBase.Views;
using System;

namespace RalvoNor.Commands
{
	internal class PanelUseCmd : ObjUseCmd
	{
		public PanelUseCmd() : base() { WindowTitle = new Cpl_Net.Message("ATH_DCL_BLCH_144", "Füllung anwenden"); }

		protected override LibraryObjectType ObjectType => LibraryObjectType.ExtPanel;

		protected override void ExecuteUseMode(NetBase.VMs.Libs.UseModeType useModeType, 
			Cpl_Net.Ename selectedDefinitionId, 
			NetBase.GdxFolder.ViewDirection selectedViewDirection,
			NetBase.GdxFolder.ViewType selectedViewMode)
		{
			// call cpl function
			var mode = UseModeToString(useModeType);
			Cpl_Net.Main.cfgSet(new[] { "*PANEL_EDIT*", "3D_MODE" }, mode);
			Cpl_Net.Main.cfgSet(new[] { "*RESTORE*", "BGR" }, selectedDefinitionId);
		}

		/// <summary>
		/// This maps each supported use mode to a fixed keyword. For example, EditMode gives
		/// "UPDATE" and CreateModeReplace gives "DETACH". Any other value throws ArgumentException.
		/// </summary>
		private string UseModeToString(NetBase.VMs.Libs.UseModeType mode)
		{
			switch (mode)
			{
				case NetBase.VMs.Libs.UseModeType.CreateModeFreehand:
					return "NEW";
				case NetBase.VMs.Libs.UseModeType.CreateModeReplace:
					return "DETACH";
				case NetBase.VMs.Libs.UseModeType.CreateModeAttachInUpdateMode:
					return "ATTACH";
				case NetBase.VMs.Libs.UseModeType.EditMode:
					return "UPDATE";
				case NetBase.VMs.Libs.UseModeType.InsertMode:
					return "INSERT";
				default:
					throw new ArgumentException("invalid use mode");
			}
		}
	}
}
