// Stand-in for the kernel's IFC export map (ifc_export_map): lays a build project's tree out in the
// configuration as *IFC_OBJECTS*, the tree the IFC/BIM export reads: one node per item under its
// parent, keyed by the item's handle, whose "" entry holds TYPE (the item's build type, GROUP for
// groups and lots), CPOS (its name) and GEN0 (the item's record: LABEL, ORDER, …).
namespace Cpl_Net
{
    public static partial class Main
    {
        public static void ifc_export_map(Ename project)
        {
            if (Ename.isNullOrEmpty(project)) return;
            foreach (var element in IfcMapElements(project))
                IfcMapNode(new object[] { "*IFC_OBJECTS*" }, element);
        }

        private static Ename[] IfcMapElements(Ename item)
        {
            var elements = new Ename[0];
            var data = IfcMapRecord(item);
            return data != null && data.get("EL", ref elements) && elements != null ? elements : new Ename[0];
        }

        private static DataItem IfcMapRecord(Ename item)
        {
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kRead, item);
            var data = fp?.get(null);
            DtaFilePointer.close(ref fp);
            return data;
        }

        private static void IfcMapNode(object[] parent, Ename item)
        {
            var data = IfcMapRecord(item);
            if (data == null) return;
            string buildType = "", type = "", name = "";
            data.get(new object[] { "", "TYPE" }, ref buildType);
            data.get("TYPE", ref type);
            data.get("NAME", ref name);
            var path = new object[parent.Length + 1];
            parent.CopyTo(path, 0);
            path[parent.Length] = item.e0.ToString("X");
            bool group = buildType == "GROUP" || buildType == "LOT";
            cfgSet(new object[] { path, "", "TYPE" }, group ? "GROUP" : type);
            cfgSet(new object[] { path, "", "CPOS" }, name);
            cfgSet(new object[] { path, "", "GEN0" }, data);
            foreach (var element in IfcMapElements(item)) IfcMapNode(path, element);
        }
    }
}
