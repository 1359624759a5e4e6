using System;
using System.IO;
using Cpl_Net;
using QuavaNor.Tests.RalvoNorStart;
using RalvoNor.Commands;
using Xunit;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>ath_projects_export and ath_get_invalid_projects (ProjectExportCmd) over the drawing's BUILD_PROJECT dictionary.</summary>
    [Collection("HostShell")]
    public class ProjectExportTests
    {
        private static readonly DataKey ProjectType = new DataKey(new[] { "", "TYPE" });
        private static long _next = 0x6D32000000;

        private static void Write(Ename e, params object[] keysAndValues)
        {
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kReadWrite, e);
            for (int i = 0; i < keysAndValues.Length; i += 2)
                fp.set(keysAndValues[i], keysAndValues[i + 1]);
            DtaFilePointer.close(ref fp);
        }

        private static Ename Project(string name, params Ename[] items)
        {
            Ename id = null;
            Assert.True(Main.dictXRec(ref id, new[] { "BUILD_PROJECT", name }, true));
            Write(id, ProjectType, "PROJECT", "NAME", name, "EL", items);
            return id;
        }

        private static Ename Bar(double length)
        {
            var bar = new Ename(++_next);
            Write(bar, ProjectType, "", "TYPE", "BAR", "LEN", length, "NBR", 1);
            return bar;
        }

        // A project's items are written with those of its lots.
        [Fact]
        public void ath_projects_export_writes_one_cut_list_file_per_project_and_clears_the_target()
        {
            var project = Project("PX1", Bar(1250.0));
            var lot = new Ename(++_next);
            Write(lot, ProjectType, "LOT", "NAME", "LX1", "TOP", project, "EL", new[] { Bar(870.0) });
            Write(project, "SUB", new[] { lot });
            string dir = Path.Combine(Path.GetTempPath(), "cmds_prj_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);

            Assert.Null(AthJob.Call("ath_projects_export", dir, "A"));

            string xml = File.ReadAllText(Path.Combine(dir, "A_PX1.xml"));
            Assert.Contains("PX1", xml);
            Assert.Contains("1250", xml);
            Assert.Contains("LX1", xml);
            Assert.Contains("870", xml);
            Assert.Null(Main.cfgGet(new object[] { "*BUILD*", "TARGET" }));
            Assert.Null(AthJob.Call("ath_get_invalid_projects"));
        }

        [Fact]
        public void ath_projects_export_refuses_a_folder_that_does_not_exist()
        {
            var cmd = new ProjectExportCmd { ExportPath = Path.Combine(Path.GetTempPath(), "cmds_missing_" + Guid.NewGuid().ToString("N")), FilePrefix = "A" };
            Assert.Throws<ArgumentException>(() => cmd.Run(null));
        }
    }
}
