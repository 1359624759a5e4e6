using Xunit;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>
    /// The licensed commands (QUAVANOR3D_PANEL: C3dPanelCmd; ATH_BGR_EDIT_STD: AsmDefEditorCmd; ATH_BAR_BGR_STD: BarBgrCmd):
    /// run from the shell, the licence refusal ends each at once, before any prompt or window.
    /// </summary>
    [Collection("HostShell")]
    public class C3dPanelTests
    {
        [Theory]
        [InlineData("QUAVANOR3D_PANEL")]
        [InlineData("ATH_BGR_EDIT_STD")]
        [InlineData("ATH_BAR_BGR_STD")]
        public void A_licensed_command_stops_at_the_licence_refusal_before_any_prompt(string command)
        {
            string output = RalvoNorStart.RalvoNorStartTests.Run(typeof(NetCommands.AthCommandsPlugin).Assembly.Location, command);
            // the shell terminated the plug-in at the end of its input: started again for the AthJob calls
            ((Autodesk.AutoCAD.Runtime.IExtensionApplication)new NetCommands.AthCommandsPlugin()).Initialize();

            Assert.EndsWith("Befehl: " + command + "\nBefehl: ", output.Replace("\r\n", "\n"));
        }
    }
}
