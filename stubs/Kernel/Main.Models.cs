// Stand-in for the kernel's Main members that the project model (001 Models/AthProject) calls:
// an object's data record and its generic part, and the build attachments that create position
// records in a project. A position record is data kept on a new entity name (an Ename that names
// no host object keeps its tree in memory, see EntityData): its ENT list holds the drawing
// entities it stands for, and the target node's EL list gets the new record. Also the Gdx
// members the previews of the project items call (GdxPreviewImage), as extensions on the
// kernel stand-in's Gdx and GdxInterface.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Cpl_Net
{
    public static partial class Main
    {
        private static readonly DataKey _KeyModelsEL = new DataKey("EL");
        private static readonly DataKey _KeyModelsENT = new DataKey("ENT");
        private static long _ModelsLastRecord = 0x7E00000000000000;

        /// <summary>The data record of an object.</summary>
        public static DataItem xrObj(Ename e)
        {
            var fp = DtaFilePointer.open(DtaType.ANY_OBJ, DtaFilePointer.kRead, e);
            if (fp == null) return null;
            var data = fp.get(null);
            DtaFilePointer.close(ref fp);
            return data;
        }

        /// <summary>The generic object data of a record: the record itself here.</summary>
        public static DataItem objGenGet(DataItem record) => record == null ? null : new DataItem(record);

        private static Ename NewRecord(DataItem data)
        {
            var e = new Ename(Interlocked.Increment(ref _ModelsLastRecord));
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kReadWrite, e);
            fp.set(data);
            DtaFilePointer.close(ref fp);
            return e;
        }

        private static void AppendChildren(Ename target, ICollection<Ename> children)
        {
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kReadWrite, target);
            if (fp == null) return;
            var list = new Ename[0];
            fp.get(_KeyModelsEL, ref list);
            var all = new List<Ename>(list ?? new Ename[0]);
            all.AddRange(children);
            fp.set(_KeyModelsEL, all.ToArray());
            DtaFilePointer.close(ref fp);
        }

        /// <summary>Copies the records (with their data) and attaches the copies to target; gives the new records.</summary>
        public static ICollection<Ename> buildAttachCopy(Ename target, Ename[] records)
        {
            if (Ename.isNullOrEmpty(target) || records == null) return null;
            var created = new List<Ename>();
            foreach (var record in records)
            {
                var data = xrObj(record);
                if (data != null) created.Add(NewRecord(data));
            }
            AppendChildren(target, created);
            return created;
        }

        /// <summary>A new position record for a drawing entity, attached to target; its generic data are the entity's.</summary>
        public static Ename buildAttachNew(Ename instance, Ename target)
        {
            var created = buildAttachNews(target, new[] { instance });
            return created == null || created.Count == 0 ? null : new List<Ename>(created)[0];
        }

        /// <summary>A new position record for each drawing entity, all attached to target.</summary>
        public static ICollection<Ename> buildAttachNews(Ename target, Ename[] instances)
        {
            if (Ename.isNullOrEmpty(target) || instances == null) return null;
            var created = new List<Ename>();
            foreach (var instance in instances)
            {
                if (Ename.isNullOrEmpty(instance)) continue;
                var data = xrObj(instance) ?? new DataItem();
                data.set(_KeyModelsENT, new[] { instance });
                created.Add(NewRecord(data));
            }
            AppendChildren(target, created);
            return created;
        }

        /// <summary>Sets the rotation part of the view matrix; its translation stays.</summary>
        public static void viewDirectionMtxSet(this Gdx gdx, Matrix3d direction)
        {
            var translation = gdx.viewMtxGet().translation();
            gdx.viewMtxSet(new Matrix3d(direction).setTranslation(translation));
        }

        /// <summary>
        /// The view of a display list: looked at from above (view direction 0,0,1) on the centre of
        /// its extents, the eye as far above as the extents are wide; the view matrix moves the
        /// centre to the origin, the direction matrix is the plain top view. False for an empty list.
        /// </summary>
        public static bool getData(this GdxInterface gdxi, ref Point3d view, ref Point3d dir, ref Point3d lookAt, ref Point3d eye, ref Matrix3d viewMatrix, ref Matrix3d dirMatrix)
        {
            if (gdxi == null || gdxi.getDisplayList().Count == 0 || gdxi.extMin == null || gdxi.extMax == null) return false;
            var min = gdxi.extMin; var max = gdxi.extMax;
            lookAt = new Point3d((min.x + max.x) / 2, (min.y + max.y) / 2, (min.z + max.z) / 2);
            double size = Math.Max(Math.Max(max.x - min.x, max.y - min.y), max.z - min.z);
            view = new Point3d(0, 0, 1);
            dir = new Point3d(0, 0, 1);
            eye = new Point3d(lookAt.x, lookAt.y, lookAt.z + Math.Max(size, 1.0));
            viewMatrix = new Matrix3d().setTranslation(new Vector3d(-lookAt.x, -lookAt.y, -lookAt.z));
            dirMatrix = new Matrix3d();
            return true;
        }
    }
}
