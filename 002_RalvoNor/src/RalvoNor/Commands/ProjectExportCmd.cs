/*
 * Exports every stored build project whose tree items are all valid to its own XML file in a given
 * folder. Run first checks the folder and the file prefix. It then gathers project ids from the
 * "BUILD_PROJECT" dictionary and sets a shared target configuration entry to each file's path
 * before exporting that project. The entry is cleared afterwards. GetInvalidProjects applies the
 * same validity check to list the projects that would be skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuavaNorSharp.Models.AthProject;
using Ath_Net;
using Cpl_Net;

namespace RalvoNor.Commands
{
    internal class ProjectExportCmd : BRAVATEC.ICommand
    {
        private bool _Active;

        #region Methods
        public bool Active() => _Active;

        public string ExportPath { get; set; }
        public string FilePrefix { get; set; }

        public int Run(string helpTopic = null)
        {
            // Both checks run before any project is touched. A bad argument throws without
            // changing the target entry.
            if (!ValidatePath(ExportPath)) throw new ArgumentException("parameter 1: invalid path");
            if (!ValidateFile(FilePrefix)) throw new ArgumentException("parameter 2: invalid file name");

            var projectIds = GetProjectIds();
            var target = new DataKey(new object[] { "*BUILD*", "TARGET" });
            try
            {
                foreach (var id in projectIds)
                {
                    string projectName;
                    // Projects with any invalid tree item are skipped silently. Callers can find
                    // them through GetInvalidProjects.
                    if (!IsProjectValid(id, out projectName)) continue;
                    // For example, prefix "job" and project "Hall" give "job_Hall.xml" inside
                    // ExportPath.
                    var fileName = FilePrefix + "_" + projectName + ".xml";
                    var path = System.IO.Path.Combine(ExportPath, fileName);
                    Main.cfgSet(target, path);
                    Ath.exportFile(id, ExportType.CUT_XML_ALL);
                }
            }
            finally
            {
                // Runs even when an export throws, so the target entry is not left pointing at the
                // last file.
                Main.cfgSet(target, null);
            }

            return 0;
        }

        private List<Ename> GetProjectIds()
        {
            var ids = new List<Ename>();

            // Only names for which dictXRec returns true contribute an id. Any other entry is left
            // out of both export and validation.
            var names = Main.dictDir("BUILD_PROJECT");
            foreach (var name in names)
            {
                var path = new[] { "BUILD_PROJECT", name };
                Ename id = null;
                if (Main.dictXRec(ref id, path, false)) ids.Add(id);
            }

            return ids;
        }

        /// <summary>
        /// Null fails this check, but an empty prefix passes because it contains no invalid
        /// characters. It would produce names such as "_Hall.xml".
        /// </summary>
        private bool ValidateFile(string filePrefix)
        {
            if (filePrefix is null) return false;

            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
            var containsInvalidChars = invalidFileNameChars.Any(c => filePrefix.Contains(c));
            if (containsInvalidChars) return false;

            return true;
        }

        /// <summary>
        /// Besides rejecting null and invalid characters, this requires the directory to already
        /// exist. It is never created.
        /// </summary>
        private bool ValidatePath(string exportPath)
        {
            if (exportPath is null) return false;

            char[] invalidPathChars = System.IO.Path.GetInvalidPathChars();
            var containsInvalidChars = invalidPathChars.Any(c => exportPath.Contains(c));
            if (containsInvalidChars) return false;

            if (!System.IO.Directory.Exists(exportPath)) return false;

            return true;
        }

        internal List<string> GetInvalidProjects()
        {
            var invalidProjects = new List<string>();

            var ids = GetProjectIds();
            foreach (var id in ids)
            {
                string projectName;
                if (!IsProjectValid(id, out projectName))
                    invalidProjects.Add(projectName);
            }

            return invalidProjects;
        }

        /// <summary>
        /// The project is loaded and updated before its name is read, so the name is returned even
        /// when the result is false. A project with no tree items counts as valid.
        /// </summary>
        private bool IsProjectValid(Ename id, out string projectName)
        {
            var project = new Project(id, true);
            project.Update(false);
            projectName = project.Name;

            var items = QuavaNorSharp.Models.AthProject.Model.Requester.GetTreeItems<Item>(project, true);
            if (items.Any(i => !i.IsValid)) return false;

            return true;
        }
        #endregion Methods
    }
}
