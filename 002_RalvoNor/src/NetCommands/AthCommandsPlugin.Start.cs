using Autodesk.AutoCAD.Runtime;
using RalvoNor;

namespace NetCommands
{
    /// <summary>
    /// The program's start: the host calls Initialize once the plug-in is loaded.
    /// Written for this part: the first commit has Terminate but no Initialize.
    /// </summary>
    public partial class AthCommandsPlugin
    {
        void IExtensionApplication.Initialize()
        {
            // The host's Application class has static members only: there is no instance of it
            // to hand over.
            _App = new ATHENAApp(null);
        }
    }
}
