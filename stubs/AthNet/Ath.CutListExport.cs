// Stand-in for the kernel's cut-list export of a project (Ath.exportFile with ExportType.CUT_XML_ALL):
// writes the project's build record and, depth first, the records of the items under it (their EL
// lists, and the lots of their SUB lists) to the file named in the configuration at *BUILD*/TARGET,
// in the kernel stand-in's XML data format.
using Cpl_Net;

namespace Ath_Net
{
    public static partial class Ath
    {
        private static bool ExportCutXml(Ename project)
        {
            string target = "";
            if (Ename.isNullOrEmpty(project) || !Main.cfgGet(new object[] { "*BUILD*", "TARGET" }, ref target) || string.IsNullOrEmpty(target)) return false;
            var output = DtaFilePointer.open(DtaType.PRJ, DtaFilePointer.kReadWrite, System.IO.Path.GetFullPath(target));
            int count = 0;
            AddRecord(output, "PROJECT", project, ref count);
            DtaFilePointer.close(ref output);
            return true;
        }

        private static void AddRecord(DtaFilePointer output, string key, Ename item, ref int count)
        {
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kRead, item);
            var data = fp?.get(null);
            DtaFilePointer.close(ref fp);
            if (data == null) return;
            output.set(key, data);
            foreach (var list in new[] { "EL", "SUB" })
            {
                var elements = new Ename[0];
                if (!data.get(list, ref elements) || elements == null) continue;
                foreach (var element in elements) AddRecord(output, "ITEM" + (++count), element, ref count);
            }
        }
    }
}
