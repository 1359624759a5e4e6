using System;
using System.Collections.Generic;
using System.Linq;

/**
 * Implements some methods of arrays
 */
partial class CplArray {

    // Appends item at the end --------------------------------------------
#region Append
    /**
     * Append a 2-level array at the end of the same type of array
     * arr is the array, _new is the new items to be added
     */
    public static T[] [] Append<T> (T[] [] arr, T[] _new) {
      // When _new is null or empty the same arr instance comes back, not a copy; otherwise every
      // existing row is copied into a fresh outer array.
      T[] [] tmp_ = null;
      if (_new == null || _new.Length == 0) return arr;
      if (arr == null || arr.Length == 0) {
        tmp_ = new T[1] [];
        // With a null or empty arr the result has one row holding a copy of _new.
        tmp_[0] = new T[_new.Length];
        _new.CopyTo (tmp_[0], 0);
      } else {
        tmp_ = new T[arr.Length + 1] [];
        for (int ij = 0; ij < arr.Length; ij++) {
          tmp_[ij] = new T[arr[ij].Length];
          arr[ij].CopyTo (tmp_[ij], 0);
        }
        // The older rows are copies, but _new is stored as given, so later changes to _new show
        // through this row.
        tmp_[arr.Length] = _new;
      }
      return tmp_;
    }
    /**
     * Append a type of  array at the end of the same type of array
     * arr is the array, _new is the new items to be added
     */
    public static T[] Append<T> (T[] arr, T _new) {
      // The input is left unchanged; a new array one element longer is returned.
      T[] tmp_ = new T[arr.Length + 1];
      for (int ij = 0; ij < arr.Length; ij++) tmp_[ij] = arr[ij];
      tmp_[arr.Length] = _new;
      return tmp_;
    }
    /**
     * Append a type of an array at the end of the other type of array element
     * arr is the array, _new is the new items to be added
     */
    public static T[] Append<T> (T[] arr, T[] _new) {
      // Returns arr itself when there is nothing to add. Example: {1,2} and {3,4} give {1,2,3,4}.
      if (_new == null || _new.Length == 0) return arr;
      T[] tmp_ = new T[arr.Length + _new.Length];
      for (int ij = 0; ij < arr.Length; ij++) tmp_[ij] = arr[ij];
      for (int ij = 0; ij < _new.Length; ij++)
        tmp_[arr.Length + ij] = _new[ij];
      return tmp_;
    }
#endregion
    // Inserts a new value at a position
    public static T[] InsertAt<T> (T[] arr, int pos, T _new) {
      T[] tmp_ = new  T[0];
      // A pos outside 0..arr.Length-1 puts _new at the end. Example: {a,b,c} with pos 1 gives
      // {a,_new,b,c}.
      if (arr != null && arr.Length != 0) {
        tmp_ = new T[arr.Length + 1];
        bool found = false;
        for (int ij = 0; ij < arr.Length; ij++) {
          if (ij == pos)  {
            tmp_[ij] = _new;
            found = true;
          }
          // From the insert point on, every original element moves one slot right.
          if (!found) tmp_[ij] = arr[ij];
          else tmp_[ij + 1] = arr[ij];
        }
        if (!found) tmp_[arr.Length] = _new;
      } else {
        // For a null or empty arr the result is just {_new}, whatever pos is.
        tmp_ = new T[] { _new };
      }
      return tmp_;
    }

    // Reverses the elements of an array --------------------------------
    public static T[] Reverse<T> (T[] arr) {
      // Null or empty input gives an empty array, never null.
      if (arr == null || arr.Length == 0) return new T[0];
      T[] tmp_ = new T[arr.Length];
      int jk = 0;
      for (int ij = arr.Length - 1; ij >= 0; ij--) {
          tmp_[jk] = arr[ij];
          jk++;
      }
      return tmp_;
    }

    // Removes an item at the position ------------------------------
    public static T[] RemoveAt<T> (T[] arr, int pos) {
      if (arr == null || arr.Length == 0) return new T[0];
      // The result is one shorter, so pos must index an existing element. Example: {a,b,c} with
      // pos 1 gives {a,c}.
      T[] tmp_ = new T[arr.Length - 1];
      bool found = false;
      for (int ij = 0; ij < arr.Length; ij++) {
        if (ij == pos) {
          found = true;
        } else {
          if (!found) tmp_[ij] = arr[ij];
          else tmp_[ij - 1] = arr[ij];
        }
      }
      return tmp_;
    }

    // Examines if the set contains an element ----------------------------
    #region Contains
    public static bool Contains<T> (T[] arr, T elem) {
      int ix = IndexOf (arr, elem);
      return ix != -1;
    }
    /**
     * Examines if a given element is an element of a two-dimensional array
     */
    public static bool Contains<T> (T[][] arr, T[] elem) {
      int ix = IndexOf (arr, elem);
      return ix != -1;
    }
    #endregion
    // Returns the position of the element in the array ----------------
    #region IndexOf
    /**
     * Returns the position of an item in the array
     */
    public static int IndexOf<T> (T[] arr, T elem) {
      if (arr == null || arr.Length == 0) return -1;
      for (int ij = 0; ij < arr.Length; ij++) {
        // Null matches null; a null on only one side never matches.
        if (arr[ij] == null && elem == null) return ij;
        if (arr[ij] == null || elem == null) continue;
        if (arr[ij].GetType ().IsArray && elem.GetType ().IsArray) {
          object[] oarr1 = (object)arr[ij] as object[];
          object[] oarr2 = (object)elem as object[];
          // Only arrays of reference types convert to object[]; value-type arrays such as int[]
          // give null here and never match.
          if (oarr1 != null && oarr2 != null)
            if (Equals<object> (oarr1, oarr2)) return ij;
        } else {
          // The first match wins, so with duplicates the lowest index is returned.
          if (arr[ij].Equals (elem)) return ij;
        }
      }
      return -1;
    }
    /**
     * Returns the position of the element in a two-dimensional array
     */
    public static int IndexOf<T> (T[][] arr, T[] elem) {
      if (arr == null || arr.Length == 0) return -1;
      for (int ij = 0; ij < arr.Length; ij++) {
        if (Equals<T> (arr[ij], elem)) return ij;
      }
      return -1;
    }
    /// <summary>
    /// Returns the stored value, not elem, of the first entry strictly inside (elem - rndl, elem +
    /// rndl); a rndl of 0 or less never matches. Example: {1.0, 2.05} with elem 2 and rndl 0.1
    /// gives 2.05.
    /// </summary>
    public static double? IsMember (double[] arr, double elem, double rndl) {
      if (arr == null || arr.Length == 0) return null;
      for (int ij = 0; ij < arr.Length; ij++)
        if (arr[ij] > elem - rndl && arr[ij] < elem + rndl) return arr[ij];
      return null;
    }
    #endregion
    ////////////////////////////////////////////////////////////////////////////
    /*                                                                        *\
     * OPERATORS ON ARRAYS                                                    *
    \*                                                                        */
    ////////////////////////////////////////////////////////////////////////////
    /**
     * Implements SetUnion operator between two sets
     * S1 UNION S2 = {e: e in S1 OR e in S2}
     * A U B = { x | x e A - x e B }
     */
    public static T[] SetUnion<T> (T[] arr1, T[] arr2) {
      // List.Contains uses default equality, not the array-aware Contains, so array elements
      // compare by reference. Duplicates collapse; arr1 items come first. Example: {1,2,2} and
      // {2,3} give {1,2,3}.
      List<T> res = new List<T> ();
      for (int ij = 0; ij < arr1.Length; ij++) {
        if (!res.Contains (arr1[ij])) res.Add (arr1[ij]);
      }
      for (int ij = 0; ij < arr2.Length; ij++) {
        if (!res.Contains (arr2[ij])) res.Add (arr2[ij]);
      }
      return res.ToArray ();
    }
    /**
     * Implements the intersection of two sets
     * S1 SECT S2 = { e; e in S1 AND e in S2}
     * A /\ B = { x e A - x e B}
     */
    public static T[] SetSect<T> (T[] arr1, T[] arr2) {
      List<T> res = new List<T> ();
      // Order and duplicates follow arr2. Example: arr1 {1,2} and arr2 {2,2,3} give {2,2}.
      for (int ij = 0; ij < arr2.Length; ij++) {
        if (Contains (arr1, arr2[ij])) res.Add (arr2[ij]);
      }
      return res.ToArray ();
    }

    /**
     * Implements the intersection of two two-dimensional set
     * S1 SECT S2 = { e; e in S1 AND e in S2}
     * A /\ B = { x e A - x e B}
     */
    public static T[][] SetSect<T> (T[][] arr1, T[][] arr2) {
      T[][] res = new T[0][];
      // Order follows arr1.
      for (int ij = 0; ij < arr1.Length; ij++) {
        if (Contains (arr2, arr1[ij]))
          res = Append (res, arr1[ij]);
      }
      return res;
    }

    /**
     * Implements the SetDiff operator
     * S1 SETDIFF S2 = { e / e in UNION OF S1 AND S2, 
     *                    e in S1 XOR e in S2}
     * A NDIFF B = { x e A + x e B }
     */
    public static T[] SetDiff<T> (T[] arr1, T[] arr2) {
      // Symmetric difference: items only in arr1, then items only in arr2, duplicates kept.
      // Example: {1,2} and {2,3} give {1,3}.
      List<T> res = new List<T> ();
      for (int ij = 0; ij < arr1.Length; ij++) {
        if (!Contains (arr2, arr1[ij])) res.Add (arr1[ij]);
      }
      for (int ij = 0; ij < arr2.Length; ij++) {
        if (!Contains (arr1, arr2[ij])) res.Add (arr2[ij]);
      }
      return res.ToArray ();
    }

    /**
     * Implements the SetDiff operator for a two dimensional array
     * returns the elements of arr1 that are not in arr2
     */
    public static T[][] SetDiff<T> (T[][] arr1, T[][] arr2) {
      // Unlike the one-dimensional overload this keeps only rows of arr1 missing from arr2; a null
      // on either side gives an empty result.
      if (arr1 == null || arr2 == null) return new T[0][];
      T[][] res = new T[0][];
      for (int ij = 0; ij < arr1.Length; ij++) {
        if (!Contains (arr2, arr1[ij])) res = Append (res, arr1[ij]);
      }
      return res;
    }

    /**
     * Implements SetNot operator
     * S1 NOT S2 = { e; e in S1 AND e not in S2}
     * A \ B = { x; x e A, x not e B}
     */
    public static T[] SetNot<T> (T[] arr1, T[] arr2) {
      // Plain difference in arr1 order, duplicates kept. Example: {1,2,2,3} and {2} give {1,3}.
      List<T> res = new List<T> ();
      for (int ij = 0; ij < arr1.Length; ij++)
        if (!Contains (arr2, arr1[ij])) res.Add (arr1[ij]);
      return res.ToArray ();
    }
}
