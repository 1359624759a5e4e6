// Stand-in for the kernel's builder of auxiliary constructions (AuxiliaryConstructionBuilder.run):
// draws the construction's outline (a vertex chain, arcs by their bulges) as one polyline in the
// working drawing's model space, inside the caller's open transaction (so its abort removes it),
// and names it.
using Autodesk.AutoCAD.DatabaseServices;

namespace Cpl_Net
{
    public static class AuxiliaryConstructionBuilder
    {
        public static Ename[] run(VertexArray outline)
        {
            if (outline == null || outline.len() == 0) return new Ename[0];
            var db = HostApplicationServices.WorkingDatabase;
            var t = db.TransactionManager.TopTransaction;
            bool own = t == null;
            if (own) t = db.TransactionManager.StartTransaction();
            var bt = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead);
            var ms = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
            var pl = new Polyline();
            int n = outline.len();
            for (int i = 0; i < n; i++)
            {
                var v = outline.getVertex(i);
                pl.AddVertexAt(i, new Autodesk.AutoCAD.Geometry.Point2d(v.p1.x, v.p1.y), v.bulg, 0, 0);
            }
            var last = outline.getVertex(n - 1);
            pl.AddVertexAt(n, new Autodesk.AutoCAD.Geometry.Point2d(last.p2.x, last.p2.y), 0, 0, 0);
            pl.Elevation = outline.getVertex(0).p1.z;
            var id = ms.AppendEntity(pl);
            t.AddNewlyCreatedDBObject(pl, true);
            if (own) { t.Commit(); t.Dispose(); }
            return new[] { new Ename(id) };
        }
    }
}
