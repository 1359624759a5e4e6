// Stand-in for the kernel's Main members that the build tree's objects answer (used by
// ElevationDistributeDlg, BuildSelectDlg and the other build dialogs): the objects of the
// drawing's BUILD_PROJECT tree keep their parent in the record's TOP entry (the tree view and the
// distribute dialog's key walk read it so) and the project, the tree's root, is typed PROJECT.
// The records are read as the pointers open on them hold them (a new record is still open while
// the build dialog updates it).
namespace Cpl_Net
{
    public static partial class Main
    {
        /// <summary>The project the build object belongs to: the root its TOP entries lead to; an empty name where that is no project.</summary>
        public static Ename buildObjProject(Ename obj)
        {
            Ename e = obj;
            while (!Ename.isNullOrEmpty(e))
            {
                var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kRead, e);
                DataItem d = fp.get(null);
                Ename top = new Ename();
                if (d.get("TOP", ref top) && !Ename.isNullOrEmpty(top))
                {
                    e = top;
                    continue;
                }
                string type = "";
                d.get(new object[] { "", "TYPE" }, ref type);
                return type == "PROJECT" ? e : new Ename();
            }
            return new Ename();
        }
    }
}
