// Stand-in for the kernel's Main members that answer what a build object holds, from the records of
// the project tree (the build dialogs and the project browser write them): a project, lot or group
// lists its lots in SUB and its groups and positions in EL; a position stands for the drawing
// objects of its ENT list, a reference (SUBTYPE XREF) for those of the position it refers to (XREF).
// buildObjRefs: the positions under a build object, through its groups and lots; buildRefsTotal:
// the drawing objects they stand for. The project audit (ath_build_audit2) reads those objects as a
// map class (the object's TYPE) / definition (the handle of its DEF, else its own) / ORDER (the
// item numbers its objects carry), REF (its objects), LABEL (the definition's label); the numbers
// the audit assigns are written as the ORDER of the objects the map (kept at *BUILD_AUDIT*/MAP)
// lists for the definition.
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
    public static partial class Main
    {
        private static DataItem BuildRecord(Ename e)
        {
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kRead, e);
            var data = fp?.get(null) ?? new DataItem();
            DtaFilePointer.close(ref fp);
            return data;
        }

        /// <summary>The positions under the build object, depth first.</summary>
        public static void buildObjRefs(Ename build, ref Ename[] refs)
        {
            var found = new List<Ename>();
            BuildPositions(build, found, new HashSet<Ename>());
            refs = found.ToArray();
        }

        private static void BuildPositions(Ename build, List<Ename> found, HashSet<Ename> seen)
        {
            if (Ename.isNullOrEmpty(build) || !seen.Add(build)) return;
            var data = BuildRecord(build);
            foreach (var list in new[] { "EL", "SUB" })
            {
                var children = new Ename[0];
                if (!data.get(list, ref children) || children == null) continue;
                foreach (var child in children)
                {
                    string type = "";
                    BuildRecord(child).get(new object[] { "", "TYPE" }, ref type);
                    if (type == "GROUP" || type == "LOT") BuildPositions(child, found, seen);
                    else if (!Ename.isNullOrEmpty(child) && !found.Contains(child)) found.Add(child);
                }
            }
        }

        /// <summary>The drawing objects the positions stand for.</summary>
        public static Ename[] buildRefsTotal(Ename[] refs)
        {
            var objects = new List<Ename>();
            foreach (var position in refs ?? new Ename[0])
            {
                var data = BuildRecord(position);
                string subType = "";
                var original = new Ename();
                if (data.get(new object[] { "", "SUBTYPE" }, ref subType) && subType == "XREF" && data.get("XREF", ref original))
                    data = BuildRecord(original);
                var entities = new Ename[0];
                if (data.get("ENT", ref entities) && entities != null)
                    objects.AddRange(entities.Where(e => !Ename.isNullOrEmpty(e) && !objects.Contains(e)));
            }
            return objects.ToArray();
        }

        /// <summary>The item numbers of the project's objects by class and definition; null where it has no objects.</summary>
        public static DataItem buildAuditOrderMap(Ename project)
        {
            var refs = new Ename[0];
            buildObjRefs(project, ref refs);
            var objects = buildRefsTotal(refs);
            if (objects.Length == 0) return null;
            var map = new DataItem();
            foreach (var obj in objects)
            {
                var data = EntityData.Load(obj);
                string type = (string)lobjType(data), order = "", label = "";
                if (type.Length == 0) continue;
                var definition = new Ename();
                if (!data.get(new object[] { "", "DEF" }, ref definition) || Ename.isNullOrEmpty(definition)) definition = obj;
                object[] key = { type, definition.e0.ToString("X") };
                var numbers = new string[0];
                map.get(new object[] { key, "ORDER" }, ref numbers);
                if (data.get("ORDER", ref order) && order.Length > 0 && !numbers.Contains(order))
                    numbers = numbers.Concat(new[] { order }).ToArray();
                map.set(new object[] { key, "ORDER" }, numbers);
                var listed = new Ename[0];
                map.get(new object[] { key, "REF" }, ref listed);
                map.set(new object[] { key, "REF" }, listed.Concat(new[] { obj }).ToArray());
                label = objLabel(EntityData.Load(definition));
                map.set(new object[] { key, "LABEL" }, label.Length > 0 ? label : objLabel(data));
            }
            return map;
        }

        /// <summary>Gives the objects of the class's definition (as the audit's map lists them) the item number.</summary>
        public static void buildAuditOrderSet(object objClass, object objKey, object order)
        {
            var objects = new Ename[0];
            if (!cfgGet(new object[] { "*BUILD_AUDIT*", "MAP", objClass, objKey, "REF" }, ref objects) || objects == null) return;
            foreach (var obj in objects)
            {
                var fp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, obj);
                fp?.set("ORDER", order);
                DtaFilePointer.close(ref fp);
            }
        }
    }
}
