using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Xunit;

namespace QuavaNor.Tests.CadHost
{
    /// <summary>A plug-in for the shell test: counts its starts and adds up the numbers given to it.</summary>
    public class ShellTestPlugin : IExtensionApplication
    {
        public static int Started;
        public void Initialize() { Started++; }
        public void Terminate() { }

        [LispFunction("h1_sum")]
        public ResultBuffer Sum(ResultBuffer args)
        {
            double sum = args.AsArray().Where(v => v.Value is short || v.Value is double).Sum(v => System.Convert.ToDouble(v.Value));
            return new ResultBuffer(new TypedValue((int)LispDataType.Text, "sum"), new TypedValue((int)LispDataType.Double, sum));
        }
    }

    [Collection("HostShell")]
    public class ShellTests
    {
        [Fact]
        public void Shell_loads_a_plugin_calls_Initialize_and_a_LISP_function_and_reports_a_failing_call()
        {
            int before = ShellTestPlugin.Started;
            var output = new StringWriter();
            var shell = new HostShell.Shell(new StringReader("(h1_sum 1 2.5 \"x\")\n(h1_sum)\n"), output);
            shell.Load(typeof(ShellTestPlugin).Assembly.Location);
            shell.Run();

            Assert.Equal(before + 1, ShellTestPlugin.Started);
            Assert.Contains("(\"sum\" 3.5)", output.ToString());
            Assert.Contains("; Fehler", output.ToString());
        }
    }
}
