// Stand-in for the kernel's Main (native core behind Cpl_Net): its object generator as far as the
// assembly editors (002 AsmDefEditorACADVM.CreateBlock, BarBgrACADVM) call it, making an object's
// data into a block of the drawing.
// obj_make into a block: an assembly (TYPE BGR) part by part, each extrusion its outline (BT: a
// region, a chain or an OUTLINE rectangle BASE, PARM1 x PARM2) drawn out along its Z by LEN, placed by
// the part's ORIG/HVC/SCAL (older data: MOV/ROT/XMIR); groups and compounds as their referenced
// assembly (BGR), scaled from its unit into the assembly's. Data without TYPE BGR is one extrusion of
// the region it holds (BT, REGION or its own value) by LEN or HEIGHT. The solids are closed prisms of
// the outer loop of each region (holes are left out), made through the host's mesh-to-solid.
// Catalogue parts (standard parts, drills, screwed joints) and slice planes, and parts that
// subtract or intersect, are not made: the stand-in holds no catalogue and does no booleans.
// barCsBlk0: the bar's cross-section, every closed chain in its block data placed by its part's
// TRANSLATION/ROTATION/SCALE, as closed polylines of an anonymous block in the drawing's unit (the
// data's INSUNIT or UNIT); NO_AXIS leaves out the parts of TYPE AXIS.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cpl_Net
{
    public static partial class Main
    {
        /// <summary>Makes the object of the data into the given block, placed by the transformation;
        /// the last entity made, or a null name when the data holds no geometry the generator knows.</summary>
        public static Ename obj_make(DataItem data, Matrix3d transformation, Ename block)
        {
            var made = new List<Entity>();
            if (data != null)
            {
                var m = transformation ?? new Matrix3d();
                if (asmType(data) == "BGR")
                    asmMake(data, m, made, 0);
                else
                    asmExtrude(data, asmLength(data, asmValue(data, "HEIGHT")), m, made);
            }
            return asmAppend(block, made);
        }

        /// <summary>The block of a bar's cross-section from its block data and attributes: the name of
        /// the anonymous block made, or null when the data holds no closed outline.</summary>
        public static string barCsBlk0(DataItem block, DataItem attributes)
        {
            if (block == null)
                return null;
            bool noAxis = false;
            if (attributes != null)
                attributes.get("NO_AXIS", ref noAxis);
            lUnit unit = acadUnitGet();
            if (!lobjUnit(block, ref unit))
                block.get("UNIT", ref unit);
            double f = 1.0;
            acad_unit_cv(ref f, unit, acadUnitGet());
            var loops = new List<VertexArray>();
            asmChains(block, new Matrix3d().setToScaling(f), noAxis, loops, 0);
            if (loops.Count == 0)
                return null;
            var db = HostApplicationServices.WorkingDatabase;
            using (var t = db.TransactionManager.StartTransaction())
            {
                var btr = new BlockTableRecord { Name = "*U" };
                var bt = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForWrite);
                bt.Add(btr);
                t.AddNewlyCreatedDBObject(btr, true);
                foreach (var loop in loops)
                {
                    var pl = new Polyline();
                    for (int i = 0; i < loop.len(); i++)
                    {
                        var v = loop.getVertex(i);
                        pl.AddVertexAt(i, new Autodesk.AutoCAD.Geometry.Point2d(v.p1.x, v.p1.y), v.bulg, 0, 0);
                    }
                    pl.Elevation = loop.getVertex(0).p1.z;
                    pl.Closed = true;
                    btr.AppendEntity(pl);
                    t.AddNewlyCreatedDBObject(pl, true);
                }
                t.Commit();
                return btr.Name;
            }
        }

        // ---- assemblies ----

        static string asmType(DataItem d)
        {
            string t = "";
            if (!d.get("TYPE", ref t))
                d.get(new object[] { "", "TYPE" }, ref t);
            return t ?? "";
        }

        static object asmValue(DataItem d, string key)
        {
            var item = d?.get(key);
            return item?.Value;
        }

        static bool asmFlag(DataItem d, string key, bool dflt)
        {
            bool b = dflt;
            return d.get(key, ref b) ? b : dflt;
        }

        static double asmLength(DataItem d, object dflt)
        {
            double len = 0;
            if (d.get("LEN", ref len) || d.get("S", ref len))
                return len;
            return dflt is IConvertible c ? c.ToDouble(System.Globalization.CultureInfo.InvariantCulture) : 0.0;
        }

        /// <summary>The parts of an assembly (every key but the assembly's own entry ""), each by its kind.</summary>
        static void asmMake(DataItem asm, Matrix3d m, List<Entity> made, int depth)
        {
            if (depth > 16)
                return;
            lUnit unit = lUnit.CM;
            lobjUnit(asm, ref unit);
            object[] keys = null;
            asm.getKeyList(ref keys);
            foreach (var key in keys ?? new object[0])
            {
                if (string.IsNullOrWhiteSpace(DataItem.KeyText(key)))
                    continue;
                var part = asm.get(new object[] { key });
                if (part == null || !part.isDir())
                    continue;
                if (!asmFlag(part, "V3D", true) || asmFlag(part, "SUBTRACT", false) || asmFlag(part, "SECTION", false))
                    continue;
                var local = m.multiply(asmPartMatrix(part));
                switch (asmType(part))
                {
                    case "EXTR":
                        var bt = part.get("BT");
                        if (bt != null)
                            asmExtrude(bt, asmLength(part, 5.0), local, made);
                        break;
                    case "GROUP":
                    case "COMPOUND":
                        Ename reference = null;
                        if (!part.get("BGR", ref reference) || Ename.isNullOrEmpty(reference))
                            break;
                        DataItem referenced;
                        using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kRead, reference))
                            referenced = fp.get(null);
                        if (referenced == null)
                            break;
                        lUnit refUnit = lUnit.CM;
                        lobjUnit(referenced, ref refUnit);
                        double f = 1.0;
                        acad_unit_cv(ref f, refUnit, unit);
                        asmMake(referenced, local.multiply(new Matrix3d().setToScaling(f)), made, depth + 1);
                        break;
                }
            }
        }

        /// <summary>A part's placement: translation ORIG, rotation HVC (Z·X·Y, or one of the axis codes),
        /// the mirror signs of SCAL; older data its MOV, ROT and XMIR.</summary>
        static Matrix3d asmPartMatrix(DataItem part)
        {
            var scal = asmValue(part, "SCAL") as Point3d ?? new Point3d(1, 1, 1);
            var scale = new Matrix3d().setToSRM(scal);
            var mov = asmVector(asmValue(part, "MOV"));
            double rot = 0;
            part.get("ROT", ref rot);
            bool xmir = asmFlag(part, "XMIR", false);
            if (xmir || !mov.isEqualTo(Vector3d.kNull) || rot != 0.0)
            {
                var mirror = new Matrix3d().setToSRM(new Point3d(xmir ? -1 : 1, 1, 1));
                return new Matrix3d().setToTranslation(mov).multiply(new Matrix3d().setToRotation(rot)).multiply(scale).multiply(mirror);
            }
            var hvc = asmAngles(asmValue(part, "HVC"));
            var rotation = new Matrix3d().setToRotation(hvc.z, Vector3d.kZAxis)
                .multiply(new Matrix3d().setToRotation(hvc.x, Vector3d.kXAxis))
                .multiply(new Matrix3d().setToRotation(hvc.y, Vector3d.kYAxis));
            return new Matrix3d().setToTranslation(asmVector(asmValue(part, "ORIG"))).multiply(rotation).multiply(scale);
        }

        static Vector3d asmVector(object v)
        {
            switch (v)
            {
                case Vector3d vec: return new Vector3d(vec.x, vec.y, vec.z);
                case Point3d p: return p.asVector();
                default: return new Vector3d();
            }
        }

        /// <summary>The rotation angles (x, y, z) stored as a point or as the code of the axis turned to.</summary>
        static Point3d asmAngles(object v)
        {
            switch (v)
            {
                case Point3d p: return p;
                case Vector3d vec: return vec.asPoint();
                case "X": return new Point3d(Math.PI / 2, Math.PI / 2, 0);
                case "-X": return new Point3d(-Math.PI / 2, -Math.PI / 2, 0);
                case "Y": return new Point3d(-Math.PI / 2, 0, 0);
                case "-Y": return new Point3d(Math.PI / 2, 0, 0);
                case "-Z": return new Point3d(Math.PI, Math.PI, 0);
                default: return new Point3d();
            }
        }

        // ---- extrusions ----

        /// <summary>The outer loops of the outline the data holds (a region, a list of chains, a chain,
        /// an OUTLINE rectangle, or one of these under REGION or BT).</summary>
        static List<VertexArray> asmOutline(DataItem d, int depth)
        {
            var loops = new List<VertexArray>();
            if (d == null || depth > 4)
                return loops;
            switch (d.Value)
            {
                case Vertex3Array regions:
                    foreach (Vertex2Array region in regions)
                        asmOuter(region, loops);
                    return loops;
                case Vertex2Array region:
                    asmOuter(region, loops);
                    return loops;
                case VertexArray chain:
                    if (chain.isClosed())
                        loops.Add(new VertexArray(chain));
                    return loops;
            }
            Point3d b = null;
            double p1 = 0, p2 = 0;
            if (d.get("BASE", ref b) && d.get("PARM1", ref p1) && d.get("PARM2", ref p2) && p1 != 0 && p2 != 0)
            {
                var rect = new Point3dArray();
                rect.append(new Point3d(b.x, b.y, 0));
                rect.append(new Point3d(b.x + p1, b.y, 0));
                rect.append(new Point3d(b.x + p1, b.y + p2, 0));
                rect.append(new Point3d(b.x, b.y + p2, 0));
                loops.Add(new VertexArray(rect, true));
                return loops;
            }
            foreach (var key in new[] { "REGION", "BT" })
            {
                loops = asmOutline(d.get(key), depth + 1);
                if (loops.Count > 0)
                    break;
            }
            return loops;
        }

        static void asmOuter(Vertex2Array region, List<VertexArray> loops)
        {
            var outer = region.Where(l => l != null && l.isClosed()).OrderByDescending(l => Math.Abs(l.area())).FirstOrDefault();
            if (outer != null)
                loops.Add(new VertexArray(outer));
        }

        /// <summary>Each outer loop of the outline drawn out by len along Z, then transformed by m.</summary>
        static void asmExtrude(DataItem outline, double len, Matrix3d m, List<Entity> made)
        {
            if (len == 0.0)
                return;
            foreach (var loop in asmOutline(outline, 0))
            {
                var pts = loop.pts(true, 0.01 * Math.Sqrt(Math.Abs(loop.area()))).ToList();
                if (pts.Count > 1 && pts[0].isEqualTo(pts[pts.Count - 1], 1e-9))
                    pts.RemoveAt(pts.Count - 1);
                if (pts.Count < 3)
                    continue;
                // bottom and top counter-clockwise seen from outside: a loop turning the other way, or
                // drawn out downwards, is taken the other way round
                if (loop.area() < 0 != len < 0)
                    pts.Reverse();
                int n = pts.Count;
                var vertices = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                foreach (var p in pts)
                    vertices.Add(asmHost(new Point3d(p.x, p.y, 0).transformBy(m)));
                foreach (var p in pts)
                    vertices.Add(asmHost(new Point3d(p.x, p.y, len).transformBy(m)));
                var faces = new Int32Collection();
                faces.Add(n);
                for (int i = n - 1; i >= 0; i--)
                    faces.Add(i);
                faces.Add(n);
                for (int i = 0; i < n; i++)
                    faces.Add(n + i);
                for (int i = 0; i < n; i++)
                {
                    int j = (i + 1) % n;
                    faces.AddRange(new[] { 4, i, j, n + j, n + i });
                }
                var mesh = new SubDMesh();
                mesh.SetSubDMesh(vertices, faces, 0);
                made.Add(mesh.ConvertToSolid(false, false));
            }
        }

        static Autodesk.AutoCAD.Geometry.Point3d asmHost(Point3d p) => new Autodesk.AutoCAD.Geometry.Point3d(p.x, p.y, p.z);

        static Ename asmAppend(Ename block, List<Entity> made)
        {
            if (made.Count == 0 || Ename.isNullOrEmpty(block))
                return new Ename();
            var id = block.ToObjectId();
            var db = id.Database ?? HostApplicationServices.WorkingDatabase;
            var top = db.TransactionManager.TopTransaction;
            var t = top ?? db.TransactionManager.StartTransaction();
            try
            {
                var btr = (BlockTableRecord)t.GetObject(id, OpenMode.ForWrite);
                ObjectId last = ObjectId.Null;
                foreach (var e in made)
                {
                    last = btr.AppendEntity(e);
                    t.AddNewlyCreatedDBObject(e, true);
                }
                if (top == null)
                    t.Commit();
                return new Ename(last);
            }
            finally
            {
                if (top == null)
                    t.Dispose();
            }
        }

        // ---- bar cross-sections ----

        /// <summary>Every closed chain of the data tree, each part (an entry with a TYPE) placed by its
        /// TRANSLATION, ROTATION and SCALE; with noAxis the AXIS parts are left out.</summary>
        static void asmChains(DataItem d, Matrix3d m, bool noAxis, List<VertexArray> loops, int depth)
        {
            if (d == null || depth > 32)
                return;
            string type = "";
            if (d.get("TYPE", ref type))
            {
                if (noAxis && type == "AXIS")
                    return;
                var t = asmVector(asmValue(d, "TRANSLATION"));
                var r = asmValue(d, "ROTATION");
                double w = r is Radians rad ? rad.Value : r is IConvertible c ? c.ToDouble(System.Globalization.CultureInfo.InvariantCulture) : 0.0;
                var s = asmValue(d, "SCALE") as Point3d ?? new Point3d(1, 1, 1);
                m = m.multiply(new Matrix3d().setToSRM(s, w, t));
            }
            switch (d.Value)
            {
                case Vertex3Array regions:
                    foreach (Vertex2Array region in regions)
                        foreach (VertexArray chain in region)
                            asmLoop(chain, m, loops);
                    break;
                case Vertex2Array region:
                    foreach (VertexArray chain in region)
                        asmLoop(chain, m, loops);
                    break;
                case VertexArray chain:
                    asmLoop(chain, m, loops);
                    break;
            }
            object[] keys = null;
            d.getKeyList(ref keys);
            foreach (var key in keys ?? new object[0])
                asmChains(d.get(new object[] { key }), m, noAxis, loops, depth + 1);
        }

        static void asmLoop(VertexArray chain, Matrix3d m, List<VertexArray> loops)
        {
            if (chain != null && chain.len() > 1 && chain.isClosed())
                loops.Add(chain.getTransformedCopy(m));
        }
    }
}
