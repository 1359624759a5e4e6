// Stand-in for the kernel's object texts: objString (an object's stored text, an order or a label
// with one text per country, as shown) and the label generator objTxtGen/objTxtString. The label is
// made of the parts that the data's TXTGEN bits select (the bits as the project model's item types
// name them: Name 0x1 NAME, Material 0x2 MAT, width 0x4 WIDTH, height or length 0x8 HEIGHT/LEN,
// thickness 0x10 D, Position 0x20 CPOS, Auftrag 0x40 the project's NAME, prefix 0x400 PREFIX,
// suffix 0x800 SUFFIX, Artikel 0x2000 ORDER, Anzahl 0x4000 NBR, Bezeichnung 0x8000 LABEL,
// Teilauftrag 0x20000 the lot's NAME, Angebot 0x40000 the project's OFFER, weight 0x80000 WEIGHT,
// area 0x100000 AREA, additional texts 0x2000000… XTXT3…XTXT6; the project and lot those of the
// data's BUILD), in the order of TXTSEQU (the bits not in it after, lowest first), each part on the
// line TXTLINE gives it in that order, else on a line of its own; einzeilig (0x1000) puts all on
// one line. Data without TXTGEN shows every part it holds. Parts the data lacks are left out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Cpl_Net
{
    public static partial class Main
    {
        private static readonly Dictionary<int, string[]> _txtParts = new Dictionary<int, string[]>
        {
            { 0x1, new[] { "NAME" } }, { 0x2, new[] { "MAT" } }, { 0x4, new[] { "WIDTH" } }, { 0x8, new[] { "HEIGHT", "LEN" } },
            { 0x10, new[] { "D" } }, { 0x20, new[] { "CPOS" } }, { 0x40, null }, { 0x400, new[] { "PREFIX" } },
            { 0x800, new[] { "SUFFIX" } }, { 0x2000, new[] { "ORDER" } }, { 0x4000, new[] { "NBR" } }, { 0x8000, new[] { "LABEL" } },
            { 0x20000, null }, { 0x40000, null }, { 0x80000, new[] { "WEIGHT" } }, { 0x100000, new[] { "AREA" } },
            { 0x2000000, new[] { "XTXT3" } }, { 0x4000000, new[] { "XTXT4" } }, { 0x8000000, new[] { "XTXT5" } }, { 0x10000000, new[] { "XTXT6" } },
        };

        /// <summary>The text an object's stored string shows: a label's text for the current country.</summary>
        public static string objString(string text) => bezGet(text);

        public static bool objTxtGen(ref string[] txt, DataItem gen) => objTxtGen(ref txt, gen, null, false, null);

        /// <summary>The label lines of the object data; false where it shows none.</summary>
        public static bool objTxtGen(ref string[] txt, DataItem gen, object format, bool flag, string country)
        {
            if (gen == null)
                return false;
            int bits = 0;
            bool all = !gen.get("TXTGEN", ref bits);
            int[] sequence = new int[0], lines = new int[0];
            gen.get("TXTSEQU", ref sequence);
            gen.get("TXTLINE", ref lines);
            var order = (sequence ?? new int[0]).Concat(_txtParts.Keys.OrderBy(b => b)).Distinct()
                .Where(b => _txtParts.ContainsKey(b) && (all || (bits & b) != 0)).ToList();
            var parts = new SortedDictionary<int, List<string>>();
            for (int i = 0; i < order.Count; i++)
            {
                string part = objTxtPart(gen, order[i], country);
                if (string.IsNullOrEmpty(part))
                    continue;
                int line = (bits & 0x1000) != 0 ? 0 : lines != null && i < lines.Length ? lines[i] : i;
                if (!parts.TryGetValue(line, out var onLine))
                    parts[line] = onLine = new List<string>();
                onLine.Add(part);
            }
            txt = parts.Values.Select(p => string.Join(" ", p)).ToArray();
            return txt.Length > 0;
        }

        /// <summary>The object's label on one line.</summary>
        public static string objTxtString(DataItem gen, string country)
        {
            var txt = new string[0];
            return objTxtGen(ref txt, gen, null, false, country) ? string.Join(" ", txt) : "";
        }

        private static string objTxtPart(DataItem gen, int bit, string country)
        {
            var keys = _txtParts[bit];
            if (keys == null)
            {
                var build = new Ename();
                gen.get("BUILD", ref build);
                var record = bit == 0x20000 ? EntityData.Load(build) : EntityData.Load(buildObjProject(build));
                string type = "";
                if (bit == 0x20000 && (!record.get(new object[] { "", "TYPE" }, ref type) || type != "LOT"))
                    return "";
                string s = "";
                record.get(bit == 0x40000 ? "OFFER" : "NAME", ref s);
                return s;
            }
            foreach (var key in keys)
            {
                var item = gen.get(key);
                if (item == null || item.isDir() || item.Value == null)
                    continue;
                if (item.Value is string s)
                    return key == "LABEL" ? bezGet(s, country) : s;
                return item.Value is double d ? d.ToString("0.##", CultureInfo.InvariantCulture) : Convert.ToString(item.Value, CultureInfo.InvariantCulture);
            }
            return "";
        }
    }
}
