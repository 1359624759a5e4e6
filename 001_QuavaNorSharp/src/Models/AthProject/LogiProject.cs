/*
 * Adds a source-availability flag to a project, based on whether the project's stored GUID appears
 * in a configuration list. The GUID is read once in the constructor, and only for root projects
 * that have an id. Availability is computed at construction and again whenever
 * UpdateSourceAvailable is called. Listeners are notified only when the flag actually flips.
 */
using Cpl_Net;
using System;
using System.Linq;

namespace QuavaNorSharp.Models.AthProject
{
    public class LogiProject : Project
    {
        public const string NameOfIsSourceAvailable = "IsSourceAvailable";

        private string _Guid;
        private bool _IsSourceAvailable;
        /// <summary>
        /// Shared by every instance: each call to UpdateSourceAvailable refills this array for all
        /// projects.
        /// </summary>
        private static object[] availableLogiProjects = new object[] { };
        private static readonly DataKey _KeyGUID = new DataKey(
            "GUID");

        /// <summary>
        /// Initializes a new instance of the <see cref="LogiProject"/> class.
        /// </summary>
        /// <param name="build">the id this item represents in the AutoCAD file</param>
        public LogiProject(Ename build)
            : base(build, true)
        {
            // Non-root projects, or projects without an id, keep a null GUID.
            if (!Ename.isNullOrEmpty(Id) && _IsRoot)
            {
                var logiPrj = DtaFilePointer.open(
                    DtaType.Project, DtaFilePointer.kRead, Id);
                logiPrj.get(_KeyGUID, ref _Guid);
                DtaFilePointer.close(ref logiPrj);
            }

            // FastMode is forced on only for the availability check, and the caller's previous
            // value is restored afterwards.
            var fastMode = FastMode;
            FastMode = true;
            UpdateSourceAvailable();
            FastMode = fastMode;
        }

        public bool IsSourceAvailable
        {
            get
            {
                return _IsSourceAvailable;
            }
        }

        public void UpdateSourceAvailable()
        {
            bool available;
            // The flag is true only when the configuration lookup succeeds and its list contains
            // this GUID. A failed lookup always yields false.
            if (Main.cfgDir("*LOGI_PROJECT*", ref availableLogiProjects))
            {
                available = availableLogiProjects.Contains(_Guid);
            }
            else
            {
                available = false;
            }
            if (_IsSourceAvailable != available)
            {
                _IsSourceAvailable = available;
                NotifyPropertyChanged(NameOfIsSourceAvailable);
            }
        }
    }
}
