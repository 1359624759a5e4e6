using System;
using System.Collections;

namespace QuavaNorSharp.Basics
{
    /// <summary>
    /// Orders keys and names as a person reads them: runs of digits compare by their number, the
    /// text between them character by character, so "P2" comes before "P10" and "A9" before "B1".
    /// Items are compared by their text; null comes first. Written for the callers that sort key
    /// lists and names with it (Array.Sort(keys, new AlphanumericComparer())); the tree held it
    /// nowhere.
    /// </summary>
    public class AlphanumericComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            string a = x?.ToString();
            string b = y?.ToString();
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;

            int i = 0, j = 0;
            while (i < a.Length && j < b.Length)
            {
                if (char.IsDigit(a[i]) && char.IsDigit(b[j]))
                {
                    int si = i, sj = j;
                    while (i < a.Length && char.IsDigit(a[i])) i++;
                    while (j < b.Length && char.IsDigit(b[j])) j++;
                    // Leading zeros do not count: the longer run of significant digits is the greater number.
                    string na = a.Substring(si, i - si).TrimStart('0');
                    string nb = b.Substring(sj, j - sj).TrimStart('0');
                    if (na.Length != nb.Length) return na.Length < nb.Length ? -1 : 1;
                    int c = string.CompareOrdinal(na, nb);
                    if (c != 0) return c;
                }
                else
                {
                    if (a[i] != b[j]) return a[i] < b[j] ? -1 : 1;
                    i++;
                    j++;
                }
            }
            return (a.Length - i).CompareTo(b.Length - j);
        }
    }
}
