/*
 * Runs the test-commands plug-in inside the host shell and checks what it prints. Run feeds LISP
 * calls to a new shell that has loaded the AthCommands plug-in and then the test-commands
 * assembly. After cuts out the value the shell printed for one of those calls. Tests that call the
 * same function more than once vary its spacing, so each call text is distinct in the output.
 */
using System;
using System.IO;
using QuavaNor.Tests.RalvoNorStart;
using Xunit;

namespace QuavaNor.Tests.RalvoNorTestsInternal
{
    /// <summary>
    /// The test-commands plug-in (003) as the host shell runs it: RalvoNor.Tests.Internal.dll loaded beside RalvoNor.dll,
    /// its LISP functions called by name from the shell's input.
    /// </summary>
    [Collection("HostShell")]
    public class TestCommandsTests
    {
        static string Run(params string[] input)
        {
            RalvoNorStartTests.SetInstallFolder();
            var output = new StringWriter();
            // The input lines are joined with newlines and end with one, so the last call is a
            // full line. The shell's whole output is returned.
            var shell = new HostShell.Shell(new StringReader(string.Join("\n", input) + "\n"), output);
            shell.Load(typeof(NetCommands.AthCommandsPlugin).Assembly.Location);
            shell.Load(typeof(global::RalvoNor.Tests.Internal.TestCommands).Assembly.Location);
            shell.Run();
            return output.ToString();
        }

        /// <summary>The value the shell printed for the LISP call typed on the given line.</summary>
        static string After(string output, string call)
        {
            // The marker ends with the newline after the call, so "(cpl_dl_getpoint)" does not
            // match "(cpl_dl_getpoint )". IndexOf takes the first match, which is why repeated
            // calls differ only in spacing.
            string marker = "Befehl: " + call + Environment.NewLine;
            int i = output.IndexOf(marker, StringComparison.Ordinal);
            // When the call is not found, the whole output becomes the failure message and shows
            // what the shell printed instead.
            Assert.True(i >= 0, output);
            string rest = output.Substring(i + marker.Length);
            // The value is the trimmed text up to the next prompt, so a prompt must follow the
            // call in the output. For "(DWGcreated)" that text is the quoted string TEST_PASSED.
            return rest.Substring(0, rest.IndexOf("Befehl: ", StringComparison.Ordinal)).Trim();
        }

        [Fact]
        public void DWGcreated_answers_TEST_PASSED()
        {
            Assert.Equal("\"TEST_PASSED\"", After(Run("(DWGcreated)"), "(DWGcreated)"));
        }

        [Fact]
        public void Test2_answers_the_stopwatch_milliseconds_of_a_watch_never_started()
        {
            Assert.Equal("0", After(Run("(Test2)"), "(Test2)"));
        }

        [Fact]
        public void CreateBarsTimeTest_stops_when_the_catalogue_lacks_its_bar_definition()
        {
            Assert.Equal("\"preselection is null\"", After(Run("(CreateBarsTimeTest)"), "(CreateBarsTimeTest)"));
        }

        [Fact]
        public void CreateBarsTimeTest_makes_its_thousand_bars_from_the_catalogue_definition_then_times_them()
        {
            var data = new Cpl_Net.DataItem();
            data.set(new[] { "", "TYPE" }, "BAR");
            data.set(new[] { "", "NAME" }, "HRL_18233");
            // Puts a BAR item named HRL_18233 into the process-wide configuration under the
            // catalogue folders HEROAL_C_50 and HE-02. Without it the command answers
            // "preselection is null", as the test before this one expects.
            Cpl_Net.Main.cfgSet(new[] { "*ATE*", "BAR", "FOLDER:HEROAL_C_50", "FOLDER:HE-02", "BAR:HRL_18233" }, data);
            try
            {
                string result = After(Run("(CreateBarsTimeTest)"), "(CreateBarsTimeTest)");
                // the 1000 bars are made (the count passes); the time check wants 26 to 46 s
                Assert.StartsWith("\"creation time too long: needed time = ", result);
            }
            finally
            {
                // Setting the whole HEROAL_C_50 folder to null takes the bar back out even when
                // the run fails, so other tests see the catalogue without it.
                Cpl_Net.Main.cfgSet(new[] { "*ATE*", "BAR", "FOLDER:HEROAL_C_50" }, null);
            }
        }

        [Fact]
        public void cpl_dl_getpoint_hands_the_prepared_bar_points_in_turn()
        {
            // CreateBarsTimeTest runs first to prepare the answers. The three getpoint calls then
            // get three points in turn: the origin, then 100 along X, then 100 along Y.
            string output = Run("(CreateBarsTimeTest)", "(cpl_dl_getpoint)", "(cpl_dl_getpoint )", "(cpl_dl_getpoint  )");
            Assert.Equal("(0.0 0.0 0.0)", After(output, "(cpl_dl_getpoint)"));
            Assert.Equal("(100.0 0.0 0.0)", After(output, "(cpl_dl_getpoint )"));
            Assert.Equal("(0.0 100.0 0.0)", After(output, "(cpl_dl_getpoint  )"));
        }

        [Fact]
        public void cpl_dl_entsel_keeps_answering_its_one_prepared_prompt()
        {
            string output = Run("(CreateBarsTimeTest)", "(cpl_dl_entsel)", "(cpl_dl_entsel )");
            // Both calls get the same prompt, unlike getpoint, whose prepared points are handed
            // out one after another.
            Assert.Equal("\"Punkte\"", After(output, "(cpl_dl_entsel)"));
            Assert.Equal("\"Punkte\"", After(output, "(cpl_dl_entsel )"));
        }

        [Fact]
        public void cpl_dl_getkword_answers_nil_for_the_star_joint_prompt()
        {
            Assert.Equal("nil", After(Run("(CreateBarsTimeTest)", "(cpl_dl_getkword)"), "(cpl_dl_getkword)"));
        }

        [Fact]
        public void TestInit_drops_the_prepared_answers_so_a_prompt_then_fails_in_the_shell()
        {
            // TestInit after the preparing command takes the prepared answers away. The shell then
            // prints getpoint's NullReferenceException as an error line and still goes on to
            // answer DWGcreated.
            string output = Run("(CreateBarsTimeTest)", "(TestInit \"C:/Drawings/Test.dwg\")", "(cpl_dl_getpoint)", "(DWGcreated)");
            Assert.Equal("nil", After(output, "(TestInit \"C:/Drawings/Test.dwg\")"));
            Assert.Contains("; Fehler in cpl_dl_getpoint: NullReferenceException", After(output, "(cpl_dl_getpoint)"));
            Assert.Equal("\"TEST_PASSED\"", After(output, "(DWGcreated)"));
        }

        [Fact]
        public void CreateBlockUnitsTest_finds_the_assembly_blocks_in_inches_and_millimetres_25_4_apart()
        {
            // no assembly picked: the second look for one makes it (editObj with createNew)
            string output = Run("(CreateBlockUnitsTest \"x\")", "(DWGcreated)");
            Assert.EndsWith("\"TEST_PASSED\"", After(output, "(CreateBlockUnitsTest \"x\")"));
            Assert.Equal("\"TEST_PASSED\"", After(output, "(DWGcreated)"));
        }
    }
}
