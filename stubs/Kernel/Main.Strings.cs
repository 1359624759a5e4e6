// Stand-in for the kernel's string helpers: labels, dates and times, counting position texts up,
// wildcard matching, library reference names ("TYPE:name"), hex bit masks, ids.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Cpl_Net
{
    public static partial class Main
    {
        /// <summary>A dialog label: the label's text in the country (the current one where none is given).</summary>
        public static string dLabel(string label) => bezGet(label);

        public static string dLabel(string label, string country) => bezGet(label, country);

        /// <summary>The date as text (dd.MM.yyyy); today where none is given.</summary>
        public static bool strDate(ref string s) => strDate(ref s, DateTime.Now);

        public static bool strDate(ref string s, DateTime d)
        {
            s = d.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>The time as text (HH:mm:ss); now where none is given.</summary>
        public static bool strTime(ref string s) => strTime(ref s, DateTime.Now);

        public static bool strTime(ref string s, DateTime d)
        {
            s = d.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>The key text of a number (as stored in key lists: invariant, shortest form).</summary>
        public static string strGdKey(double value) => value.ToString("R", CultureInfo.InvariantCulture);

        /// <summary>The number a key text holds (the first number in it; "," or "_" may be the decimal
        /// separator); 0 where it holds none.</summary>
        public static double strKeyGd(string key)
        {
            if (key == null) return 0;
            var m = Regex.Match(key.Replace(',', '.').Replace('_', '.'), @"[-+]?\d+(\.\d+)?([eE][-+]?\d+)?");
            return m.Success ? double.Parse(m.Value, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// Counts the text's last countable part up by `step`: a trailing number keeps its width
        /// ("P09" → "P10"), else the last letter counts through the alphabet ("A" → "B", "Z" → "AA").
        /// Step 0 leaves the text as it is. False, text unchanged, where nothing can be counted.
        /// </summary>
        public static bool strIncrement(ref string s, int step = 1)
        {
            if (string.IsNullOrEmpty(s)) return false;
            var m = Regex.Match(s, @"(\d+)(\D*)$");
            if (m.Success)
            {
                var digits = m.Groups[1].Value;
                var n = long.Parse(digits, CultureInfo.InvariantCulture) + step;
                if (n < 0) return false;
                var t = n.ToString(CultureInfo.InvariantCulture).PadLeft(digits.Length, '0');
                s = s.Substring(0, m.Groups[1].Index) + t + m.Groups[2].Value;
                return true;
            }
            var l = Regex.Match(s, @"([A-Za-z]+)([^A-Za-z]*)$");
            if (!l.Success) return false;
            var letters = l.Groups[1].Value;
            bool upper = char.IsUpper(letters[letters.Length - 1]);
            long v = 0;
            foreach (var c in letters.ToUpperInvariant()) v = v * 26 + (c - 'A' + 1);
            v += step;
            if (v < 1) return false;
            var sb = new StringBuilder();
            for (; v > 0; v = (v - 1) / 26) sb.Insert(0, (char)('A' + (v - 1) % 26));
            var r = upper ? sb.ToString() : sb.ToString().ToLowerInvariant();
            s = s.Substring(0, l.Groups[1].Index) + r + l.Groups[2].Value;
            return true;
        }

        /// <summary>Whether the text has a countable part (strIncrement by 0).</summary>
        public static bool strIncrement0(ref string s) => strIncrement(ref s, 0);

        /// <summary>
        /// Turns the text into the counting pattern of `tag`: the tag's countable part replaced by
        /// '#' (digits) or '@' (letters), as strMatch reads them. False where the tag has none.
        /// </summary>
        public static bool strIncrType(ref string pattern, string tag)
        {
            if (string.IsNullOrEmpty(tag)) return false;
            var m = Regex.Match(tag, @"(\d+)(\D*)$");
            if (m.Success) { pattern = tag.Substring(0, m.Groups[1].Index) + "#" + (m.Groups[1].Length > 1 ? "*" : "") + m.Groups[2].Value; return true; }
            var l = Regex.Match(tag, @"([A-Za-z]+)([^A-Za-z]*)$");
            if (!l.Success) return false;
            pattern = tag.Substring(0, l.Groups[1].Index) + "@" + (l.Groups[1].Length > 1 ? "*" : "") + l.Groups[2].Value;
            return true;
        }

        /// <summary>The text filled on the left with `fill` up to `width` characters.</summary>
        public static string strLFill(string s, int width, string fill)
        {
            s = s ?? "";
            char c = string.IsNullOrEmpty(fill) ? ' ' : fill[0];
            return s.PadLeft(width, c);
        }

        /// <summary>
        /// Wildcard match as the host's wcmatch: * any text, ? one character, # a digit, @ a letter,
        /// . a non-alphanumeric character, [..] a class, ~ negates, ` escapes, ',' separates patterns.
        /// Case-insensitive.
        /// </summary>
        public static bool strMatch(string s, string pattern)
        {
            if (s == null || pattern == null) return false;
            foreach (var p in SplitPatterns(pattern))
            {
                bool neg = p.StartsWith("~");
                var rx = "^" + WcToRegex(neg ? p.Substring(1) : p) + "$";
                bool ok = Regex.IsMatch(s, rx, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                if (ok != neg) return true;
            }
            return false;
        }

        private static string[] SplitPatterns(string pattern)
        {
            var parts = new System.Collections.Generic.List<string>();
            var cur = new StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                if (pattern[i] == '`' && i + 1 < pattern.Length) { cur.Append(pattern[i]).Append(pattern[++i]); continue; }
                if (pattern[i] == ',') { parts.Add(cur.ToString()); cur.Clear(); continue; }
                cur.Append(pattern[i]);
            }
            parts.Add(cur.ToString());
            return parts.ToArray();
        }

        private static string WcToRegex(string p)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < p.Length; i++)
            {
                char c = p[i];
                switch (c)
                {
                    case '`': if (i + 1 < p.Length) sb.Append(Regex.Escape(p[++i].ToString())); break;
                    case '*': sb.Append(".*"); break;
                    case '?': sb.Append('.'); break;
                    case '#': sb.Append("[0-9]"); break;
                    case '@': sb.Append("[A-Za-z]"); break;
                    case '.': sb.Append("[^A-Za-z0-9]"); break;
                    case '[':
                        int end = p.IndexOf(']', i + 1);
                        if (end < 0) { sb.Append("\\["); break; }
                        var cls = p.Substring(i + 1, end - i - 1);
                        sb.Append(cls.StartsWith("~") ? "[^" + Regex.Escape(cls.Substring(1)).Replace("\\-", "-") + "]" : "[" + Regex.Escape(cls).Replace("\\-", "-") + "]");
                        i = end;
                        break;
                    default: sb.Append(Regex.Escape(c.ToString())); break;
                }
            }
            return sb.ToString();
        }

        // ---- library reference names: "TYPE:name" ----
        /// <summary>The reference name of object `name` of library type `type`.</summary>
        public static string strLib(string type, string name) => string.IsNullOrEmpty(type) ? name ?? "" : type + ":" + (name ?? "");

        /// <summary>The name without its library type prefix.</summary>
        public static string strLibName(string reference)
        {
            if (reference == null) return "";
            int i = reference.IndexOf(':');
            return i > 0 ? reference.Substring(i + 1) : reference;
        }

        /// <summary>The library type prefix of the name; "" where it has none.</summary>
        public static string strLibType(string reference)
        {
            if (reference == null) return "";
            int i = reference.IndexOf(':');
            return i > 0 ? reference.Substring(0, i) : "";
        }

        /// <summary>The text as a valid name: characters the host does not allow in names removed, trimmed.</summary>
        public static string strName(string s)
            => s == null ? "" : new string(s.Where(c => "<>/\\\":;?*|,=`".IndexOf(c) < 0 && !char.IsControl(c)).ToArray()).Trim();

        public static string strUuidCreate() => Guid.NewGuid().ToString("D").ToUpperInvariant();

        public static bool strUuidp(string s) => Guid.TryParse(s, out _);

        // ---- hex bit masks ("ff7") ----
        private static ulong Hex(string s) => string.IsNullOrEmpty(s) ? 0 : ulong.TryParse(s.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v) ? v : 0;

        private static string HexText(ulong v) => v == 0 ? "" : v.ToString("x", CultureInfo.InvariantCulture);

        /// <summary>The bits both masks have, as hex text; "" where none.</summary>
        public static string dXlogand(string a, string b) => HexText(Hex(a) & Hex(b));

        /// <summary>The bits either mask has, as hex text; "" where none.</summary>
        public static string dXlogior(string a, string b) => HexText(Hex(a) | Hex(b));
    }
}
