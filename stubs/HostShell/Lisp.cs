// Stand-in part of the host shell: reads the arguments of a typed LISP call and prints the value a
// LISP function returns, in the host's LISP notation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace HostShell
{
    /// <summary>Reads "(name arg …)": integers, reals, "strings", nil, T, quoted lists '(…) and (handent "1F").</summary>
    public class LispReader
    {
        public class Symbol { public string Name; public override string ToString() { return Name; } }
        public class Handent { public string Handle; }

        readonly string _s; int _p;
        public LispReader(string s) { _s = s; }

        public object[] ReadList()
        {
            Skip();
            if (_p >= _s.Length || _s[_p] != '(') throw new FormatException("'(' erwartet");
            _p++;
            var items = new List<object>();
            while (true)
            {
                Skip();
                if (_p >= _s.Length) throw new FormatException("')' fehlt");
                if (_s[_p] == ')') { _p++; break; }
                items.Add(ReadValue());
            }
            return items.ToArray();
        }

        void Skip() { while (_p < _s.Length && char.IsWhiteSpace(_s[_p])) _p++; }

        object ReadValue()
        {
            Skip();
            char c = _s[_p];
            if (c == '\'') { _p++; Skip(); if (_s[_p] == '(') return new List<object>(ReadList()); return ReadValue(); }
            if (c == '(')
            {
                object[] inner = ReadList();
                if (inner.Length == 2 && inner[0] is Symbol && ((Symbol)inner[0]).Name.Equals("handent", StringComparison.OrdinalIgnoreCase))
                    return new Handent { Handle = Convert.ToString(inner[1]) };
                if (inner.Length > 0 && inner[0] is Symbol && ((Symbol)inner[0]).Name.Equals("list", StringComparison.OrdinalIgnoreCase))
                    return inner.Skip(1).ToList();
                throw new FormatException("nur Literale, (list …) und (handent …) als Argumente");
            }
            if (c == '"')
            {
                var sb = new StringBuilder();
                _p++;
                while (_p < _s.Length && _s[_p] != '"')
                {
                    if (_s[_p] == '\\' && _p + 1 < _s.Length)
                    {
                        char d = _s[++_p];
                        sb.Append(d == 'n' ? '\n' : d == 't' ? '\t' : d);
                    }
                    else sb.Append(_s[_p]);
                    _p++;
                }
                _p++;
                return sb.ToString();
            }
            int st = _p;
            while (_p < _s.Length && !char.IsWhiteSpace(_s[_p]) && _s[_p] != ')' && _s[_p] != '(') _p++;
            string tok = _s.Substring(st, _p - st);
            int i; double d2;
            if (int.TryParse(tok, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
            if (double.TryParse(tok, NumberStyles.Float, CultureInfo.InvariantCulture, out d2)) return d2;
            if (tok.Equals("nil", StringComparison.OrdinalIgnoreCase)) return null;
            return new Symbol { Name = tok };
        }

        /// <summary>Adds an argument the way the host passes it: integers as Int16/Int32, lists of 2 or 3 numbers as points.</summary>
        public static void AddValue(ResultBuffer rb, object v)
        {
            if (v == null) { rb.Add(new TypedValue((int)LispDataType.Nil)); return; }
            if (v is int)
            {
                int i = (int)v;
                rb.Add(i >= short.MinValue && i <= short.MaxValue ? new TypedValue((int)LispDataType.Int16, (short)i) : new TypedValue((int)LispDataType.Int32, i));
                return;
            }
            if (v is double) { rb.Add(new TypedValue((int)LispDataType.Double, (double)v)); return; }
            if (v is string) { rb.Add(new TypedValue((int)LispDataType.Text, (string)v)); return; }
            if (v is Symbol)
            {
                string n = ((Symbol)v).Name;
                rb.Add(n.Equals("T", StringComparison.OrdinalIgnoreCase) ? new TypedValue((int)LispDataType.T_atom) : new TypedValue((int)LispDataType.Text, n));
                return;
            }
            if (v is ObjectId) { rb.Add(new TypedValue((int)LispDataType.ObjectId, v)); return; }
            if (v is Handent)
            {
                long h = long.Parse(((Handent)v).Handle, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                rb.Add(new TypedValue((int)LispDataType.ObjectId, CoreApp.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, new Handle(h), 0)));
                return;
            }
            var list = (List<object>)v;
            if ((list.Count == 2 || list.Count == 3) && list.All(x => x is int || x is double))
            {
                var d = list.Select(x => Convert.ToDouble(x, CultureInfo.InvariantCulture)).ToArray();
                rb.Add(d.Length == 2 ? new TypedValue((int)LispDataType.Point2d, new Point2d(d[0], d[1])) : new TypedValue((int)LispDataType.Point3d, new Point3d(d)));
                return;
            }
            rb.Add(new TypedValue((int)LispDataType.ListBegin));
            foreach (object x in list) AddValue(rb, x);
            rb.Add(new TypedValue((int)LispDataType.ListEnd));
        }
    }

    public static class LispPrinter
    {
        public static string Print(object v)
        {
            if (v == null) return "nil";
            if (v is bool) return (bool)v ? "T" : "nil";
            if (v is ResultBuffer) return PrintValues(((ResultBuffer)v).AsArray());
            if (v is TypedValue) return PrintValues(new[] { (TypedValue)v });
            if (v is string) return "\"" + ((string)v).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            if (v is double || v is float) return Convert.ToDouble(v).ToString("0.0#####", CultureInfo.InvariantCulture);
            if (v is Point3d) { var p = (Point3d)v; return "(" + Print(p.X) + " " + Print(p.Y) + " " + Print(p.Z) + ")"; }
            if (v is Point2d) { var p = (Point2d)v; return "(" + Print(p.X) + " " + Print(p.Y) + ")"; }
            // This stub prints the ObjectId's handle. AutoCAD prints an entity name with the
            // object's internal address, so this text differs from the host's.
            if (v is ObjectId) { var id = (ObjectId)v; return id.IsNull ? "nil" : "<Objektname: " + id.Handle + ">"; }
            if (v is IEnumerable && !(v is string)) return "(" + string.Join(" ", ((IEnumerable)v).Cast<object>().Select(Print)) + ")";
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        static string PrintValues(TypedValue[] values)
        {
            var stack = new Stack<List<string>>();
            var top = new List<string>();
            foreach (var t in values)
            {
                switch ((LispDataType)t.TypeCode)
                {
                    case LispDataType.ListBegin: stack.Push(top); top = new List<string>(); break;
                    case LispDataType.ListEnd:
                    case LispDataType.DottedPair:
                        string inner = t.TypeCode == (short)LispDataType.DottedPair && top.Count == 2 ? "(" + top[0] + " . " + top[1] + ")" : "(" + string.Join(" ", top) + ")";
                        top = stack.Count > 0 ? stack.Pop() : new List<string>();
                        top.Add(inner);
                        break;
                    case LispDataType.Nil: top.Add("nil"); break;
                    case LispDataType.T_atom: top.Add("T"); break;
                    case LispDataType.Void: break;
                    default: top.Add(Print(t.Value)); break;
                }
            }
            return top.Count == 1 ? top[0] : "(" + string.Join(" ", top) + ")";
        }
    }
}
