/*
 * These tests run mfaon.Program.Main in-process against a state file whose path is given in
 * MFAON_WMI_STATE, with console output captured. The tests expect these return codes: 2 after
 * enabling the cache (a restart is asked for), 0 after pinning a folder, 1 when the feature is
 * reported missing, and -1 when no path is given.
 */
using System;
using System.IO;
using Xunit;

namespace QuavaNor.Tests.Mfaon
{
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates the file; the constructor deletes it, so each test starts with
        /// no state unless it writes some.
        /// </summary>
        private readonly string _state = Path.GetTempFileName();
        private readonly TextWriter _console = Console.Out;
        private readonly StringWriter _out = new StringWriter();

        public ProgramTests()
        {
            File.Delete(_state);
            Environment.SetEnvironmentVariable("MFAON_WMI_STATE", _state);
            // Console output is redirected into _out for the assertions; Dispose restores the
            // original writer.
            Console.SetOut(_out);
        }

        public void Dispose()
        {
            Console.SetOut(_console);
            File.Delete(_state);
        }

        [Fact]
        public void FirstRunOnDisabledCacheEnablesItAndAsksForARestart()
        {
            Assert.Equal(2, mfaon.Program.Main(new[] { @"\\srv\share\plans" }));
            Assert.Contains("Invoking 'Enable'", _out.ToString());
            Assert.Contains("Enabled=True", File.ReadAllText(_state));
            // The first run only enables the cache; the given folder is not yet recorded in the
            // state.
            Assert.DoesNotContain(@"\\srv\share\plans", File.ReadAllText(_state));
        }

        [Fact]
        public void RunOnEnabledCachePinsTheFolderGivenWithTheKey()
        {
            // The state marks the cache as enabled and active, so the run goes straight to
            // pinning.
            File.WriteAllLines(_state, new[] { "Enabled=True", "Active=True" });
            Assert.Equal(0, mfaon.Program.Main(new[] { "-path", @"\\srv\share\plans" }));
            Assert.Contains(@"Paths = {\\srv\share\plans}", _out.ToString());
            Assert.Contains(@"Pinned=\\srv\share\plans", File.ReadAllText(_state));
        }

        [Fact]
        public void MissingOfflineFilesFeatureGivesOne()
        {
            File.WriteAllLines(_state, new[] { "Installed=False" });
            Assert.Equal(1, mfaon.Program.Main(new[] { "-path", @"C:\plans" }));
            Assert.Contains("Maybe the synchronization-feature has not been installed.", _out.ToString());
        }

        [Theory]
        [InlineData("")]
        [InlineData("-path")]
        [InlineData("-path -other")]
        public void MissingPathGivesMinusOne(string commandLine)
        {
            // Splitting drops empty entries, so "" becomes an empty array, and "-path -other" has
            // a key followed by another key instead of a path. The state file must never be
            // created in these cases.
            Assert.Equal(-1, mfaon.Program.Main(commandLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
            Assert.False(File.Exists(_state));
        }
    }
}
