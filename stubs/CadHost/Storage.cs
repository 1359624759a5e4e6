// Stand-in part of the CAD host: the plain text form of drawing objects. One encoder serves the
// drawing file (ReadDwgFile/SaveAs), transaction rollback (state snapshots) and cloning between
// databases (ids re-mapped). Every instance field of an object is written, except [NonSerialized].
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;

namespace CadHost
{
    internal static class Storage
    {
        static readonly Dictionary<Type, FieldInfo[]> _fields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();

        internal static FieldInfo[] Fields(Type t)
        {
            lock (_fields)
            {
                FieldInfo[] r;
                if (_fields.TryGetValue(t, out r)) return r;
                var list = new List<FieldInfo>();
                for (Type b = t; b != null && b != typeof(object) && b != typeof(ValueType) && b != typeof(MarshalByRefObject)
                     && b != typeof(Autodesk.AutoCAD.Runtime.RXObject) && b != typeof(Autodesk.AutoCAD.Runtime.DisposableWrapper); b = b.BaseType)
                {
                    foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType)) list.Add(f);
                }
                r = list.ToArray();
                _fields[t] = r;
                return r;
            }
        }

        internal static Type FindType(string name)
        {
            lock (_types)
            {
                Type t;
                if (_types.TryGetValue(name, out t)) return t;
                t = Type.GetType(name);
                if (t == null)
                    foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                        if ((t = a.GetType(name)) != null) break;
                if (t == null) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.FilerError, "unknown type " + name);
                _types[name] = t;
                return t;
            }
        }

        // ---------------- writing ----------------
        internal static string Encode(object obj, Func<ObjectId, string> idOut)
        {
            var sb = new StringBuilder();
            WriteObjectFields(sb, obj, idOut);
            return sb.ToString();
        }

        static void WriteObjectFields(StringBuilder sb, object obj, Func<ObjectId, string> idOut)
        {
            sb.Append('(');
            foreach (var f in Fields(obj.GetType()))
            {
                sb.Append(' ').Append(f.DeclaringType.Name).Append('.').Append(f.Name).Append(' ');
                Write(sb, f.GetValue(obj), f.FieldType, idOut);
            }
            sb.Append(" )");
        }

        static void Write(StringBuilder sb, object v, Type declared, Func<ObjectId, string> idOut)
        {
            if (v == null) { sb.Append('~'); return; }
            Type t = v.GetType();
            if (t != declared && !(declared.IsGenericType && declared.GetGenericTypeDefinition() == typeof(Nullable<>)))
            {
                sb.Append('!').Append(t.FullName).Append(' ');
            }
            if (v is string) { WriteString(sb, (string)v); return; }
            if (v is ObjectId) { sb.Append('#').Append(idOut((ObjectId)v)); return; }
            if (t.IsEnum) { sb.Append(Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture)); return; }
            if (v is double) { sb.Append(((double)v).ToString("R", CultureInfo.InvariantCulture)); return; }
            if (v is float) { sb.Append(((float)v).ToString("R", CultureInfo.InvariantCulture)); return; }
            if (t.IsPrimitive || v is decimal) { sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture)); return; }
            if (v is DateTime) { sb.Append(((DateTime)v).Ticks.ToString(CultureInfo.InvariantCulture)); return; }
            if (v is Type) { WriteString(sb, ((Type)v).FullName); return; }
            if (v is IDictionary)
            {
                Type[] ga = t.IsGenericType ? t.GetGenericArguments() : new[] { typeof(object), typeof(object) };
                sb.Append('{');
                foreach (DictionaryEntry e in (IDictionary)v)
                {
                    sb.Append(' '); Write(sb, e.Key, ga[0], idOut);
                    sb.Append(' '); Write(sb, e.Value, ga[1], idOut);
                }
                sb.Append(" }");
                return;
            }
            if (v is IList)
            {
                Type et = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);
                sb.Append('[');
                foreach (object e in (IList)v) { sb.Append(' '); Write(sb, e, et, idOut); }
                sb.Append(" ]");
                return;
            }
            WriteObjectFields(sb, v, idOut);
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default: sb.Append(c); break;
                }
            }
            sb.Append('"');
        }

        // ---------------- reading ----------------
        internal class Reader
        {
            readonly string _s; int _p;
            internal Reader(string s) { _s = s; }
            void SkipWs() { while (_p < _s.Length && char.IsWhiteSpace(_s[_p])) _p++; }
            internal char Peek() { SkipWs(); return _p < _s.Length ? _s[_p] : '\0'; }
            internal string Token()
            {
                SkipWs();
                if (_p >= _s.Length) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.FilerError, "unexpected end");
                if (_s[_p] == '"')
                {
                    var sb = new StringBuilder();
                    _p++;
                    while (_s[_p] != '"')
                    {
                        char c = _s[_p++];
                        if (c == '\\')
                        {
                            char d = _s[_p++];
                            sb.Append(d == 'n' ? '\n' : d == 'r' ? '\r' : d == 't' ? '\t' : d);
                        }
                        else sb.Append(c);
                    }
                    _p++;
                    return "\"" + sb;
                }
                int st = _p;
                while (_p < _s.Length && !char.IsWhiteSpace(_s[_p])) _p++;
                return _s.Substring(st, _p - st);
            }
        }

        internal static void Decode(object target, string text, Func<string, ObjectId> idIn)
        {
            ReadObjectFields(target, new Reader(text), idIn);
        }

        internal static void ReadObjectFields(object target, Reader r, Func<string, ObjectId> idIn)
        {
            string open = r.Token();
            if (open != "(") throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.FilerError, "expected (");
            var fields = Fields(target.GetType());
            while (true)
            {
                string name = r.Token();
                if (name == ")") break;
                FieldInfo f = Array.Find(fields, x => x.DeclaringType.Name + "." + x.Name == name);
                if (f == null) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.FilerError, "unknown field " + name);
                f.SetValue(target, Read(r, f.FieldType, idIn));
            }
        }

        static object Read(Reader r, Type declared, Func<string, ObjectId> idIn)
        {
            string tok = r.Token();
            if (tok == "~") return null;
            Type t = declared;
            if (tok.StartsWith("!")) { t = FindType(tok.Substring(1)); tok = r.Token(); }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>)) t = t.GetGenericArguments()[0];
            if (tok.StartsWith("\""))
            {
                string s = tok.Substring(1);
                return t == typeof(Type) ? FindType(s) : (object)s;
            }
            if (tok.StartsWith("#")) return idIn(tok.Substring(1));
            if (t.IsEnum) return Enum.ToObject(t, long.Parse(tok, CultureInfo.InvariantCulture));
            if (t == typeof(DateTime)) return new DateTime(long.Parse(tok, CultureInfo.InvariantCulture));
            if (t.IsPrimitive || t == typeof(decimal)) return Convert.ChangeType(tok, t, CultureInfo.InvariantCulture);
            if (tok == "{")
            {
                var d = (IDictionary)Activator.CreateInstance(t, true);
                Type[] ga = t.IsGenericType ? t.GetGenericArguments() : new[] { typeof(object), typeof(object) };
                while (r.Peek() != '}')
                {
                    object k = Read(r, ga[0], idIn);
                    d[k] = Read(r, ga[1], idIn);
                }
                r.Token();
                return d;
            }
            if (tok == "[")
            {
                Type et = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);
                var items = new ArrayList();
                while (r.Peek() != ']') items.Add(Read(r, et, idIn));
                r.Token();
                if (t.IsArray)
                {
                    Array a = Array.CreateInstance(et, items.Count);
                    for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                    return a;
                }
                var l = (IList)Activator.CreateInstance(t, true);
                foreach (object o in items) l.Add(o);
                return l;
            }
            if (tok == "(")
            {
                object o = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
                var fields = Fields(t);
                while (true)
                {
                    string name = r.Token();
                    if (name == ")") break;
                    FieldInfo f = Array.Find(fields, x => x.DeclaringType.Name + "." + x.Name == name);
                    if (f == null) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.FilerError, "unknown field " + name);
                    f.SetValue(o, Read(r, f.FieldType, idIn));
                }
                return o;
            }
            throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.FilerError, "bad token " + tok);
        }
    }
}
