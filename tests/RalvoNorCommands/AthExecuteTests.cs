using System.IO;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using RalvoNor.Commands;
using Xunit;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>ath_read_lsp_file: AthExecuteCmd.FindFile and ConvertToUtf8WithBom as AthCommands.AthLspLoad calls them.</summary>
    public class AthExecuteTests
    {
        private static string AthLspLoad(string fileName)
        {
            string path = AthExecuteCmd.FindFile(fileName);
            return path == null ? null : AthExecuteCmd.ConvertToUtf8WithBom(File.ReadAllBytes(path)).Replace("\r\n", "\n");
        }

        [Fact]
        public void ath_read_lsp_file_finds_the_file_in_the_support_paths_and_reads_it_as_UTF8()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cmds_support");
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "cmds_test.lsp"), new UTF8Encoding(false).GetBytes("(princ \"Maß\")\r\n(princ)\r\n"));
            string empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cmds_empty")).FullName;
            HostApplicationServices.Current.SetEnvironmentVariable("Support", empty + ";" + dir);

            Assert.Equal("\uFEFF(princ \"Maß\")\n(princ)\n", AthLspLoad("cmds_test.lsp"));
            Assert.Null(AthLspLoad("cmds_absent.lsp"));
        }
    }
}
