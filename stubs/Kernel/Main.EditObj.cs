// Stand-in for the kernel's object edit (Main.editObj): which object of a type the dialogs and
// commands are working on. The object being edited is the one picked in the drawing: the first
// object of the active drawing's pick-first selection whose data (its "" entry's TYPE) names the
// type. With createNew, where none is picked, one is made: a new entity in model space whose data
// holds the type, added to the pick-first selection so that the calls after it find the same one.
// Its data is read and written through DtaFilePointer on its Ename, as any entity's.
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cpl_Net
{
    public static partial class Main
    {
        /// <summary>The object of the type being edited (picked in the drawing); false where none is.</summary>
        public static bool editObj(ref Ename obj, string type) => editObj(ref obj, type, false);

        /// <summary>As editObj(obj, type); with createNew a new object of the type is made and picked where none is.</summary>
        public static bool editObj(ref Ename obj, string type, bool createNew)
        {
            var doc = Application.DocumentManager.MdiActiveDocument;
            if (doc == null || string.IsNullOrEmpty(type)) return false;
            var sel = doc.Editor.SelectImplied();
            ObjectId[] picked = sel.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK ? sel.Value.GetObjectIds() : new ObjectId[0];
            foreach (ObjectId id in picked)
            {
                if (id.IsNull || !id.IsValid || id.IsErased) continue;
                var e = new Ename(id);
                string t = "";
                if (EntityData.Load(e).get(new object[] { "", "TYPE" }, ref t) && t == type)
                {
                    obj = e;
                    return true;
                }
            }
            if (!createNew) return false;
            obj = editObjMake(doc.Database, type);
            doc.Editor.SetImpliedSelection(picked.Concat(new[] { obj.ToObjectId() }).ToArray());
            return true;
        }

        /// <summary>Adds the entity to the drawing's model space.</summary>
        internal static Ename addToModelSpace(Database db, Entity entity)
        {
            using (var t = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead);
                var ms = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                var id = ms.AppendEntity(entity);
                t.AddNewlyCreatedDBObject(entity, true);
                t.Commit();
                return new Ename(id);
            }
        }

        /// <summary>A new object of the type: an entity at the origin of model space carrying the type in its data.</summary>
        private static Ename editObjMake(Database db, string type)
        {
            var e = addToModelSpace(db, new DBPoint(Autodesk.AutoCAD.Geometry.Point3d.Origin));
            var data = new DataItem();
            data.set(new object[] { "", "TYPE" }, type);
            EntityData.Save(e, data);
            return e;
        }
    }
}
