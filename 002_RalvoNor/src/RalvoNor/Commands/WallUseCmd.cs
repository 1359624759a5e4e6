/*
 * Library use command for wall definitions. ExecuteUseMode handles the Place and Refresh modes: it
 * stores the selected definition under the "*WALL*" configuration and then runs wall Lisp
 * functions through LispCaller. Any other mode does nothing.
 */
using NetBase.Model.Libs;
using NetBase.VMs.Libs;
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using NetCommands;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using RalvoNor.Helpers;

namespace RalvoNor.Commands
{
    internal class WallUseCmd : ObjUseCmd
    {
        public WallUseCmd()
        {
            WindowTitle = new Message("CPL_LIB_015", "Wandanschluss");
        }

        protected override LibraryObjectType ObjectType
        {
            get
            {
                return LibraryObjectType.Wall;
            }
        }

        protected override void ExecuteUseMode (UseModeType useModeType, Ename selectedDefinitionId, NetBase.GdxFolder.ViewDirection selectedViewDirection, NetBase.GdxFolder.ViewType selectedViewMode)
        {
            int errno = 0;
            ResultBuffer inputBuffer;
            ResultBuffer outputBuffer;

            if (useModeType == UseModeType.Place)
            {
                // Main.wallInit gets the definition's wall data through a read-only pointer, which
                // the using block closes afterwards.
                using (DtaFilePointer fptr = DtaFilePointer.open(DtaType.Wall, DtaFilePointer.kRead, selectedDefinitionId))
                {
                    Main.wallInit (fptr);
                }
                Main.cfgSet(new string[] {"*WALL*","OBJ"}, selectedDefinitionId);
                // VL and GDX are reset to null, so only the chosen definition carries over into
                // placement.
                Main.cfgSet(new string[] {"*WALL*","VL"}, null);
                Main.cfgSet(new string[] {"*WALL*","GDX"}, null);

                inputBuffer = new ResultBuffer();
                inputBuffer.Add(new TypedValue((int)LispDataType.Text, "ath_wall_param_menu"));
                outputBuffer = LispCaller.InvokeLisp(inputBuffer, ref errno);

                // ath_wall_new runs only when the menu call sets errno to 0x13EC and returns a
                // buffer. That buffer is disposed first.
                if (errno == 0x13EC && outputBuffer != null)
                {
                    outputBuffer.Dispose();

                    inputBuffer = new ResultBuffer();
                    inputBuffer.Add(new TypedValue((int)LispDataType.Text, "ath_wall_new"));
                    inputBuffer.Add(new TypedValue((int)LispDataType.Text, "~\\~_WALL_USE"));

                    outputBuffer = LispCaller.InvokeLisp(inputBuffer, ref errno);
                    // errno is passed by ref, so this check sees the value set by the ath_wall_new
                    // call.
                    if (errno == 0x13EC && outputBuffer != null)
                        outputBuffer.Dispose();
                }

            }
            else if(useModeType == UseModeType.Refresh)
            {
                // Refresh changes only OBJ in the configuration before calling ath_wall_refresh.
                Main.cfgSet(new string[] { "*WALL*", "OBJ" }, selectedDefinitionId);

                inputBuffer = new ResultBuffer();
                inputBuffer.Add(new TypedValue((int)LispDataType.Text, "ath_wall_refresh"));
                outputBuffer = LispCaller.InvokeLisp(inputBuffer, ref errno);
                if (errno == 0x13EC && outputBuffer != null)
                    outputBuffer.Dispose();

            }
        }
    }
}
