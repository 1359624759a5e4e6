/*
 * Converts between field distances, clear openings and axis positions for a front's mullions and
 * transoms. It also keeps the front's side gaps in step and applies layer settings. Every method
 * reads and writes the front's data file through key paths such as { typ, "INT", "DIST" } or {
 * "GAP", side }. cpl_front_axis_equal and cpl_front_dist_from_mode share the same width rules: a {
 * typ, "DIFFER", n } entry overrides the default bar width, otherwise OUT, INT, SILL or HEAD
 * widths apply. The gap check, layer setup and cell lookup do not depend on the distance methods.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Cpl_Net;
using Ath_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : Basics.CplForm
    {
        /// <summary>
        /// Evens out the distances of the fields in the selection. The selection is act plus the
        /// PREV and NEXT lists from cpl_front_axis_modifiable. With mode "DLO", every selected
        /// field gets the same clear opening between bar faces; with any other mode, every field
        /// gets the same axis distance. The total over the selection stays the same either way. The
        /// result is written back to { typ, "INT", "DIST" }. Nothing is written for a typ other
        /// than MULLION or TRANSOM, or when obj is null.
        /// </summary>
        public static void cpl_front_axis_equal(Cpl_Net.DtaFilePointer obj, string typ, string mode, int act)
        {
            if (obj == null) return;
            object[] keya;
            DataItem dst_typ = new DataItem();
            DataKey keyA = new DataKey();
            // The per-field distance list, keyed by field index. When it is absent, an empty item
            // is used, so every missing distance reads as 0 below.
            keyA.set(new object[] { typ, "INT", "DIST" });
            DataItem di = obj.get(keyA);
            if (di == null) di = new DataItem();
            int nbr = 0;
            // nbr is the stored number of intermediate bars. It is compared with field indices to
            // spot the last field, whose far bar is the outer or head bar instead of an
            // intermediate one.
            keya = new object[] { typ, "INT", "NBR" };
            obj.lobjGet(keya, ref nbr);
            DataItem sb_lst = cpl_front_axis_modifiable(obj, typ, act);
            int[] sel_lst = new int[] { };
            // sel_lst always holds at least act, so the averages below never divide by zero.
            sel_lst = Basics.CplArray.Append(sel_lst, act);
            int[] tmp_lst = new int[] { };
            sb_lst.get("PREV", ref tmp_lst);
            int[] nxt_lst = new int[] { };
            sb_lst.get("NEXT", ref nxt_lst);
            if (tmp_lst.Length != 0) sel_lst = Basics.CplArray.Append(sel_lst, tmp_lst);
            if (nxt_lst.Length != 0) sel_lst = Basics.CplArray.Append(sel_lst, nxt_lst);
            // After sorting, the fields are handled in ascending order, and duplicates from PREV
            // and NEXT stay in the list.
            Array.Sort(sel_lst);
            double sum = 0.0;
            double sum_o = 0.0;
            // Each mullion field s lies between bar s and bar s+1. The bar's half width is taken
            // from its DIFFER entry when one exists, otherwise from the outer or inner mullion
            // width.
            if (typ == "MULLION")
            {
                foreach (var s in sel_lst)
                {
                    // rad is reused for every lookup. Each r value is set only when its own
                    // lobjGet succeeds, so a failed lookup adds 0 rather than a stale width.
                    double rad = 0.0;
                    if (di.get(s, ref rad))
                    {
                        sum += rad;
                    }
                    // Near bar of field s: a DIFFER entry for s wins; otherwise bar 0 is the outer
                    // bar and all others are inner bars.
                    keyA = new DataKey();
                    keyA.set(new object[] { typ, "DIFFER", s });
                    object[] tmp = Main.lobjDir(obj, keyA);
                    double r_o = 0;
                    if (tmp != null && tmp.Length != 0)
                    {
                        keya = new object[] { typ, "DIFFER", s, "WIDTH" };
                        if (obj.lobjGet(keya, ref rad)) r_o = 0.5 * rad;
                    }
                    else if (s == 0)
                    {
                        keya = new object[] { "MULLION", "OUT", "WIDTH" };
                        if (obj.lobjGet(keya, ref rad)) r_o = 0.5 * rad;
                    }
                    else
                    {
                        keya = new object[] { "MULLION", "INT", "WIDTH" };
                        if (obj.lobjGet(keya, ref rad)) r_o = 0.5 * rad;
                    }
                    // Far bar of field s: a DIFFER entry for s+1 wins; otherwise the field whose
                    // index equals nbr ends at the outer bar.
                    keyA = new DataKey();
                    keyA.set(new object[] { typ, "DIFFER", s + 1 });
                    object[] tmp_1 = Main.lobjDir(obj, keyA);
                    double r_n = 0;
                    if (tmp_1 != null && tmp_1.Length != 0)
                    {
                        keya = new object[] { typ, "DIFFER", s + 1, "WIDTH" };
                        if (obj.lobjGet(keya, ref rad)) r_n = 0.5 * rad;
                    }
                    else if (nbr == s)
                    {
                        keya = new object[] { "MULLION", "OUT", "WIDTH" };
                        if (obj.lobjGet(keya, ref rad)) r_n = 0.5 * rad;
                    }
                    else
                    {
                        keya = new object[] { "MULLION", "INT", "WIDTH" };
                        if (obj.lobjGet(keya, ref rad)) r_n = 0.5 * rad;
                    }
                    // dst_typ holds, per field, the total bar thickness that reaches into it.
                    // sum_o is the total of these over the selection.
                    dst_typ.set(s, r_o + r_n);
                    sum_o += r_o + r_n;
                }
                // Example: distances 1000 and 1200 give sum 2200. Each field has 25+25 of bar, so
                // sum_o is 100 and x = (2200-100)/2 = 1050. Both fields become 50+1050 = 1100, so
                // each has a clear opening of 1050 and the total stays 2200.
                if (mode == "DLO")
                {
                    double x = (sum - sum_o) / sel_lst.Length;
                    foreach (var s in sel_lst)
                    {
                        double d = 0.0;
                        if (dst_typ.get(s, ref d))
                        {
                            d = d + x;
                        }
                        di.set(s, d);
                    }
                    keya = new object[] { "MULLION", "INT", "DIST" };
                    obj.lobjSet(keya, di);
                }
                else
                {
                    // Plain averaging: distances 1000 and 1200 both become 1100, without regard to
                    // bar widths.
                    double d = sum / sel_lst.Length;
                    foreach (var s in sel_lst)
                    {
                        di.set(s, d);
                    }
                    keya = new object[] { "MULLION", "INT", "DIST" };
                    obj.lobjSet(keya, di);
                }
            }
            else if (typ == "TRANSOM")
            {
                // A sill counts only when exactly one is stored. A "STORE" style sill is treated
                // as adding no offset to the first field.
                bool sill = false;
                int nbr_sill = 0;
                keya = new object[] { "TRANSOM", "SILL", "NBR" };
                if (obj.lobjGet(keya, ref nbr_sill) && nbr_sill == 1)
                {
                    sill = true;
                }
                keya = new object[] { "TRANSOM", "SILL", "STYLE" };
                string style_s = "";
                obj.lobjGet(keya, ref style_s);
                bool style_dyn_s = (style_s == "STORE");

                double inset_b = 0;
                keya = new object[] { "TRANSOM", "SILL", "INSET" };
                obj.lobjGet(keya, ref inset_b);
                double width_s = 0;
                keya = new object[] { "TRANSOM", "SILL", "WIDTH" };
                if (sill) obj.lobjGet(keya, ref width_s);

                // dist_s_o is the part of field 0's stored distance that belongs to the sill, made
                // of inset plus half sill width. It is removed before averaging and added back
                // afterwards, so the sill offset is not spread over the other fields.
                double dist_s_o = 0;
                if (sill && style_dyn_s)
                {
                    dist_s_o = 0;
                }
                else if (sill)
                {
                    dist_s_o = inset_b + 0.5 * width_s;
                }
                else
                {
                    dist_s_o = 0;
                }

                // nbr_sill is reused here for the head count. The head width is used only when
                // exactly one head is stored.
                bool head = false;
                keya = new object[] { "TRANSOM", "HEAD", "NBR" };
                if (obj.lobjGet(keya, ref nbr_sill) && nbr_sill == 1)
                {
                    head = true;
                }
                keya = new object[] { "TRANSOM", "HEAD", "STYLE" };
                style_s = "";
                obj.lobjGet(keya, ref style_s);
                bool style_dyn_h = (style_s == "STORE");
                double width_h = 0;
                if (head) { keya = new object[] { "TRANSOM", "HEAD", "WIDTH" }; obj.lobjGet(keya, ref width_h); }
                else width_h = 0;
                double inset_h = double.MaxValue;
                keya = new object[] { "TRANSOM", "HEAD", "INSET" };
                obj.lobjGet(keya, ref inset_h);

                // The top field (index nbr) has no stored entry of its own. Its distance is
                // borrowed from cpl_front_dist_to_mode so that it can take part when selected, and
                // it is cleared again before the list is saved.
                DataItem di_o = cpl_front_dist_to_mode(obj, "TRANSOM", "DIST");
                double dist_top = 0.0;
                if (di_o.get(nbr, ref dist_top)) di.set(nbr, dist_top);

                // For transoms, field s runs from bar s to bar s+1. Field 0 starts at the sill and
                // field nbr ends at the head.
                foreach (var s in sel_lst)
                {
                    double x = 0;
                    double w = 0, w_o = 0, w_n = 0;
                    di.get(s, ref x);
                    // Example: field 0 stored as 900 with inset 20 and sill width 60 gives
                    // dist_s_o 50, so 850 enters the sum.
                    if (s == 0)
                    {
                        x -= dist_s_o;
                    }
                    sum += x;
                    keyA = new DataKey();
                    keyA.set(new object[] { typ, "DIFFER", s });
                    object[] dif = Main.lobjDir(obj, keyA);
                    // Field 0's lower bar is the sill. width_s stays 0 when there is no sill, so
                    // this half width is then 0.
                    if (s == 0)
                    {
                        w_o = 0.5 * width_s;
                    }
                    else if (dif != null && dif.Length != 0)
                    {
                        keya = new object[] { typ, "DIFFER", s, "WIDTH" };
                        if (obj.lobjGet(keya, ref w)) w_o = 0.5 * w;
                    }
                    else
                    {
                        keya = new object[] { "TRANSOM", "INT", "WIDTH" };
                        if (obj.lobjGet(keya, ref w)) w_o = 0.5 * w;
                    }
                    keyA = new DataKey();
                    keyA.set(new object[] { typ, "DIFFER", s + 1 });
                    object[] dif_1 = Main.lobjDir(obj, keyA);
                    // The top field's upper bar is the head. width_h stays 0 when no single head
                    // is stored.
                    if (s == nbr)
                    {
                        w_n = 0.5 * width_h;
                    }
                    else if (dif_1 != null && dif_1.Length != 0)
                    {
                        keya = new object[] { typ, "DIFFER", s + 1, "WIDTH" };
                        if (obj.lobjGet(keya, ref w)) w_n = 0.5 * w;
                    }
                    else
                    {
                        keya = new object[] { "TRANSOM", "INT", "WIDTH" };
                        if (obj.lobjGet(keya, ref w)) w_n = 0.5 * w;
                    }
                    dst_typ.set(s, w_o + w_n);
                    sum_o += w_o + w_n;
                }

                // The same clear-opening averaging as for mullions, computed on distances with the
                // sill offset removed.
                if (mode == "DLO")
                {
                    double x = (sum - sum_o) / sel_lst.Length;
                    foreach (var s in sel_lst)
                    {
                        double d = 0.0;
                        if (dst_typ.get(s, ref d))
                        {
                            d = d + x;
                        }
                        // Field 0 gets its sill offset back, so the stored value uses the same
                        // reference as before the call.
                        if (s == 0)
                        {
                            d += dist_s_o;
                        }
                        di.set(s, d);
                    }
                    // The borrowed top-field entry is cleared so that the saved list does not keep
                    // it.
                    di.set(nbr, (object)null);
                    keya = new object[] { typ, "INT", "DIST" };
                    obj.lobjSet(keya, di);
                }
                else
                {
                    // Axis averaging: each selected field gets sum / count, and field 0 also gets
                    // dist_s_o.
                    double x = sum / sel_lst.Length;
                    foreach (var s in sel_lst)
                    {
                        if (s == 0)
                        {
                            di.set(s, x + dist_s_o);
                        }
                        else
                        {
                            di.set(s, x);
                        }
                    }
                    di.set(nbr, (object)null);
                    keya = new object[] { typ, "INT", "DIST" };
                    obj.lobjSet(keya, di);
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// Aligns the HEAD, LEFT and RIGHT gaps where the front outline passes smoothly from side
        /// to head. It returns the gap value it wrote, or -1 when it changed nothing. A valid side
        /// names the gap to use; otherwise the largest of the gaps involved is taken.
        /// </summary>
        public static double cpl_front_chk_gap(Cpl_Net.DtaFilePointer obj, string side)
        {
            if (obj == null) return 0;
            // Any side other than HEAD, LEFT or RIGHT becomes empty, so arg stays -1 and the
            // maximum rule applies.
            if (side != "HEAD" && side != "LEFT" && side != "RIGHT") side = "";
            object[] keya;
            // -1 marks "not stored" for every gap read here. Since Math.Max is used, a missing gap
            // never wins against a stored positive one.
            double arg = -1.0;
            if (side.Length > 0)
            {
                keya = new object[] { "GAP", side };
                obj.lobjGet(keya, ref arg);
            }
            double lft = -1.0;
            keya = new object[] { "GAP", "LEFT" };
            obj.lobjGet(keya, ref lft);
            double rht = -1.0;
            keya = new object[] { "GAP", "RIGHT" };
            obj.lobjGet(keya, ref rht);
            double hea = -1.0;
            keya = new object[] { "GAP", "HEAD" };
            obj.lobjGet(keya, ref hea);

            // The outline is computed only when Main.editObj succeeds for "FRONT". Otherwise v_os
            // stays empty and both tangency flags stay false, so no gap is changed.
            Ename e_is = new Ename();
            VertexArray v_os = new VertexArray();
            if (Main.editObj(ref e_is, "FRONT"))
            {
                v_os = cpl_front_calc_outl(obj, false);
            }
            bool tang_l = false;
            bool tang_r = false;
            // tang_l tests vertices 2 and 3 at vertex 2's p2, and tang_r tests vertices 1 and 2 at
            // vertex 1's p2, using Main.gVxIsTang.
            if (v_os.len() > 0)
            {
                tang_l = Main.gVxIsTang(v_os.getVertex(2), v_os.getVertex(3), v_os.getVertex(2).p2);
                tang_r = Main.gVxIsTang(v_os.getVertex(1), v_os.getVertex(2), v_os.getVertex(1).p2);
            }
            double r = -1.0;
            // Nothing happens when all three gaps are already equal.
            if (hea != rht || rht != lft)
            {
                // Both corners pass: all three gaps get one value. Example: left 10, right 10,
                // head 15 and no side gives 15 for each.
                if (tang_r & tang_l)
                {
                    if (arg != -1.0)
                    {
                        r = arg;
                    }
                    else
                    {
                        r = Math.Max(lft, rht);
                        r = Math.Max(r, hea);
                    }
                    keya = new object[] { "GAP", "HEAD" };
                    obj.lobjSet(keya, r);
                    keya = new object[] { "GAP", "LEFT" };
                    obj.lobjSet(keya, r);
                    keya = new object[] { "GAP", "RIGHT" };
                    obj.lobjSet(keya, r);
                }
                else if (tang_l && hea != lft)
                {
                    // Only the left corner passes: head and left are matched and the right gap is
                    // left as it is.
                    if (arg != -1.0)
                    {
                        r = arg;
                    }
                    else
                    {
                        r = Math.Max(lft, hea);
                    }
                    keya = new object[] { "GAP", "HEAD" };
                    obj.lobjSet(keya, r);
                    keya = new object[] { "GAP", "LEFT" };
                    obj.lobjSet(keya, r);
                }
                else if (tang_r && hea != rht)
                {
                    // Only the right corner passes: head and right are matched.
                    if (arg != -1.0)
                    {
                        r = arg;
                    }
                    else
                    {
                        r = Math.Max(rht, hea);
                    }
                    keya = new object[] { "GAP", "HEAD" };
                    obj.lobjSet(keya, r);
                    keya = new object[] { "GAP", "RIGHT" };
                    obj.lobjSet(keya, r);
                }
            }
            // r stays -1 when no branch wrote a value. This includes the case where only one
            // corner passes but its two gaps are already equal.
            return r;
        }

        /// <summary>
        /// Opens the layer dialog for the front and, when it returns 1, merges the configured layer
        /// set into the object's { "SETTING", "LAYER" } item. It returns 1 when the merge was made
        /// and 0 otherwise, including when obj is null.
        /// </summary>
        public static int ath_front_layer(Cpl_Net.DtaFilePointer obj)
        {
            if (obj == null) return 0;
            DataKey keya = new DataKey();
            keya.set(new object[] { "SETTING", "LAYER" });
            DataItem set_di = obj.get(keya);
            if (set_di == null) set_di = new DataItem();
            // The settings item is tagged with TYPE "FRONT" and passed through Main.objGen and
            // Main.matObjLayerInit before MfcDlg.Layer is shown.
            set_di.set("TYPE", "FRONT");
            Main.objGen(ref set_di, 0);
            Main.matObjLayerInit(set_di);
            int is_lay = MfcDlg.Layer(new AthDlgEnv() { typ = "FRONT" });
            if (is_lay == 1)
            {
                object[] arg; 
                // IS_LAY selects the source: 0 gives LAY_SYS and 1 gives LAY_MAT. Any other value,
                // including the int.MaxValue default when nothing is configured, gives LAY_OWN.
                int r = int.MaxValue;
                arg = new object[] { "*ATH_OBJ_LAY*", "IS_LAY" };
                Main.cfgGet(arg, ref r);
                if (r == 0)
                {
                    arg = new object[] { "*ATH_OBJ_LAY*", "LAY_SYS" };
                }
                else if (r == 1)
                {
                    arg = new object[] { "*ATH_OBJ_LAY*", "LAY_MAT" };
                }
                else
                {
                    arg = new object[] { "*ATH_OBJ_LAY*", "LAY_OWN" };
                }
                DataItem lay_obj = Main.cfgGet(arg);
                keya = new DataKey();
                keya.set(new object[] { "SETTING", "LAYER" });
                DataItem di = new DataItem();
                if (obj != null)
                {
                    di = obj.get(keya);
                }
                if (di == null) di = new DataItem();
                // The configured layers are merged into the object's settings with MergeMode.Skip,
                // and the result is stored under { "SETTING", "LAYER" }.
                di.mergeFrom(lay_obj, MergeMode.Skip);
                obj.set(keya, di);
                // The chosen IS_LAY value is kept with the object's settings.
                arg = new object[] { "SETTING", "LAYER", "IS_LAY" };
                obj.lobjSet(arg, r);
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Converts a distance list given in mode into the list form used for the type. Some
        /// branches change dist_lst in place and return the same item. The AXIS and PROP branches
        /// return a new item. When obj or dist_lst is null, or typ is neither MULLION nor TRANSOM,
        /// an empty item is returned.
        /// </summary>
        public static DataItem cpl_front_dist_from_mode(Cpl_Net.DtaFilePointer obj, string typ, string mode, Cpl_Net.DataItem dist_lst)
        {
            object[] keya;
            DataItem r = new DataItem();
            DataItem nwDst = new DataItem();
            if (obj == null || dist_lst == null) return r;
            if (typ == "MULLION")
            {
                // When a width is not stored, it keeps double.MaxValue.
                double w_o = double.MaxValue;
                keya = new object[] { "MULLION", "OUT", "WIDTH" };
                obj.lobjGet(keya, ref w_o);
                double w_n = double.MaxValue;
                keya = new object[] { "MULLION", "INT", "WIDTH" };
                obj.lobjGet(keya, ref w_n);
                // last_kw ends up as the larger of the last two keys in list order. With a single
                // key it is that key. When the keys are ascending it is the last field, whose far
                // bar is the outer one.
                int last_kw = int.MaxValue;
                object[] keys = new object[] { };
                if (dist_lst != null) dist_lst.getKeyList(ref keys);
                if (keys.Length == 1)
                {
                    last_kw = (int)keys[0];
                }
                else if (keys.Length > 1)
                {
                    for (int i = 0; i < keys.Length - 1; i++)
                    {
                        if (keys[i].GetType() == typeof(int)) last_kw = Math.Max((int)keys[i], (int)keys[i + 1]);
                    }
                }
                // DIST input is returned unchanged, as the same item.
                if (mode == "DIST")
                {
                    r = dist_lst;
                }
                else if (mode == "DLO")
                {
                    // The loop walks positions 0..count-1 rather than the key values themselves,
                    // so it assumes the fields are keyed 0, 1, 2 and so on.
                    keys = new object[] { };
                    if (dist_lst != null) dist_lst.getKeyList(ref keys);
                    for (int i = 0; i < keys.Length; i++)
                    {
                        bool is_differ;
                        is_differ = false;
                        DataKey keyA = new DataKey();
                        keyA.set(new object[] { typ, "DIFFER", i });
                        if (Main.lobjDir(obj, keyA) != null && Main.lobjDir(obj, keyA).Length != 0)
                        {
                            is_differ = true;
                        }
                        // Near bar of field i: a DIFFER width, or the outer width for field 0, or
                        // the inner width for the rest.
                        double w_p = 0;
                        if (is_differ)
                        {
                            keya = new object[] { typ, "DIFFER", i, "WIDTH" };
                            obj.lobjGet(keya, ref w_p);
                        }
                        else if (i == 0)
                        {
                            w_p = w_o;
                        }
                        else
                        {
                            w_p = w_n;
                        }
                        is_differ = false;
                        keyA = new DataKey();
                        keyA.set(new object[] { typ, "DIFFER", i + 1 });
                        if (Main.lobjDir(obj, keyA) != null && Main.lobjDir(obj, keyA).Length != 0)
                        {
                            is_differ = true;
                        }
                        // Far bar: a DIFFER width for i+1, or the outer width for the last field,
                        // or the inner width for the rest.
                        double w_n_1 = 0;
                        if (is_differ)
                        {
                            keya = new object[] { typ, "DIFFER", i + 1, "WIDTH" };
                            obj.lobjGet(keya, ref w_n_1);
                        }
                        else if (last_kw == i)
                        {
                            w_n_1 = w_o;
                        }
                        else
                        {
                            w_n_1 = w_n;
                        }
                        // A clear opening becomes an axis distance by adding both half widths.
                        // Example: 1000 with outer 60 and inner 50 gives 1000+30+25 = 1055.
                        double d = 0.0;
                        dist_lst.get(i, ref d);
                        d = d + 0.5 * w_p + 0.5 * w_n_1;
                        dist_lst.set(i, d);
                    }
                    r = dist_lst;
                }
                else if (mode == "AXIS")
                {
                    // AXIS input holds absolute positions. After sorting the keys, each pair of
                    // neighbours gives one distance, stored under the lower key. Example:
                    // positions 0, 1000, 2200 give 1000 at key 0 and 1200 at key 1, so n positions
                    // give n-1 distances.
                    keys = new object[] { };
                    if (dist_lst != null)
                    {
                        dist_lst.getKeyList(ref keys);
                        Array.Sort(keys);
                    }
                    int[] ext_keys = new int[keys.Length];
                    if (keys.Length != 0) keys.CopyTo(ext_keys, 0);
                    DataItem dst = new DataItem();
                    while (ext_keys.Length > 1)
                    {
                        double dist = 0;
                        double dist_0 = 0;
                        double dist_1 = 0;
                        dist_lst.get(ext_keys[1], ref dist_0);
                        dist_lst.get(ext_keys[0], ref dist_1);
                        dist = dist_0 - dist_1;
                        dst.set(ext_keys[0], dist);
                        ext_keys = Basics.CplArray.RemoveAt(ext_keys, 0);
                    }
                    r = dst;
                }
            }
            else if (typ == "TRANSOM")
            {
                // nbr is the index of the top bar, one past the intermediate count. It selects a
                // DIFFER override for the head.
                double nbr = 0;
                keya = new object[] { "TRANSOM", "INT", "NBR" };
                obj.lobjGet(keya, ref nbr);
                nbr += 1;
                DataKey keyA = new DataKey();
                keyA.set(new object[] { "TRANSOM", "DIFFER", 0 });
                object[] dir = Main.lobjDir(obj, keyA);

                // The lower outer bar is a DIFFER entry at 0 if present, otherwise the sill width.
                double w_o = 0;
                if (dir != null && dir.Length != 0)
                {
                    keya = new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" };
                    obj.lobjGet(keya, ref w_o);
                }
                else
                {
                    keya = new object[] { "TRANSOM", "SILL", "WIDTH" };
                    obj.lobjGet(keya, ref w_o);
                }
                keyA.set(new object[] { "TRANSOM", "DIFFER", nbr });
                dir = Main.lobjDir(obj, keyA);
                double w_n = 0;
                if (dir != null && dir.Length != 0)
                {
                    keya = new object[] { "TRANSOM", "DIFFER", nbr, "WIDTH" };
                    obj.lobjGet(keya, ref w_n);
                }
                else
                {
                    keya = new object[] { "TRANSOM", "HEAD", "WIDTH" };
                    obj.lobjGet(keya, ref w_n);
                }
                // w_m is the default intermediate transom width, used wherever no DIFFER entry
                // exists.
                double w_m = 0;
                keya = new object[] { "TRANSOM", "INT", "WIDTH" };
                obj.lobjGet(keya, ref w_m);

                bool sill = false;
                int nbr_sill = 0;
                keya = new object[] { "TRANSOM", "SILL", "NBR" };
                if (obj.lobjGet(keya, ref nbr_sill) && nbr_sill == 1)
                {
                    sill = true;
                }
                keya = new object[] { "TRANSOM", "SILL", "STYLE" };
                string style_s = "";
                obj.lobjGet(keya, ref style_s);
                bool style_dyn_s = (style_s == "STORE");

                // The sill gap is subtracted from field 0 in DIST mode when there is no sill.
                double gap_s = 0;
                keya = new object[] { "GAP", "SILL" };
                obj.lobjGet(keya, ref gap_s);
                double inset_b = 0;
                keya = new object[] { "TRANSOM", "SILL", "INSET" };
                obj.lobjGet(keya, ref inset_b);

                int nbr_head = 0;
                keya = new object[] { "TRANSOM", "HEAD", "NBR" };
                obj.lobjGet(keya, ref nbr_head);
                keya = new object[] { "TRANSOM", "HEAD", "STYLE" };
                string style_h = "";
                obj.lobjGet(keya, ref style_h);
                bool style_dyn_h = (style_h == "STORE");
                double gap_h = 0;
                keya = new object[] { "GAP", "HEAD" };
                obj.lobjGet(keya, ref gap_h);
                double inset_h = 0;
                keya = new object[] { "TRANSOM", "HEAD", "INSET" };
                obj.lobjGet(keya, ref inset_h);

                // Same rule as for mullions: the larger of the last two keys in list order, or 0
                // when the list is empty.
                int last_kw = 0;
                object[] keys = new object[] { };
                if (dist_lst != null) dist_lst.getKeyList(ref keys);
                if (keys.Length == 1)
                {
                    last_kw = (int)keys[0];
                }
                else if (keys.Length > 1)
                {
                    for (int i = 0; i < keys.Length - 1; i++)
                    {
                        if (keys[i].GetType() == typeof(int)) last_kw = Math.Max((int)keys[i], (int)keys[i + 1]);
                    }
                }
                if (mode == "DLO")
                {
                    // full_n is found the same way and its entry is cleared. The top field is
                    // therefore left out of the DLO conversion, and the loop below covers one
                    // field fewer.
                    int full_n = int.MaxValue;
                    keys = new object[] { };
                    if (dist_lst != null) dist_lst.getKeyList(ref keys);
                    if (keys.Length == 1)
                    {
                        full_n = (int)keys[0];
                    }
                    else if (keys.Length > 1)
                    {
                        for (int i = 0; i < keys.Length - 1; i++)
                        {
                            if (keys[i].GetType() == typeof(int)) full_n = Math.Max((int)keys[i], (int)keys[i + 1]);
                        }
                    }
                    dist_lst.set(full_n, (object)null);
                    keys = new object[] { };
                    if (dist_lst != null) dist_lst.getKeyList(ref keys);
                    for (int i = 0; i < keys.Length; i++)
                    {
                        bool is_differ;
                        is_differ = false;
                        keyA = new DataKey();
                        keyA.set(new object[] { typ, "DIFFER", i });
                        if (Main.lobjDir(obj, keyA) != null && Main.lobjDir(obj, keyA).Length != 0)
                        {
                            is_differ = true;
                        }
                        double w_p = 0;
                        // Field 0's lower part: nothing for no sill or a STORE sill, otherwise the
                        // full sill width plus its inset.
                        if (i == 0)
                        {
                            if (sill && style_dyn_s)
                            {
                                w_p = 0;
                            }
                            else if (sill)
                            {
                                w_p = w_o + inset_b;
                            }
                            else
                            {
                                w_p = 0;
                            }
                        }
                        else if (is_differ)
                        {
                            keya = new object[] { typ, "DIFFER", i, "WIDTH" };
                            obj.lobjGet(keya, ref w_p);
                            w_p *= 0.5;
                        }
                        else
                        {
                            w_p = 0.5 * w_m;
                        }
                        is_differ = false;
                        keyA = new DataKey();
                        keyA.set(new object[] { typ, "DIFFER", i + 1 });
                        if (Main.lobjDir(obj, keyA) != null && Main.lobjDir(obj, keyA).Length != 0)
                        {
                            is_differ = true;
                        }
                        double w_n_1 = 0;
                        if (is_differ)
                        {
                            keya = new object[] { typ, "DIFFER", i + 1, "WIDTH" };
                            obj.lobjGet(keya, ref w_n_1);
                            w_n_1 *= 0.5;
                        }
                        else
                        {
                            w_n_1 = 0.5 * w_m;
                        }
                        double d = 0.0;
                        dist_lst.get(i, ref d);
                        // Example: field 1 at 800 with no DIFFER entries and an intermediate width
                        // of 50 gives 800+25+25 = 850.
                        d = d + w_p + w_n_1;
                        dist_lst.set(i, d);
                    }
                    r = dist_lst;
                }
                else if (mode == "DIST")
                {
                    // DIST input is adjusted only at field 0, for the sill or the sill gap. Other
                    // entries are kept, and the entry at last_kw is cleared.
                    keys = new object[] { };
                    if (dist_lst != null) dist_lst.getKeyList(ref keys);
                    for (int i = 0; i < keys.Length; i++)
                    {
                        double d = double.MaxValue;
                        // d starts at double.MaxValue, so an index with no stored value stays at
                        // that marker and is cleared below.
                        if (i == 0)
                        {
                            if (sill && style_dyn_s)
                            {
                                dist_lst.get(i, ref d);
                                d -= 0.5 * w_o;
                            }
                            else if (sill)
                            {
                                dist_lst.get(i, ref d);
                                d = d + inset_b + 0.5 * w_o;
                            }
                            else
                            {
                                dist_lst.get(i, ref d);
                                d = d - gap_s;
                            }
                        }
                        else if (i == last_kw)
                        {
                            // The last field gets the marker, so its entry is removed from the
                            // returned list.
                            d = double.MaxValue;
                        }
                        else
                        {
                            dist_lst.get(i, ref d);
                        }
                        if (d != double.MaxValue)
                        {
                            dist_lst.set(i, d);
                        }
                        else
                        {
                            dist_lst.set(i, (object)null);
                        }
                    }
                    r = dist_lst;
                }
                else if (mode == "AXIS" || mode == "PROP")
                {
                    // Turns positions into field distances: from field 0's position, with the sill
                    // inset and half sill width removed for a non-STORE sill, each next position
                    // minus the previous one.
                    double d_0 = 0;
                    dist_lst.get(0, ref d_0);
                    if (!(sill && style_dyn_s))
                    {
                        if (sill)
                        {
                            d_0 = d_0 - 0.5 * w_o - inset_b;
                        }
                    }
                    int tra_nb = 0;
                    keys = new object[] { };
                    if (dist_lst != null) dist_lst.getKeyList(ref keys);
                    // Only count-2 differences are formed. Example: keys 0..3 at 100, 900, 1800,
                    // 2500 without a sill give 800 at key 0 and 900 at key 1, and the value at key
                    // 3 is never read.
                    for (int i = 0; i < keys.Length - 2; i++)
                    {
                        tra_nb += 1;
                        double d_n = 0;
                        dist_lst.get(tra_nb, ref d_n);
                        d_n -= d_0;
                        int key_n = tra_nb - 1;
                        nwDst.set(key_n, d_n);
                        dist_lst.get(tra_nb, ref d_0);
                    }
                    r = nwDst;
                }
            }
            return r;
        }

        /// <summary>
        /// Finds every group { s, s_1 } under _class whose own cells, as returned by
        /// cpl_front_cell_own, include the cell { left, sill }. It returns null when obj is null,
        /// and an empty array when nothing matches.
        /// </summary>
        public static int[] cpl_front_cell_base(Cpl_Net.DtaFilePointer obj, string _class, int left, int sill)
        {
            if (obj == null) return null;
            object[] keya;
            int[] r = new int[] { };
            DataKey keyA = new DataKey();
            keyA.set(new object[] { _class });
            // The top level under _class lists the s indices. Each s has its own list of s_1
            // children.
            object[] dif = Main.lobjDir(obj, keyA);
            if (dif != null && dif.Length != 0)
            {
                foreach (int s in dif)
                {
                    keyA = new DataKey();
                    keyA.set(new object[] { _class, s });
                    object[] dif_2 = Main.lobjDir(obj, keyA);
                    if (dif_2 != null && dif_2.Length != 0)
                    {
                        foreach (int s_1 in dif_2)
                        {
                            // VER and HOR default to 0 when not stored and are passed on as the
                            // group's extent.
                            keya = new object[] { _class, s, s_1, "VER" };
                            int ver = 0;
                            obj.lobjGet(keya, ref ver);
                            keya = new object[] { _class, s, s_1, "HOR" };
                            int hor = 0;
                            obj.lobjGet(keya, ref hor);
                            int[][] cells = cpl_front_cell_own(obj, _class, s, s_1, hor, ver);
                            int[] cell_lst = new int[] { left, sill };
                            if (cells.Length != 0 && Basics.CplArray.Contains(cells, cell_lst))
                            {
                                // r stays a flat int array, so each match adds s and s_1 as two
                                // consecutive entries.
                                r = Basics.CplArray.Append(r, new int[] { s, s_1 });
                            }
                        }
                    }
                }
            }
            return r;
        }
    }
}
