/*
 * Applies a bar library definition in one of several use modes. Insert, Detach, Attach and Update
 * each build a result buffer with a LISP function name and the definition's object id and evaluate
 * it through InvokeLisp. CrossSection instead reads the bar parameters and inserts a cross section
 * through the LspFcn helpers.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using NetBase.GdxFolder;
using System.Windows;
using System.Windows.Controls;
using static RalvoNor.Helpers.LispCaller;

namespace RalvoNor.Commands
{
    class BarUseCmd : ObjUseCmd
    {
        public BarUseCmd()
            : base()
        {
            // Title for this use command with bar definitions.
            WindowTitle = new Cpl_Net.Message("ATH_DCL_BLCH_143", "Stabbaugruppe anwenden");
        }

        /// <summary>
        /// Selects the bar library object type for the base class.
        /// </summary>
        protected override NetBase.Model.Libs.LibraryObjectType ObjectType => NetBase.Model.Libs.LibraryObjectType.Bar;

        protected override void ExecuteUseMode(NetBase.VMs.Libs.UseModeType useModeType, Ename selectedDefinitionId, ViewDirection selectedViewDirection, ViewType selectedViewMode)
        {
            // Status filled by InvokeLisp; the returned buffer is disposed only when the status
            // equals 5100 and a buffer came back.
            int retVal = 0;
            if (useModeType == NetBase.VMs.Libs.UseModeType.Insert)
            {
                var resultBuffer = new ResultBuffer();
                var definitionId = selectedDefinitionId;
                // Each buffer carries the function name as a 5005 value, followed by the object id
                // as a 5006 value.
                resultBuffer.Add(new TypedValue(5005, "ath_st3d_bar_new"));
                var id = NetCommands.ACADScene.ToObjectId(definitionId);
                resultBuffer.Add(new TypedValue(5006, id));
                // Only Insert appends a third value, of code 5019, with no data.
                resultBuffer.Add(new TypedValue(5019));

                var resultBufferEval = InvokeLisp(resultBuffer, ref retVal);
                if (retVal == 5100 && resultBufferEval != null)
                    resultBufferEval.Dispose();
            }
            else if (useModeType == NetBase.VMs.Libs.UseModeType.Detach)
            {
                var resultBuffer = new ResultBuffer();
                var id = selectedDefinitionId;
                resultBuffer.Add(new TypedValue(5005, "ath_st3d_bar_detach"));
                var objectId = NetCommands.ACADScene.ToObjectId(id);
                resultBuffer.Add(new TypedValue(5006, objectId));

                var resultBufferEval = InvokeLisp(resultBuffer, ref retVal);
                if (retVal == 5100 && resultBufferEval != null)
                    resultBufferEval.Dispose();
            }
            else if (useModeType == NetBase.VMs.Libs.UseModeType.Attach)
            {
                var resultBuffer = new ResultBuffer();
                var id = selectedDefinitionId;
                resultBuffer.Add(new TypedValue(5005, "ath_st3d_bar_attach"));
                var objectId = NetCommands.ACADScene.ToObjectId(id);
                resultBuffer.Add(new TypedValue(5006, objectId));

                var resultBufferEval = InvokeLisp(resultBuffer, ref retVal);
                if (retVal == 5100 && resultBufferEval != null)
                    resultBufferEval.Dispose();
            }
            else if (useModeType == NetBase.VMs.Libs.UseModeType.Update)
            {
                var resultBuffer = new ResultBuffer();
                var id = selectedDefinitionId;
                resultBuffer.Add(new TypedValue(5005, "ath_st3d_bar_upd"));
                var objectId = NetCommands.ACADScene.ToObjectId(id);
                resultBuffer.Add(new TypedValue(5006, objectId));

                var resultBufferEval = InvokeLisp(resultBuffer, ref retVal);
                if (retVal == 5100 && resultBufferEval != null)
                    resultBufferEval.Dispose();
            }
            else if (useModeType == NetBase.VMs.Libs.UseModeType.CrossSection)
            {
                var parmOk = false;
                // The data file is opened read-write for the definition and closed when the using
                // block ends, before any further call.
                using (var nr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BAR, Cpl_Net.DtaFilePointer.kReadWrite, selectedDefinitionId))
                {
                    parmOk = QuavaNorSharp.ath.bar_parmp(nr);
                }

                // The defaulting call runs only when parameters were found, and only then is the
                // config item "PARM" under "*BAR_PARM*" used, with an empty item if it is missing.
                var parmOkOp = parmOk && QuavaNorSharp.Dialoge.BarParmDlg.ath_bar_parm_default(selectedDefinitionId);
                var dtaItemParm = parmOkOp ? (Cpl_Net.Main.cfgGet(new[] { "*BAR_PARM*", "PARM" }) ?? new Cpl_Net.DataItem()) : new Cpl_Net.DataItem();
                // NO_AXIS is set on whichever item is used.
                dtaItemParm.set("NO_AXIS", true);

                // Inserts when the bar has no parameters (with an empty item) or when defaulting
                // succeeded; it is skipped only when parameters exist but the defaulting call
                // returns false.
                if (!parmOk || parmOkOp)
                {
                    Ath_Net.LspFcn.BarCsInsert(selectedDefinitionId, dtaItemParm);
                }
            }
        }
    }
}
