// Stand-in for the kernel's object generator as the load case command calls it (002
// LoadcaseStaticCmd: obj_make(data, transformation), then the object exploded into a block that is
// dragged into place): the object the data describes becomes an AthInsert, the kernel's object
// entity, in model space: an insert of an anonymous block holding its drawing, carrying the
// object's record ("" TYPE and LABEL, the data as GEN, where the load case's edit reads it). A load
// case (the statics' GEN data: LENGTH, SUPPORTS, LOADS) is drawn as its beam along X, a triangle
// under it at each support and an arrow down onto it at each load (at both ends of a distributed
// one); other data as obj_make into a block draws it.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using HostPoint = Autodesk.AutoCAD.Geometry.Point3d;

namespace Cpl_Net
{
    public static partial class Main
    {
        /// <summary>Makes the object of the data in model space, placed by the transformation; a null
        /// name where the data describes nothing the generator draws.</summary>
        public static Ename obj_make(DataItem data, Matrix3d transformation)
        {
            if (data == null)
                return new Ename();
            var m = transformation ?? new Matrix3d();
            string type = asmType(data);
            if (type == "" && data.get("LASTFALL_INDEX") != null)
                type = "STIK";
            var db = HostApplicationServices.WorkingDatabase;
            ObjectId block;
            using (var t = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForWrite);
                var btr = new BlockTableRecord { Name = "*U" };
                block = bt.Add(btr);
                t.AddNewlyCreatedDBObject(btr, true);
                if (type == "STIK")
                    foreach (var e in stikDrawing(data, m))
                    {
                        btr.AppendEntity(e);
                        t.AddNewlyCreatedDBObject(e, true);
                    }
                t.Commit();
            }
            if (type != "STIK" && Ename.isNullOrEmpty(obj_make(data, m, new Ename(block))))
                return new Ename();
            var obj = addToModelSpace(db, new AthInsert(HostPoint.Origin, block));
            var record = new DataItem();
            record.set(new object[] { "", "TYPE" }, type);
            string label = "";
            if (data.get("LABEL", ref label))
                record.set(new object[] { "", "LABEL" }, label);
            record.set("GEN", data);
            EntityData.Save(obj, record);
            return obj;
        }

        static List<Entity> stikDrawing(DataItem gen, Matrix3d m)
        {
            var made = new List<Entity>();
            double length = 0;
            if (!gen.get("LENGTH", ref length) || length <= 0)
                return made;
            double s = length / 20;
            HostPoint At(double x, double y) => asmHost(new Point3d(x, y, 0).transformBy(m));
            made.Add(new Line(At(0, 0), At(length, 0)));
            object[] keys = null;
            gen.getKeyList(ref keys, "SUPPORTS");
            foreach (var k in keys)
            {
                double x = 0;
                gen.get(new object[] { "SUPPORTS", k, "POS" }, ref x);
                var support = new Polyline3d(Poly3dType.SimplePoly, new Autodesk.AutoCAD.Geometry.Point3dCollection(new[] { At(x, 0), At(x - s / 2, -s), At(x + s / 2, -s) }), true);
                made.Add(support);
            }
            gen.getKeyList(ref keys, "LOADS");
            foreach (var k in keys)
            {
                double x = 0, spread = 0;
                gen.get(new object[] { "LOADS", k, "POS" }, ref x);
                gen.get(new object[] { "LOADS", k, "LENGTH" }, ref spread);
                foreach (double xi in spread > 0 ? new[] { x, x + spread } : new[] { x })
                {
                    made.Add(new Line(At(xi, 2 * s), At(xi, 0)));
                    made.Add(new Line(At(xi - s / 4, s / 2), At(xi, 0)));
                    made.Add(new Line(At(xi + s / 4, s / 2), At(xi, 0)));
                }
                if (spread > 0)
                    made.Add(new Line(At(x, 2 * s), At(x + spread, 2 * s)));
            }
            return made;
        }

        /// <summary>The kernel's object entity: an insert of the object's block.</summary>
        public class AthInsert : BlockReference
        {
            public AthInsert(HostPoint position, ObjectId block) : base(position, block) { }
        }
    }
}
