// Stand-in for the kernel's MatMgr: the materials and cut classes kept in the configuration tree's
// material branch *CPL_MAT* (the one cpl_mat.dex holds): MAT/<material> with LABEL, PATH, PROP…;
// CUT/<class> with its entry "" holding LABEL and PERM (a library class).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
    public class MatMgr : IDisposable
    {
        private static readonly object[] Mats = { "*CPL_MAT*", "MAT" };
        private static readonly object[] Cuts = { "*CPL_MAT*", "CUT" };

        private static object[] P(object[] root, params object[] rest) => root.Concat(rest).ToArray();

        /// <summary>The material's label in the current country; the key itself where it has none.
        /// A country of "-1" means the current one.</summary>
        public string matLabel(string mat, string country = null)
        {
            string label = null;
            if (mat == null || !Main.cfgGet(P(Mats, mat, "LABEL"), ref label)) return mat ?? "";
            var t = Main.bezGet(label, country == null || country == "-1" ? null : country);
            return t.Length > 0 ? t : mat;
        }

        /// <summary>The material's folder path in the material tree, ending with the material.</summary>
        public string[] matPath(string mat)
        {
            string[] path = null;
            if (mat != null && Main.cfgGet(P(Mats, mat, "PATH"), ref path)) return path.Concat(new[] { mat }).ToArray();
            return mat == null ? new string[0] : new[] { mat };
        }

        /// <summary>Every material key.</summary>
        public string[] matExAll()
        {
            object[] keys = null;
            Main.cfgDir(Mats, ref keys);
            return keys.Select(k => DataItem.KeyText(k)).ToArray();
        }

        /// <summary>The materials drawn (all where `all`, else those with a layer set).</summary>
        public void matDrawAll(ref string[] mats, bool all)
        {
            var r = new List<string>();
            foreach (var m in matExAll())
            {
                var p = new MatProp();
                if (all || propGet(m, ref p) && p.is_lay != PropMode.NONE) r.Add(m);
            }
            mats = r.ToArray();
        }

        public bool propGet(string mat, ref MatProp prop)
        {
            var d = mat == null ? null : Main.cfgGet(P(Mats, mat));
            if (d == null) return false;
            prop = prop ?? new MatProp();
            prop.name = mat;
            d.get("LABEL", ref prop.label);
            int v = 0;
            if (d.get("IS_LAY", ref v)) prop.is_lay = (PropMode)v;
            if (d.get("IS_HATCH", ref v)) prop.is_hatch = (PropMode)v;
            if (d.get("IS_FORM", ref v)) prop.is_form = (PropMode)v;
            if (d.get("IS_PHYS", ref v)) prop.is_phys = (PropMode)v;
            if (d.get("IS_EDGE", ref v)) prop.is_edge = (PropMode)v;
            d.get("DEC", ref prop.dec); d.get("ADEC", ref prop.adec); d.get("DIMZIN", ref prop.dimzin); d.get("DIMAZIN", ref prop.dimazin);
            d.get("RND", ref prop.rnd); d.get("ARND", ref prop.arnd); d.get("EDGE", ref prop.edge);
            prop.phys = d.get("PHYS");
            return true;
        }

        public void propSet(MatProp prop)
        {
            if (prop?.name == null) return;
            var d = Main.cfgGet(P(Mats, prop.name)) ?? new DataItem();
            d.set("LABEL", prop.label);
            d.set("IS_LAY", (int)prop.is_lay); d.set("IS_HATCH", (int)prop.is_hatch); d.set("IS_FORM", (int)prop.is_form);
            d.set("IS_PHYS", (int)prop.is_phys); d.set("IS_EDGE", (int)prop.is_edge);
            d.set("DEC", prop.dec); d.set("ADEC", prop.adec); d.set("DIMZIN", prop.dimzin); d.set("DIMAZIN", prop.dimazin);
            d.set("RND", prop.rnd); d.set("ARND", prop.arnd); d.set("EDGE", prop.edge); d.set("PHYS", prop.phys);
            Main.cfgSet(P(Mats, prop.name), d);
        }

        // ---- cut classes ----
        /// <summary>The cut classes: only the library (permanent) ones where `libraryOnly`, else all.</summary>
        public bool cutAll(ref string[] cuts, bool libraryOnly)
        {
            object[] keys = null;
            var ok = Main.cfgDir(Cuts, ref keys);
            var r = new List<string>();
            foreach (var cut in keys.Select(k => DataItem.KeyText(k)))
            {
                bool perm = false;
                Main.cfgGet(P(Cuts, cut, "", "PERM"), ref perm);
                if (!libraryOnly || perm) r.Add(cut);
            }
            cuts = r.ToArray();
            return ok;
        }

        /// <summary>Creates the class with its formatted label ("\DE\…\US\…"), a library class where `permanent`.</summary>
        public void cutCreate(string cut, string formattedLabel, bool permanent)
        {
            if (string.IsNullOrEmpty(cut)) return;
            var d = Main.cfgGet(P(Cuts, cut, "")) ?? new DataItem();
            if (formattedLabel != null) d.set("LABEL", formattedLabel);
            d.set("PERM", permanent);
            Main.cfgSet(P(Cuts, cut, ""), d);
        }

        public void cutRemove(string cut)
        {
            if (cut != null) Main.cfgSet(P(Cuts, cut), null);
        }

        /// <summary>The cut class's label; with `key` the class key is put in front ("key - label").</summary>
        public string cutLabel(string cut, bool key = false, string country = null)
        {
            string label = null;
            var text = cut != null && Main.cfgGet(P(Cuts, cut, "", "LABEL"), ref label) ? Main.bezGet(label, country == null || country == "-1" ? null : country) : "";
            if (text.Length == 0) text = cut ?? "";
            return key && text != cut ? cut + " - " + text : text;
        }

        /// <summary>The class's label in every language, as formatted ("\DE\…\US\…"); "" where it has none.</summary>
        public string cutLabelComplete(string cut)
        {
            string label = null;
            return cut != null && Main.cfgGet(P(Cuts, cut, "", "LABEL"), ref label) ? label ?? "" : "";
        }

        public void Dispose() { }
    }
}
