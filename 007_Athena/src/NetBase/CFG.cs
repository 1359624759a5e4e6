/*
 * Flattens loosely nested path arguments into one flat object array and uses it as the key for
 * reading configuration through Main. Path removes nulls and expands string[] and object[]
 * arguments by one level. PathAsStrArr, cfgDir and cfgGet all flatten their arguments through Path
 * before using them, so each accepts the same mixed argument forms. cfgGet picks the Main.cfgGet
 * call by the requested type and otherwise returns default(T).
 */
using NetBase.Properties;
using System.Collections.Generic;
using Cpl_Net;

namespace NetBase {
    public class CFG {
        public static object[] Path(params object[] path) {
            // A null params array gives null, not an empty array.
            if (path == null) return null;
            #region ... Path(path) ...
            List<object> tmp_ = new List<object>();
            foreach (object item in path) {
                if (item == null) continue;
                object item_ = item;
                // The type check is exact, so a string[] would not match typeof(object[]) below
                // and would be added as a single item; converting it first lets it be expanded.
                // Example: Path("a", new[]{"b","c"}, null, 3) yields {"a","b","c",3}.
                if (item_.GetType() == typeof(string[]))
                {
                    item_ = System.Array.ConvertAll((string[])item_, (obj) => { return (object)obj; });
                }
                // Only one level is expanded: arrays nested inside an object[] stay single items,
                // and arrays of other element types such as int[] are added whole.
                if (item_.GetType() == typeof(object[]))
                {
                    foreach (object item_1 in (object[])item_)
                    {
                        if (item_1 == null) continue;
                        tmp_.Add(item_1);
                    }
                }
                else
                    tmp_.Add(item_);
            }
            return tmp_.ToArray();
            #endregion
        }

        public static string[] PathAsStrArr(params object[] path)
        {
            object[] pth_ = Path(path);
            // Path has already dropped nulls, so every element can be turned into a string with
            // ToString.
            string[] res = new string[pth_.Length];
            for (int ij = 0; ij < pth_.Length; ij++)
                res[ij] = pth_[ij].ToString();
            return res;
        }

        public static object[] cfgDir(params object[] path)
        {
            object[] dir = new object[0];
            // The empty array is replaced by the out result. Null is returned when Main.cfgDir
            // reports failure.
            if (Main.cfgDir(Path(path), out dir)) return dir;
            return null;
        }
        public static T cfgGet<T>(params object[] path) {
            // This result is kept when the lookup fails or T matches no branch below: null for
            // reference and nullable types, 0 or false for plain value types.
            T res = default(T);
            object pth_ = Path(path);
            if (typeof(T) == typeof(DataItem))
            {
                // This branch uses the form of Main.cfgGet with no success flag and returns its
                // result directly.
                res = (T) (object) Main.cfgGet(pth_);
            }
            else if (typeof(T) == typeof(bool))
            {
                bool val = false;
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(DataItem[]))
            {
                DataItem[] val = new DataItem[0];
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(double))
            {
                double val = 0.0;
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(double?))
            {
                double? val = 0.0;
                // The stored double? may itself be null; boxing a null double? and casting it back
                // to double? gives null without throwing.
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(double[]))
            {
                double[] val = new double[0];
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(Ename))
            {
                Ename val = new Ename();
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(Ename[]))
            {
                Ename[] val = new Ename[0];
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(int))
            {
                int val = 0;
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(int?))
            {
                int? val = 0;
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(int[]))
            {
                int[] val = new int[0];
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(Matrix3d))
            {
                Matrix3d val = new Matrix3d();
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(object))
            {
                object val = new object();
                // val is already an object, so no boxing step is needed before the cast.
                if (Main.cfgGet(pth_, out val)) res = (T)val;
            }
            else if (typeof(T) == typeof(Point3d))
            {
                Point3d val = new Point3d();
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(string))
            {
                string val = "";
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(string[]))
            {
                string[] val = new string[0];
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(Vector3d))
            {
                Vector3d val = new Vector3d();
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(Vertex2Array))
            {
                Vertex2Array val = new Vertex2Array();
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            else if (typeof(T) == typeof(VertexArray))
            {
                VertexArray val = new VertexArray();
                if (Main.cfgGet(pth_, out val)) res = (T)(object)val;
            }
            return res;
        }
        public static System.Drawing.Icon icon() { return Resources.NorsaDex; }
    }
}
