using Autodesk.AutoCAD.Runtime;

namespace Teltedex.ToolMain
{
    /// <summary>
    /// 
    /// 
    /// Kommandodefinitionen
    /// 
    /// 
    /// </summary>
    public class Commands
    {
        /// <summary>
        /// 
        /// 
        /// Kommando für TELTEDEX_UNREGISTER
        /// 
        /// 
        /// </summary>
        [CommandMethod("Teltedex", "_Unregister-Teltedex", "cmdTeltedexUnregister", CommandFlags.Modal)]
        public void UNREGISTER()
        {
            // Removes the demand-loading registry entries that Initialize writes. In each
            // attribute, the third argument is the resource key that AssemblyInfo uses to look up
            // the localized command name.
            RegistryUpdate.UnregisterForDemandLoading();
        }

        /// <summary>
        /// 
        /// 
        /// Kommando für die Hauptanwendung
        /// 
        /// 
        /// </summary>
        [CommandMethod("Teltedex", "_Teltedex", "cmdTeltedex", CommandFlags.Modal)]
        public void cmdCommand()
        {
            Tool.RunTool(false, false);
        }

        /// <summary>
        /// 
        /// 
        /// Kommando für die Zeichnungsableitung im Batch-Modus
        /// 
        /// 
        /// </summary>
        [CommandMethod("Teltedex", "_DrawingDerivate", "cmdDrawingDerivate", CommandFlags.Modal)]
        public void cmdDrawingDerivate()
        {
            // Passing false opens the drawings with read-only sharing and never saves them back.
            BatchTool.RunToolBatch(false);
        }

        /// <summary>
        /// 
        /// 
        /// Kommando für das Erstellen neuer Zeichnungen durch Kopieren
        /// 
        /// 
        /// </summary>
        [CommandMethod("Teltedex", "_NewByCopy", "cmdNewByCopy", CommandFlags.Modal)]
        public void cmdNewByCopy()
        {
            Tool.RunNewByCopy(true, true);
        }

        /// <summary>
        /// 
        /// 
        /// Kommando für das Erstellen neuer Zeichnungen durch Kopieren (Variante 2)
        /// 
        /// 
        /// </summary>
        [CommandMethod("Teltedex", "_CreateByCopy", "cmdNewByCopy2", CommandFlags.Modal)]
        public void cmdCreateByCopy()
        {
            Tool.RunNewByCopy2(true, true);
        }

    }
}
