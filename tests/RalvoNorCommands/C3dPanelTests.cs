using System.IO;
using RalvoNor.Commands;
using Xunit;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>QUAVANOR3D_PANEL (C3dPanelCmd): the 3D panel feature is licensed; the refusal ends the command at once.</summary>
    public class C3dPanelTests
    {
        [Fact]
        public void QUAVANOR3D_PANEL_stops_at_the_licence_refusal_before_any_prompt()
        {
            var output = new StringWriter();
            var before = global::CadHost.HostIO.Out;
            global::CadHost.HostIO.Out = output;
            try
            {
                Assert.Equal(0, new C3dPanelCmd(null).Run());
            }
            finally { global::CadHost.HostIO.Out = before; }
            Assert.DoesNotContain("FÜLLUNG", output.ToString());
        }
    }
}
