// Stand-in for the kernel's Ename (the native entity name, an ads_name pair). It holds the host
// object's id as a long equal to ObjectId.OldIdPtr.ToInt64(); e0 and e1 both carry it, so the
// callers' "e0 != 0 && e1 != 0" test means "names an object".
namespace Cpl_Net
{
    public class Ename
    {
        public long e0;
        public long e1;

        public Ename() { }

        public Ename(long id) { e0 = e1 = id; }

        public Ename(Autodesk.AutoCAD.DatabaseServices.ObjectId id) { e0 = e1 = id.OldIdPtr.ToInt64(); }

        /// <summary>The host object this name stands for.</summary>
        public Autodesk.AutoCAD.DatabaseServices.ObjectId ToObjectId() => new Autodesk.AutoCAD.DatabaseServices.ObjectId(new System.IntPtr(e0));

        public long oldId() => e0;

        public void fromOldId(long id) { e0 = e1 = id; }

        public bool isNull() => e0 == 0 || e1 == 0;

        public bool isNullOrEmpty() => isNull();

        public static bool isNullOrEmpty(Ename e) => e == null || e.isNull();

        /// <summary>Callers also pass entity names held as object, or lists of them: empty means none given.</summary>
        public static bool isNullOrEmpty(object o)
        {
            switch (o)
            {
                case null: return true;
                case Ename e: return e.isNull();
                case System.Array a: return a.Length == 0;
                case string s: return s.Length == 0;
                default: return false;
            }
        }

        public override bool Equals(object obj) => obj is Ename o && o.e0 == e0 && o.e1 == e1;

        public override int GetHashCode() => e0.GetHashCode();

        public override string ToString() => "<Entity name: " + e0.ToString("x") + ">";
    }
}
