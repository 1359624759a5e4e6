// Stand-in for the kernel's IFC export map (ifc_export_map): lays a build project's tree out in the
// configuration as *IFC_OBJECTS*, the tree the IFC/BIM export reads: the project its one root, below
// it one node per item under its parent (the lots of its SUB list, the groups and objects of its EL
// list), keyed by the item's handle. A node's "" entry holds TYPE and its record: the project (TYPE
// BUILD), its lots and groups (GROUP) with CPOS (their name) and GEN0 (the record: NAME, LABEL,
// ORDER, …); an object with its type and its record as GEN, which the export reads as an object with
// geometry; a bar besides its body (SOLID: its definition's cross-section, outer loop, drawn out along
// Z by the bar's length, made in a block of the drawing), where that lies (MTX: from its start point,
// Z along its axis) and its colour (COLOR).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cpl_Net
{
    public static partial class Main
    {
        public static void ifc_export_map(Ename project)
        {
            if (Ename.isNullOrEmpty(project)) return;
            Ename block = null;
            IfcMapNode(new object[] { "*IFC_OBJECTS*" }, project, ref block);
        }

        private static Ename[] IfcMapElements(DataItem data)
        {
            var all = new List<Ename>();
            foreach (var list in new[] { "SUB", "EL" })
            {
                var elements = new Ename[0];
                if (data.get(list, ref elements) && elements != null) all.AddRange(elements.Where(e => !all.Contains(e)));
            }
            return all.ToArray();
        }

        private static DataItem IfcMapRecord(Ename item)
        {
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kRead, item);
            var data = fp?.get(null);
            DtaFilePointer.close(ref fp);
            return data;
        }

        private static void IfcMapNode(object[] parent, Ename item, ref Ename block)
        {
            var data = IfcMapRecord(item);
            if (data == null) return;
            string buildType = "", name = "";
            data.get(new object[] { "", "TYPE" }, ref buildType);
            data.get("NAME", ref name);
            var path = new object[parent.Length + 1];
            parent.CopyTo(path, 0);
            path[parent.Length] = item.e0.ToString("X");
            if (buildType == "PROJECT" || buildType == "GROUP" || buildType == "LOT")
            {
                cfgSet(new object[] { path, "", "TYPE" }, buildType == "PROJECT" ? "BUILD" : "GROUP");
                cfgSet(new object[] { path, "", "CPOS" }, name);
                if (data.get("CPOS") == null) data.set("CPOS", name);
                cfgSet(new object[] { path, "", "GEN0" }, data);
            }
            else
            {
                string type = (string)lobjType(data);
                cfgSet(new object[] { path, "", "TYPE" }, type);
                cfgSet(new object[] { path, "", "GEN" }, data);
                if (type == "BAR") IfcMapBar(path, item, data, ref block);
            }
            foreach (var element in IfcMapElements(data)) IfcMapNode(path, element, ref block);
        }

        /// <summary>A bar's body, where it lies and its colour, as the export reads them (SOLID, MTX, COLOR).</summary>
        private static void IfcMapBar(object[] path, Ename bar, DataItem data, ref Ename block)
        {
            if (!(Obj(bar.ToObjectId()) is Curve axis)) return;
            var start = new Point3d(axis.StartPoint.X, axis.StartPoint.Y, axis.StartPoint.Z);
            var along = new Vector3d(start, new Point3d(axis.EndPoint.X, axis.EndPoint.Y, axis.EndPoint.Z));
            if (along.length() == 0.0) return;
            cfgSet(new object[] { path, "", "MTX" }, new Matrix3d().setToPlaneToWorld(along).setTranslation(start.asVector()));
            var colour = new Color(axis.ColorIndex);
            if (colour.isByLayer()) layerColor(ref colour, axis.Layer);
            cfgSet(new object[] { path, "", "COLOR" }, colour);

            // the cross-section of its definition, in the drawing's unit (as barCsBlk0 reads it)
            Ename definition = null;
            if (!data.get(new object[] { "", "DEF" }, ref definition) || Ename.isNullOrEmpty(definition)) return;
            var section = EntityData.Load(definition);
            lUnit unit = acadUnitGet();
            if (!lobjUnit(section, ref unit)) section.get("UNIT", ref unit);
            double f = 1.0;
            acad_unit_cv(ref f, unit, acadUnitGet());
            var loops = new List<VertexArray>();
            asmChains(section, new Matrix3d().setToScaling(f), true, loops, 0);
            var outline = new Vertex2Array();
            foreach (var loop in loops) outline.append(loop);
            var made = new List<Entity>();
            asmExtrude(new DataItem(outline), along.length(), new Matrix3d(), made);
            if (made.Count == 0) return;
            if (Ename.isNullOrEmpty(block))
            {
                using (var t = Dwg.TransactionManager.StartTransaction())
                {
                    var btr = new BlockTableRecord { Name = "*U" };
                    ((BlockTable)t.GetObject(Dwg.BlockTableId, OpenMode.ForWrite)).Add(btr);
                    t.AddNewlyCreatedDBObject(btr, true);
                    t.Commit();
                    block = new Ename(btr.ObjectId);
                }
            }
            cfgSet(new object[] { path, "", "SOLID" }, asmAppend(block, made));
        }
    }
}
