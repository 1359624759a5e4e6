/*
 * Reads the UNDOCTL system variable as bit flags to tell whether undo grouping can be used or is
 * already active, and sends UNDO BEGIN and UNDO END through the document's editor. If the variable
 * does not come back as an int, both checks give false.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace RalvoNor.Helpers
{    
    internal static class CommandHelper
    {        
        internal static bool CanUseUndo()
        {
            bool canUseUndo = false;

            var undocltVal = Cpl_Net.Main.acadGetVar("UNDOCTL");
            if (undocltVal is int undoctl)
            {
                // Bit 1 must be set and bit 2 clear: UNDOCTL 1 or 5 gives true, while 3 or 0 gives
                // false.
                canUseUndo = (undoctl & 0b00000001) == 0b00000001;
                if ((undoctl & 0b00000010) == 0b00000010)
                    canUseUndo = false;
            }

            return canUseUndo;
        }

        internal static bool IsUndoGroupActive()
        {
            bool isUndoActive = false;

            var undocltVal = Cpl_Net.Main.acadGetVar("UNDOCTL");
            if (undocltVal is int undoctl)
            {
                // Only bit 8 is tested, so UNDOCTL 9 or 8 gives true and 7 gives false.
                isUndoActive = (undoctl & 0b00001000) == 0b00001000;
            }

            return isUndoActive;
        }

        internal static void UndoBegin(Document doc)
        {
            doc.Editor.Command("_UNDO", "_BEGIN");            
        }

        internal static void UndoEnd(Document doc)
        {
            doc.Editor.Command("_UNDO", "_END");
        }
    }
}
