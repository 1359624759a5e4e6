/*
 * Writes an LSP file without a byte order mark to a temp folder, points the host's Support
 * variable at a list of folders, and calls the jobs through AthJob.Call. The file-select test
 * swaps console input and output and starts the dialog robot, stopping it and restoring both in
 * finally, so later tests in the collection are unaffected.
 */
using System.IO;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using QuavaNor.Tests.RalvoNorStart;
using Xunit;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>ath_read_lsp_file and ath_select_file (AthExecuteCmd.FindFile and ConvertToUtf8WithBom) through AthCommands.</summary>
    [Collection("HostShell")]
    public class AthExecuteTests
    {
        private static string LspFile(string dir)
        {
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "cmds_test.lsp");
            // UTF-8 without a BOM, with a non-ASCII character and CRLF line ends, so the expected
            // text shows the job adds a BOM and turns CRLF into LF.
            File.WriteAllBytes(path, new UTF8Encoding(false).GetBytes("(princ \"Maß\")\r\n(princ)\r\n"));
            return path;
        }

        [Fact]
        public void ath_read_lsp_file_finds_the_file_in_the_support_paths_and_reads_it_as_UTF8()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cmds_support");
            LspFile(dir);
            string empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cmds_empty")).FullName;
            // Support holds folders separated by semicolons; an empty folder comes first, so the
            // search must go on to the second.
            HostApplicationServices.Current.SetEnvironmentVariable("Support", empty + ";" + dir);

            Assert.Equal("\uFEFF(princ \"Maß\")\n(princ)\n", AthJob.Call("ath_read_lsp_file", "cmds_test.lsp"));
            // A file found in no support folder answers null.
            Assert.Null(AthJob.Call("ath_read_lsp_file", "cmds_absent.lsp"));
        }

        // A support folder that does not exist is passed over: the file in a later one is found.
        [Fact]
        public void ath_read_lsp_file_passes_over_a_support_folder_that_does_not_exist()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cmds_support");
            LspFile(dir);
            string missing = Path.Combine(Path.GetTempPath(), "cmds_no_such_folder");
            HostApplicationServices.Current.SetEnvironmentVariable("Support", missing + ";" + dir);

            Assert.Equal("\uFEFF(princ \"Maß\")\n(princ)\n", AthJob.Call("ath_read_lsp_file", "cmds_test.lsp"));
        }

        [Fact]
        public void ath_select_file_cancelled_answers_nil()
        {
            var input = global::CadHost.HostIO.In;
            // The input line *cancel* and the started DialogRobot take the user's place; output
            // goes to a StringWriter instead of the console.
            global::CadHost.HostIO.In = new StringReader("*cancel*\n");
            var output = global::CadHost.HostIO.Out;
            global::CadHost.HostIO.Out = new StringWriter();
            HostShell.DialogRobot.Start();
            try
            {
                Assert.Null(AthJob.Call("ath_select_file"));
            }
            finally
            {
                HostShell.DialogRobot.Stop();
                global::CadHost.HostIO.In = input;
                global::CadHost.HostIO.Out = output;
            }
        }
    }
}
