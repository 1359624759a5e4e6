// Part of the kernel stand-in: keeps DataItem trees in files (the configuration tree, the
// program's registry values, data files written by d_bwrite/cfgBwrite, library object data).
// The file is plain XML: <item key=".." t="..">value</item>, nested items for directories.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Cpl_Net
{
    internal static partial class DataStore
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static DataItem Load(string file)
        {
            var root = new DataItem();
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return root;
            try
            {
                var doc = XDocument.Load(file);
                Read(doc.Root, root);
            }
            catch (System.Xml.XmlException) { }
            return root;
        }

        public static bool Save(DataItem item, string file)
        {
            if (string.IsNullOrEmpty(file)) return false;
            try
            {
                var dir = Path.GetDirectoryName(Path.GetFullPath(file));
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                var el = new XElement("data");
                Write(item ?? new DataItem(), el);
                var tmp = file + ".tmp";
                new XDocument(el).Save(tmp);
                if (File.Exists(file)) File.Delete(file);
                File.Move(tmp, file);
                return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        internal static void Write(DataItem item, XElement el)
        {
            if (item.isDir())
            {
                foreach (var kv in item.Items)
                {
                    var c = new XElement("item", new XAttribute("key", kv.Key is Ename ek ? ek.e0.ToString(Inv) : DataItem.KeyText(kv.Key)));
                    if (kv.Key is int) c.Add(new XAttribute("kt", "i"));
                    if (kv.Key is Ename) c.Add(new XAttribute("kt", "e"));
                    Write(kv.Value, c);
                    el.Add(c);
                }
            }
            else if (item.Value != null) WriteValue(item.Value, el);
        }

        private static void WriteValue(object v, XElement el)
        {
            string t, s;
            switch (v)
            {
                case string x: t = "s"; s = x; break;
                case bool x: t = "b"; s = x ? "1" : "0"; break;
                case int x: t = "i"; s = x.ToString(Inv); break;
                case long x: t = "l"; s = x.ToString(Inv); break;
                case double x: t = "d"; s = x.ToString("R", Inv); break;
                case float x: t = "d"; s = ((double)x).ToString("R", Inv); break;
                case Enum x: t = "i"; s = Convert.ToInt64(x, Inv).ToString(Inv); break;
                case DateTime x: t = "t"; s = x.ToString("o", Inv); break;
                case Ename x: t = "e"; s = x.e0.ToString(Inv); break;
                case Array a:
                    el.SetAttributeValue("t", "a");
                    foreach (var o in a) { var c = new XElement("v"); if (o != null) WriteValue(o, c); el.Add(c); }
                    return;
                default:
                    if (WriteGeometry(v, el)) return;
                    t = "x:" + v.GetType().FullName; s = Convert.ToString(v, Inv); break;
            }
            el.SetAttributeValue("t", t);
            el.Add(new XText(s ?? ""));
        }

        internal static void Read(XElement el, DataItem into)
        {
            foreach (var c in el.Elements("item"))
            {
                var keyText = (string)c.Attribute("key") ?? "";
                var kt = (string)c.Attribute("kt");
                object key = kt == "i" ? (object)int.Parse(keyText, Inv) : kt == "e" ? new Ename(long.Parse(keyText, Inv)) : (object)keyText;
                if (c.Elements("item").Any())
                {
                    var sub = new DataItem();
                    Read(c, sub);
                    into.set(new[] { key }, sub);
                }
                else
                {
                    var v = ReadValue(c);
                    if (v != null) into.set(new[] { key }, v);
                }
            }
        }

        private static object ReadValue(XElement el)
        {
            var t = (string)el.Attribute("t");
            if (t == null) return null;
            var s = el.Value;
            switch (t)
            {
                case "s": return s;
                case "b": return s == "1";
                case "i": return int.Parse(s, Inv);
                case "l": return long.Parse(s, Inv);
                case "d": return double.Parse(s, Inv);
                case "t": return DateTime.Parse(s, Inv, DateTimeStyles.RoundtripKind);
                case "e": return new Ename(long.Parse(s, Inv));
                case "a":
                    var vals = el.Elements("v").Select(ReadValue).ToArray();
                    var types = vals.Where(x => x != null).Select(x => x.GetType()).Distinct().ToArray();
                    var et = types.Length == 1 ? types[0] : typeof(object);
                    var arr = Array.CreateInstance(et, vals.Length);
                    for (int i = 0; i < vals.Length; i++) arr.SetValue(vals[i], i);
                    return arr;
                default: return t.StartsWith("g:") ? ReadGeometry(t, el) : s;
            }
        }
    }
}
