// QuavaNorSharp's callers reach the array helpers as QuavaNorSharp.Basics.CplArray: called
// CplArray.Append(arr, x), Basics.CplArray.Append(arr, x), QuavaNorSharp.Basics.CplArray..., as
// extensions on arrays (arr.InsertAt(0, x) after `using QuavaNorSharp.Basics`) and through
// `using static QuavaNorSharp.Basics.CplArray`; the maps as CplMap and CplMap_Unsorted. The one copy
// of the helpers lives in NetBase (006, NetBase.Basics); these names lead there, so that none of the
// call sites needs an edit. A file importing both QuavaNorSharp.Basics and NetBase.Basics finds
// CplArray twice: such a file needs only the first.
namespace QuavaNorSharp.Basics
{
    using Impl = NetBase.Basics.CplArray;

    public static class CplArray
    {
        public static T[] Append<T>(this T[] arr, T _new) => Impl.Append(arr, _new);
        public static T[][] Append<T>(this T[][] arr, T[] _new) => Impl.Append(arr, _new);
        public static T[] Append<T>(this T[] arr, T[] _new) => Impl.Append(arr, _new);
        public static T[] Append<T>(this T[] arr, T _new, params T[] _more) => Impl.Append(arr, _new, _more);
        public static T[] InsertAt<T>(this T[] arr, int pos, T _new) => Impl.InsertAt(arr, pos, _new);
        public static T[] Reverse<T>(this T[] arr) => Impl.Reverse(arr);
        public static T[] RemoveAt<T>(this T[] arr, int pos) => Impl.RemoveAt(arr, pos);
        public static bool Contains<T>(this T[] arr, T elem) => Impl.Contains(arr, elem);
        public static bool Contains<T>(this T[][] arr, T[] elem) => Impl.Contains(arr, elem);
        public static int IndexOf<T>(this T[] arr, T elem) => Impl.IndexOf(arr, elem);
        public static int IndexOf<T>(this T[][] arr, T[] elem) => Impl.IndexOf(arr, elem);
        public static double? IsMember(this double[] arr, double elem, double rndl) => Impl.IsMember(arr, elem, rndl);
        public static T[] SetUnion<T>(this T[] arr1, T[] arr2) => Impl.SetUnion(arr1, arr2);
        public static T[] SetSect<T>(this T[] arr1, T[] arr2) => Impl.SetSect(arr1, arr2);
        public static T[][] SetSect<T>(this T[][] arr1, T[][] arr2) => Impl.SetSect(arr1, arr2);
        public static T[] SetDiff<T>(this T[] arr1, T[] arr2) => Impl.SetDiff(arr1, arr2);
        public static T[][] SetDiff<T>(this T[][] arr1, T[][] arr2) => Impl.SetDiff(arr1, arr2);
        public static T[] SetNot<T>(this T[] arr1, T[] arr2) => Impl.SetNot(arr1, arr2);
        public static bool Equals<T>(this T[] arr1, T[] arr2) => Impl.Equals(arr1, arr2);
        public static T[] Remove<T>(this T[] arr, T elem) => Impl.Remove(arr, elem);
        public static void Each<T>(this T[] arr, System.Action<T> action) => Impl.Each(arr, action);
        public static bool allEqual<T>(this T[] arr) => Impl.allEqual(arr);
    }

    public class CplMap<TKey, TValue> : NetBase.Basics.CplMap<TKey, TValue>
    {
    }

    public class CplMap_Unsorted<TKey, TValue> : NetBase.Basics.CplMap_Unsorted<TKey, TValue>
    {
    }
}
