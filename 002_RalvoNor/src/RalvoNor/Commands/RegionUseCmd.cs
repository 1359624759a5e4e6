/*
 * Applies a region library object in one of two ways. Freehand creation hands the definition id
 * and a view-direction value to a region creation routine with a callback name. Edit mode calls a
 * Lisp function with the object's id. Any other use mode does nothing.
 */
using QuavaNorSharp.Data;
using NetBase.Model.Libs;
using NetBase.VMs.Libs;
using Ath_Net;
using RalvoNor.Helpers;
using RalvoNor.Model.Libs;
using Autodesk.AutoCAD.DatabaseServices;
using BRAVATEC;
using Cpl_Net;
using NetBase.GdxFolder;
using Message = Cpl_Net.Message;

namespace RalvoNor.Commands
{
    internal class RegionUseCmd : ObjUseCmd
	{
		public RegionUseCmd() : base() { WindowTitle = new Message("ATH_OBJ_146","Freies Halbzeug anwenden"); }

		protected override LibraryObjectType ObjectType => LibraryObjectType.Region;

		protected override void ExecuteUseMode(UseModeType useModeType, Ename selectedDefinitionId, ViewDirection selectedViewDirection, ViewType selectedViewMode)
		{
			if (useModeType == UseModeType.CreateModeFreehand)
			{
				// cpl callback function
				var callback = "~\\~_REGION_USE";

				// parmeter 1
				var definition = selectedDefinitionId;
				// parmeter 2
				var viewDirection = LibObjectPreviewFactory.GetViewParmInt(selectedViewDirection);

				// The callback string names the routine that is called back after creation.
				LspFcn.RegionNew(definition, viewDirection, callback);
			}
			else if (useModeType == UseModeType.EditMode)
			{
				// The buffer holds the Lisp function name followed by its argument, which is the
				// drawing object id converted from the selected definition id.
				var call = new ResultBuffer();
				int exitCode = 0;
				call.Add(new TypedValue(5005, "ath_region_upd"));
				var objectId = NetCommands.ACADScene.ToObjectId(selectedDefinitionId);
				call.Add(new TypedValue(5006, objectId));
				var result = LispCaller.InvokeLisp(call, ref exitCode);
				// The returned buffer is disposed only when the exit code equals 5100 and a result
				// exists. Otherwise it is left as returned.
				if (exitCode == 5100 && result != null) result.Dispose();
			}
		}
	}
}
