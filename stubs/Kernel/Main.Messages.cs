// Stand-in for the kernel's message tables. msgGet gives the text loaded for the id (msgLoad) or
// else the default text the caller passes, with the arguments filled in ({0}… or %s/%d/%f in turn).
// bezGet/bezSet read and write labels that hold one text per country ("\DE\…\US\…").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cpl_Net
{
    public static partial class Main
    {
        private static readonly Dictionary<string, Dictionary<string, string>> _msgSets = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public static string msgGet(string id, string text, params object[] args)
        {
            string loaded = null;
            foreach (var set in _msgSets.Values)
                if (id != null && set.TryGetValue(id, out loaded)) break; else loaded = null;
            return MsgFill(loaded ?? text ?? "", args);
        }

        private static string MsgFill(string text, object[] args)
        {
            if (args == null || args.Length == 0) return text;
            var inv = CultureInfo.InvariantCulture;
            if (Regex.IsMatch(text, @"\{\d+\}"))
            {
                try { return string.Format(inv, text, args); } catch (FormatException) { return text; }
            }
            int n = 0;
            return Regex.Replace(text, @"%[-+ 0#]*\d*(?:\.\d+)?[sdifgx]", m => n < args.Length ? Convert.ToString(args[n++], inv) : m.Value);
        }

        /// <summary>The text of key in message set `set` for the country, else the default.</summary>
        public static string msgGetEx(string set, string key, string text, string country)
        {
            if (set != null && key != null && _msgSets.TryGetValue(set, out var s))
            {
                if (country != null && s.TryGetValue(key + "@" + country, out var c)) return c;
                if (s.TryGetValue(key, out var v)) return v;
            }
            return text;
        }

        /// <summary>The keys of message set `set` (of all sets where null).</summary>
        public static void msgDir(ref string[] keys, string set)
        {
            IEnumerable<Dictionary<string, string>> sets = set == null ? _msgSets.Values
                : _msgSets.TryGetValue(set, out var s) ? new[] { s } : new Dictionary<string, string>[0];
            keys = sets.SelectMany(d => d.Keys).Select(k => k.Split('@')[0]).Distinct().ToArray();
        }

        /// <summary>
        /// Loads a message file into set `set`: lines "KEY=text" or "KEY@COUNTRY=text"; lines
        /// starting with ';' or '#' are comments.
        /// </summary>
        public static void msgLoad(string file, string set)
        {
            if (!File.Exists(file)) return;
            if (!_msgSets.TryGetValue(set ?? "", out var s)) _msgSets[set ?? ""] = s = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in File.ReadAllLines(file))
            {
                var t = line.Trim();
                if (t.Length == 0 || t[0] == ';' || t[0] == '#') continue;
                int eq = t.IndexOf('=');
                if (eq <= 0) continue;
                s[t.Substring(0, eq).Trim()] = t.Substring(eq + 1).Replace("\\n", "\n");
            }
        }

        /// <summary>The title of the program's message boxes.</summary>
        public static string MsgBoxTitle() => msgGet("CPL_TITLE", "QuavaNor");

        // ---- labels with one text per country, formatted as the program's labels: "\DE\Text\US\Text";
        // a plain text stands for all ----
        private static Dictionary<string, string> BezParts(string label)
        {
            var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(label)) return d;
            var parts = label.Substring(1).Split('\\');
            if (label[0] != '\\' || parts.Length % 2 != 0) { d[""] = label; return d; }
            for (int i = 0; i < parts.Length; i += 2) d[parts[i]] = parts[i + 1];
            return d;
        }

        /// <summary>The label's text for the country (the current one, "DE", where none is given).</summary>
        public static string bezGet(string label, string country = null)
        {
            var d = BezParts(label);
            if (d.Count == 0) return "";
            country = country == null || country == "-1" ? CurrentCountry : country;
            if (d.TryGetValue(country, out var t)) return t;
            if (d.TryGetValue("", out t)) return t;
            return "";
        }

        /// <summary>Sets the label's text for the country (all countries where none is given).</summary>
        public static bool bezSet(ref string label, string text, string country = null)
        {
            var d = BezParts(label);
            if (country == "-1") country = CurrentCountry; // the program's "no country chosen"
            if (country == null || d.Count == 0 && country == CurrentCountry) { d.Clear(); d[""] = text ?? ""; }
            else
            {
                if (d.TryGetValue("", out var plain) && !d.ContainsKey(CurrentCountry)) { d.Remove(""); d[CurrentCountry] = plain; }
                // An empty text takes the country's entry out of the label.
                if (string.IsNullOrEmpty(text)) d.Remove(country); else d[country] = text;
            }
            label = d.Count == 1 && d.ContainsKey("") ? d[""] : string.Concat(d.Where(kv => kv.Key.Length > 0).Select(kv => "\\" + kv.Key + "\\" + kv.Value));
            return true;
        }

        /// <summary>The country of the labels: the configuration's *CPL*/COUNTRY, "DE" where unset.</summary>
        internal static string CurrentCountry
        {
            get { string c = null; return cfgGet(new object[] { "*CPL*", "COUNTRY" }, ref c) && !string.IsNullOrEmpty(c) ? c : "DE"; }
        }
    }
}
