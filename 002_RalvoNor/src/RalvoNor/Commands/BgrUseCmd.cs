/*
 * Applies an assembly definition in update, part or projection mode, and other modes do nothing.
 * Update evaluates a LISP function through a result buffer, while part and projection call LspFcn
 * helpers with a fixed project mode string.
 */
using System.Windows;
using System.Windows.Controls;
using RalvoNor.Helpers;
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using NetBase.GdxFolder;
using static RalvoNor.Helpers.LispCaller;

namespace RalvoNor.Commands
{
    class BgrUseCmd : ObjUseCmd
    {
        public BgrUseCmd()
            : base()
        {
            WindowTitle = new Cpl_Net.Message("ATH_DCL_BLCH_184", "Baugruppe anwenden");
        }

        protected override NetBase.Model.Libs.LibraryObjectType ObjectType => NetBase.Model.Libs.LibraryObjectType.AssemblyDefinition;

        protected override void ExecuteUseMode(NetBase.VMs.Libs.UseModeType useModeType, Ename selectedDefinitionId, ViewDirection selectedViewDirection, ViewType selectedViewMode)
        {
            // Project mode string passed to both helper calls.
            const string _projectMode = "~\\~_BGR_USE";

            var objId = selectedDefinitionId;

            if (useModeType == NetBase.VMs.Libs.UseModeType.Update)
            {
                int retVal = 0;
                var resultBuffer = new ResultBuffer();
                // The buffer holds the function name as a 5005 value, followed by the object id as
                // a 5006 value.
                resultBuffer.Add(new TypedValue(5005, "ath_bgr_update"));
                var id = NetCommands.ACADScene.ToObjectId(objId);
                resultBuffer.Add(new TypedValue(5006, id));

                var resultBufferEval = InvokeLisp(resultBuffer, ref retVal);
                // The returned buffer is disposed only when the status is 5100 and a buffer came
                // back.
                if (retVal == 5100 && resultBufferEval != null)
                    resultBufferEval.Dispose();
            }
            else if (useModeType == NetBase.VMs.Libs.UseModeType.Part)
            {
                Ath_Net.LspFcn.BgrSolid(objId, _projectMode);
            }
            else if (useModeType == NetBase.VMs.Libs.UseModeType.Projection)
            {
                // Curves are projected in the additional view only when that view type is chosen,
                // and the view direction is turned into a parameter string for the call.
                var projectCurvesInAdditionalView = selectedViewMode == ViewType.AdditionalView;
                Ath_Net.LspFcn.BgrProjection(objId, Model.Libs.LibObjectPreviewFactory.GetViewParmString(selectedViewDirection), projectCurvesInAdditionalView, _projectMode);
            }
        }
    }
}
