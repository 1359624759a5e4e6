// Part of the kernel stand-in: the conversions between stored values and the types callers ask
// for (DataItem, DtaFilePointer, the configuration tree).
using System;
using System.Collections;
using System.Globalization;

namespace Cpl_Net
{
    internal static class DataConvert
    {
        public static bool TryConvert(object v, Type t, out object result)
        {
            result = null;
            if (v == null) return false;
            if (t == typeof(object) || t.IsInstanceOfType(v)) { result = v; return true; }
            var nt = Nullable.GetUnderlyingType(t);
            if (nt != null) return TryConvert(v, nt, out result);
            var inv = CultureInfo.InvariantCulture;
            try
            {
                if (t == typeof(string))
                {
                    if (v is Array || v is DataItem) return false;
                    result = v is double d ? d.ToString("R", inv) : Convert.ToString(v, inv);
                    return true;
                }
                if (t.IsEnum)
                {
                    if (v is string es)
                    {
                        if (int.TryParse(es, NumberStyles.Integer, inv, out var ei)) { result = Enum.ToObject(t, ei); return true; }
                        try { result = Enum.Parse(t, es, true); return true; } catch (ArgumentException) { return false; }
                    }
                    result = Enum.ToObject(t, Convert.ToInt64(v, inv));
                    return true;
                }
                if (t == typeof(bool))
                {
                    switch (v)
                    {
                        case string bs:
                            if (bool.TryParse(bs, out var bb)) { result = bb; return true; }
                            if (double.TryParse(bs, NumberStyles.Float, inv, out var bd)) { result = bd != 0; return true; }
                            result = bs.Length > 0 && !bs.Equals("nil", StringComparison.OrdinalIgnoreCase);
                            return true;
                        case IConvertible c: result = c.ToDouble(inv) != 0; return true;
                    }
                    return false;
                }
                if (t == typeof(Ename))
                {
                    if (v is long l) { result = new Ename(l); return true; }
                    if (v is int i) { result = new Ename(i); return true; }
                    return false;
                }
                if (t.IsArray)
                {
                    var et = t.GetElementType();
                    if (!(v is IEnumerable e) || v is string) 
                    {
                        // A single value read as a list gives a list of one.
                        if (!TryConvert(v, et, out var one)) return false;
                        var a1 = Array.CreateInstance(et, 1); a1.SetValue(one, 0); result = a1; return true;
                    }
                    var list = new ArrayList();
                    foreach (var o in e) { if (!TryConvert(o, et, out var c)) return false; list.Add(c); }
                    var arr = Array.CreateInstance(et, list.Count);
                    list.CopyTo(arr);
                    result = arr;
                    return true;
                }
                if (v is string s)
                {
                    if (t == typeof(DateTime)) { if (DateTime.TryParse(s, inv, DateTimeStyles.RoundtripKind, out var dt)) { result = dt; return true; } return false; }
                    if (!double.TryParse(s.Trim(), NumberStyles.Float, inv, out var num)) return false;
                    v = num;
                }
                if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(t) && !(v is DateTime) && t != typeof(DateTime))
                {
                    if (v is double dd && (t == typeof(int) || t == typeof(long) || t == typeof(short))) v = Math.Round(dd);
                    result = Convert.ChangeType(v, t, inv);
                    return true;
                }
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                return false;
            }
            return false;
        }
    }
}
