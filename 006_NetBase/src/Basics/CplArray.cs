/*
 * Static helpers for arrays: appending, inserting, removing and reversing, plus searches and set
 * operations over flat and jagged arrays. Each call builds a new array or list and never writes
 * into its input arrays, though some calls return an input as it is. The set operations, except
 * SetUnion, test membership through Contains, which calls IndexOf, so they all follow IndexOf's
 * rules for nulls and nested arrays. The jagged set operations grow their result through the
 * jagged Append, one row per call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetBase.Basics
{
    public partial class CplArray
    {
        public static T[] Append<T>(T[] arr, T _new)
        {
            // The result is one longer, and arr must not be null; elements are copied by
            // assignment, so reference-type elements are shared with arr.
            T[] n = new T[arr.Length + 1];
            for (int i = 0; i < arr.Length; i++)
            {
                n[i] = arr[i];
            }
            n[arr.Length] = _new;
            return n;
        }

        public static T[][] Append<T>(T[][] arr, T[] _new)
        {
            T[][] n = null;
            // A null or empty row adds nothing, and arr itself is returned, even when arr is null.
            if (_new == null || _new.Length == 0)
            {
                return arr;
            }
            if (arr == null || arr.Length == 0)
            {
                // With no existing rows, the result holds a fresh copy of _new rather than _new
                // itself.
                n = new T[1][];
                n[0] = new T[_new.Length];
                _new.CopyTo(n[0], 0);
                return n;
            }
            n = new T[arr.Length + 1][];
            for (int i = 0; i < arr.Length; i++)
            {
                // Every existing row is copied into a new array, so each row of arr must be
                // non-null.
                n[i] = new T[arr[i].Length];
                arr[i].CopyTo(n[i], 0);
            }
            // The appended row is stored as given, so later changes to _new show in the result.
            n[arr.Length] = _new;
            return n;
        }

        /// <summary>
        /// appends 2 arrays
        /// </summary>
        public static T[] Append<T>(T[] arr, T[] _new)
        {
            // When there is nothing to add, arr itself comes back rather than a copy; otherwise
            // arr must be non-null.
            if (_new == null || _new.Length == 0)
            {
                return arr;
            }
            T[] n = new T[arr.Length + _new.Length];
            for (int i = 0; i < arr.Length; i++)
            {
                n[i] = arr[i];
            }
            for (int i = 0; i < _new.Length; i++)
            {
                // The second array starts at offset arr.Length, so {1,2} and {3} give {1,2,3}.
                n[arr.Length + i] = _new[i];
            }
            return n;
        }

        /// <summary>
        /// Appends several elements at the end, in the order given, and arr is left unchanged.
        /// Example: {"A"} plus "B", "C" gives {"A","B","C"}.
        /// </summary>
        public static T[] Append<T>(T[] arr, T _new, params T[] _more)
        {
            // The inner call adds _new and the outer one concatenates _more; with no extra
            // arguments _more is empty and the one-element result is returned as it is.
            return Append(Append(arr, _new), _more);
        }

        /// <summary>
        /// adds an element at a given position into an array
        /// </summary>
        public static T[] InsertAt<T>(T[] arr, int pos, T _new)
        {
            T[] n = new T[0];
            // A null or empty arr yields just {_new}, whatever pos is.
            if (arr != null && arr.Length != 0)
            {
                n = new T[arr.Length + 1];
                bool shift = false;
                // Slots before pos copy arr[i], and from pos on shift makes each slot take arr[i -
                // 1]. Example: {a,b,c} with pos 1 gives {a,_new,b,c}, and pos 3 appends. pos must
                // lie in 0..arr.Length, or the loop reaches arr[arr.Length] and throws.
                for (int i = 0; i < n.Length; i++)
                {
                    if (i == pos)
                    {
                        n[i] = _new;
                        shift = true;
                    }
                    else if (!shift)
                    {
                        n[i] = arr[i];
                    }
                    else
                    {
                        n[i] = arr[i - 1];
                    }
                }
            }
            else
            {
                n = new T[] { _new };
            }
            return n;
        }

        /// <summary>
        /// reverses an one-dimensional array
        /// </summary>
        public static T[] Reverse<T>(T[] arr)
        {
            if (arr == null || arr.Length == 0)
            {
                return new T[0];
            }
            T[] n = new T[arr.Length];
            int index = 0;
            // index walks forward while i walks back, so {1,2,3} becomes {3,2,1}.
            for (int i = arr.Length - 1; i >= 0; i--)
            {
                n[index] = arr[i];
                index++;
            }
            return n;
        }

        /// <summary>
        /// removes the element at a given position from the array
        /// </summary>
        public static T[] RemoveAt<T>(T[] arr, int pos)
        {
            if (arr == null)
            {
                return new T[0];
            }
            // The result is one shorter. pos must be a valid index of a non-empty arr, or the new
            // length or an index goes out of range and an exception is thrown. Example: {a,b,c}
            // with pos 1 gives {a,c}.
            T[] n = new T[arr.Length - 1];
            bool shift = false;
            for (int i = 0; i < arr.Length; i++)
            {
                if (i == pos)
                {
                    shift = true;
                }
                else if (!shift)
                {
                    n[i] = arr[i];
                }
                else
                {
                    n[i - 1] = arr[i];
                }
            }
            return n;
        }

        /// <summary>
        /// checks if an array contains a given element
        /// </summary>
        public static bool Contains<T>(T[] arr, T elem)
        {
            return !(IndexOf<T>(arr, elem) == -1);
        }

        public static bool Contains<T>(T[][] arr, T[] elem)
        {
            return !(IndexOf<T>(arr, elem) == -1);
        }

        /// <summary>
        /// normal IndexOf exists only with generic parameter T that support Object.Equals-comparison
        /// </summary>
        public static int IndexOf<T>(T[] arr, T elem)
        {
            if (arr == null || arr.Length == 0)
            {
                return -1;
            }
            for (int i = 0; i < arr.Length; i++)
            {
                // Two nulls count as equal; a null on only one side never matches.
                if (arr[i] == null && elem == null)
                {
                    return i;
                }
                if (arr[i] != null && elem != null)
                {
                    // Two array values match only if both are object[] (arrays of reference types)
                    // and the class's Equals<object> accepts them, so arrays of value types such
                    // as int[] never match here.
                    if (arr[i].GetType().IsArray && elem.GetType().IsArray)
                    {
                        if (arr[i] is object[] one && elem is object[] two && Equals<object>(one, two))
                        {
                            return i;
                        }
                    }
                    else
                    {
                        // Any other pair uses the stored element's own Equals, and the first match
                        // wins.
                        if (arr[i].Equals(elem))
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        public static int IndexOf<T>(T[][] arr, T[] elem)
        {
            if (arr == null || arr.Length == 0)
            {
                return -1;
            }
            for (int i = 0; i < arr.Length; i++)
            {
                // Rows are compared with Equals<T>, and the index of the first matching row is
                // returned.
                if (Equals<T>(arr[i], elem))
                {
                    return i;
                }
            }
            return -1;
        }

        public static double? IsMember(double[] arr, double elem, double rndl)
        {
            if (arr == null || arr.Length == 0)
            {
                return null;
            }
            for (int i = 0; i < arr.Length; i++)
            {
                // Both bounds are exclusive and the first element inside wins; the array's value
                // is returned, not elem. Example: {1.0, 2.05} with elem 2 and rndl 0.1 gives 2.05.
                // A zero or negative rndl never matches.
                if (arr[i] > elem - rndl && arr[i] < elem + rndl)
                {
                    return arr[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Creates the set union operation of two arrays
        /// </summary>
        public static T[] SetUnion<T>(T[] arr1, T[] arr2)
        {
            // List.Contains (default equality) drops duplicates within and across both inputs and
            // keeps first-seen order: {1,2,2} and {2,3} give {1,2,3}. Both arrays must be
            // non-null.
            var list = new List<T>();
            for (int i = 0; i < arr1.Length; i++)
            {
                if (!list.Contains(arr1[i]))
                {
                    list.Add(arr1[i]);
                }
            }
            for (int i = 0; i < arr2.Length; i++)
            {
                if (!list.Contains(arr2[i]))
                {
                    list.Add(arr2[i]);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Creates the set sect of two arrays without duplicates
        /// </summary>
        public static T[] SetSect<T>(T[] arr1, T[] arr2)
        {
            var list = new List<T>();
            // The result keeps arr2's order, and each element is tested against arr1 with
            // IndexOf's rules.
            for (int i = 0; i < arr2.Length; i++)
            {
                if (Contains(arr1, arr2[i]))
                {
                    list.Add(arr2[i]);
                }
            }
            return list.ToArray();
        }

        public static T[][] SetSect<T>(T[][] arr1, T[][] arr2)
        {
            var @out = new T[0][];
            // Rows keep arr1's order. Null or empty rows are dropped because the jagged Append
            // returns @out unchanged for them, and every Append call rebuilds @out.
            for (int i = 0; i < arr1.Length; i++)
            {
                if (Contains(arr2, arr1[i]))
                {
                    @out = Append(@out, arr1[i]);
                }
            }
            return @out;
        }

        /// <summary>
        /// Creates the set difference of two arrays
        /// </summary>
        public static T[] SetDiff<T>(T[] arr1, T[] arr2)
        {
            var list = new List<T>();
            // Both directions are collected, which gives the symmetric difference with arr1's
            // leftovers first: {1,2,3} and {2,4} give {1,3,4}.
            for (int i = 0; i < arr1.Length; i++)
            {
                if (!Contains(arr2, arr1[i]))
                {
                    list.Add(arr1[i]);
                }
            }
            for (int i = 0; i < arr2.Length; i++)
            {
                if (!Contains(arr1, arr2[i]))
                {
                    list.Add(arr2[i]);
                }
            }
            return list.ToArray();
        }

        public static T[][] SetDiff<T>(T[][] arr1, T[][] arr2)
        {
            // A null input gives an empty result. Unlike the flat overload, only rows of arr1 that
            // are missing from arr2 are kept, and Append drops null or empty rows.
            if (arr1 == null || arr2 == null)
            {
                return new T[0][];
            }
            var @out = new T[0][];
            for (int i = 0; i < arr1.Length; i++)
            {
                if (!Contains(arr2, arr1[i]))
                {
                    @out = Append(@out, arr1[i]);
                }
            }
            return @out;
        }

        /// <summary>
        /// Creates the set not of a array 1 with respect to array 2
        /// </summary>
        public static T[] SetNot<T>(T[] arr1, T[] arr2)
        {
            var list = new List<T>();
            // A one-sided difference in arr1's order: {1,2,3} and {2} give {1,3}.
            for (int i = 0; i < arr1.Length; i++)
            {
                if (!Contains(arr2, arr1[i]))
                {
                    list.Add(arr1[i]);
                }
            }
            return list.ToArray();
        }
    }
}
