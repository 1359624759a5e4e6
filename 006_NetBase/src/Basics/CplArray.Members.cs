using System;

namespace NetBase.Basics
{
    /// <summary>
    /// The members of CplArray that its callers use and the first commit's CplArray.cs lacks
    /// (written for this part).
    /// </summary>
    public partial class CplArray
    {
        /// <summary>
        /// Element-wise equality: both null, or the same length with each pair equal (nested
        /// arrays compared element-wise in turn). Example: {1,2} equals {1,2}, not {2,1}.
        /// </summary>
        public static bool Equals<T>(T[] arr1, T[] arr2)
        {
            if (arr1 == null || arr2 == null)
            {
                return arr1 == null && arr2 == null;
            }
            if (arr1.Length != arr2.Length)
            {
                return false;
            }
            for (int i = 0; i < arr1.Length; i++)
            {
                object one = arr1[i];
                object two = arr2[i];
                if (one == null || two == null)
                {
                    if (one != two)
                    {
                        return false;
                    }
                }
                else if (one is Array a && two is Array b)
                {
                    var x = new object[a.Length];
                    var y = new object[b.Length];
                    a.CopyTo(x, 0);
                    b.CopyTo(y, 0);
                    if (!Equals<object>(x, y))
                    {
                        return false;
                    }
                }
                else if (!one.Equals(two))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a new array without every element equal to elem; arr is left unchanged.
        /// Example: {"A","","B",""} less "" gives {"A","B"}.
        /// </summary>
        public static T[] Remove<T>(T[] arr, T elem)
        {
            T[] n = new T[0];
            foreach (var item in arr)
            {
                if (!Contains(new[] { item }, elem))
                {
                    n = Append(n, item);
                }
            }
            return n;
        }

        /// <summary>
        /// Calls action on each element in order.
        /// </summary>
        public static void Each<T>(T[] arr, Action<T> action)
        {
            foreach (var item in arr)
            {
                action(item);
            }
        }

        /// <summary>
        /// True when every element equals the first (and for an empty array).
        /// </summary>
        public static bool allEqual<T>(T[] arr)
        {
            for (int i = 1; i < arr.Length; i++)
            {
                if (!Equals(new[] { arr[0] }, new[] { arr[i] }))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
