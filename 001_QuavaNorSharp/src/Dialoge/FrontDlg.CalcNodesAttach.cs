/*
 * Rebuilds the ATTACH section of a front data object from the node configuration, and writes
 * single node entries into that configuration. The write overloads store, under a node key, the
 * point, the preset and the bar and glazing data taken from transom or mullion paths of the data
 * object, with one side as continuous and the other as adjacent. The update method walks the
 * *FRONT_NODES* entries of one join kind, pairs the continuous and adjacent objects found there,
 * and fills per-class CONT and ADJ cut data sets. It prefers values from the previous ATTACH tree
 * and falls back to sets built from the node preset. It reads the PRESET key and the CONT and ADJ
 * subtrees below a node, the same sub-keys the write overloads set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Cpl_Net;
using static Cpl_Net.Main;

using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        #region STATICS

        private static void cpl_front_calc_nodes_upd_attach(DtaFilePointer obj, string join)
        {
            // Keeps the previous subtree so that settings already made for a pair survive the
            // rebuild; diao is null when nothing was stored yet, and then every value comes from
            // presets.
            DataItem diao = obj.get(new string[] { "ATTACH", join });
            // Clearing first drops pairs that no longer occur in the node configuration, and makes
            // the existence check below see only entries written in this pass.
            obj.set(new string[] { "ATTACH", join }, null);
            bool I = join == "I_JOIN";
            bool L = join == "L_JOIN";

            object[] ray_nrs = new object[0];
            // First level below the join is the node number, second level the node position; every
            // position of every number is visited.
            cfgDir(new string[] { "*FRONT_NODES*", join }, ref ray_nrs);
            foreach (object nr in ray_nrs)
            {
                object[] xys = new object[0];
                cfgDir(new object[] { "*FRONT_NODES*", join, nr }, ref xys);
                foreach (object xy in xys)
                {
                    Ename obj_cont_bar = new Ename();
                    Ename obj_adj_bar = new Ename();
                    // A node without a continuous bar gets no bar entry, but its glazing is still
                    // handled below.
                    if (cfgGet(new object[] { "*FRONT_NODES*", join, nr, xy, "CONT", "BAR", "OBJ" }, ref obj_cont_bar))
                    {
                        if (I || cfgGet(new object[] { "*FRONT_NODES*", join, nr, xy, "ADJ" , "BAR", "OBJ" }, ref obj_adj_bar))
                        {
                            // The same pair can appear at several nodes; only the first one
                            // reached is built, so its preset wins for that pair.
                            if (obj.get(new object[] { "ATTACH", join, "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar }) == null)
                            {
                                // The four BGR values are carried over from the old tree, or set
                                // to null when there was none.
                                obj.set(new object[] { "ATTACH", join, "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar, "BGR_ADJ" }, diao == null ? null : diao.get(new object[] { "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar ,"BGR_ADJ" }));
                                obj.set(new object[] { "ATTACH", join, "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar, "BGR_CONT" }, diao == null ? null : diao.get(new object[] { "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar ,"BGR_CONT" }));
                                obj.set(new object[] { "ATTACH", join, "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar, "BGR_ADJ_ASS" }, diao == null ? null : diao.get(new object[] { "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar ,"BGR_ADJ_ASS" }));
                                obj.set(new object[] { "ATTACH", join, "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar, "BGR_CONT_ASS" }, diao == null ? null : diao.get(new object[] { "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar ,"BGR_CONT_ASS" }));

                                // Class list is the union of the cut classes of both objects,
                                // continuous ones first: cont [X, Y] and adj [Y, Z] give [X, Y,
                                // Z].
                                List<string> classes = cpl.bar_cut_classes(obj_cont_bar, false);
                                if (!I)
                                {
                                    foreach (string obj_class in cpl.bar_cut_classes(obj_adj_bar, false))
                                    {
                                        if (!classes.Contains(obj_class))
                                        {
                                            classes.Add(obj_class);
                                        }
                                    }
                                }
                                string preset = "";
                                // Stays empty when the node has no PRESET entry; bar_cut_data_set
                                // then gets the empty string.
                                cfgGet(new object[] { "*FRONT_NODES*", join, nr, xy, "PRESET" }, ref preset);
                                foreach (string obj_class in classes)
                                {
                                    DataItem set = null;
                                    if (I || L)
                                    {
                                        if (diao != null)
                                        { 
                                            set = diao.get(new object[] { "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar, "CONT", obj_class });
                                        }
                                        if (set == null)
                                        {
                                            // A copy is reversed so that the L join's continuous
                                            // side gets the preset in reversed form, while the ADJ
                                            // side below still uses the preset unchanged.
                                            string preset_snb = preset;
                                            if (L)
                                            {
	                                            matCutRevers(ref preset_snb);
                                            }
                                            set = cpl.bar_cut_data_set(preset_snb);
                                        }
                                        // A null set, from both the old tree and the preset,
                                        // leaves that class without a CONT entry.
                                        if (set != null)
                                        {
                                            obj.set(new object[] { "ATTACH", join, "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar, "CONT", obj_class }, set);
                                        }
                                    }
                                    // Reset so that a CONT set found above is not reused as the
                                    // ADJ value.
                                    set = null;
                                    if (diao != null)
                                    {
                                        set = diao.get(new object[] { "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar, "ADJ", obj_class });
                                    }
                                    if (set == null)
                                    {
                                        // Unlike the CONT branch, the preset is never reversed
                                        // here, for any join kind.
                                        set = cpl.bar_cut_data_set(preset);
                                    }
                                    if (set != null)
                                    {
                                        obj.set(new object[] { "ATTACH", join, "BAR", obj_cont_bar, I ? obj_cont_bar : obj_adj_bar, "ADJ", obj_class }, set);
                                    }
                                }
                            }
                        }
                    }
                    // Glazing is handled exactly like the bar above, under the GLAZING branch of
                    // both the configuration and the ATTACH tree.
                    Ename obj_cont_glaz = new Ename();
                    Ename obj_adj_glaz = new Ename();
                    if (cfgGet(new object[] { "*FRONT_NODES*", join, nr, xy, "CONT", "GLAZING", "OBJ" }, ref obj_cont_glaz))
                    {
                        if (I || cfgGet(new object[] { "*FRONT_NODES*", join, nr, xy, "ADJ", "GLAZING", "OBJ" }, ref obj_adj_glaz))
                        {
                            // As for bars, a glazing pair seen at an earlier node is not built
                            // again.
                            if (obj.get(new object[] { "ATTACH", join, "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz }) == null)
                            {
                                obj.set(new object[] { "ATTACH", join, "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz, "BGR_ADJ" }, diao == null ? null : diao.get(new object[] { "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz ,"BGR_ADJ" }));
                                obj.set(new object[] { "ATTACH", join, "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz, "BGR_CONT" }, diao == null ? null : diao.get(new object[] { "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz ,"BGR_CONT" }));
                                obj.set(new object[] { "ATTACH", join, "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz, "BGR_ADJ_ASS" }, diao == null ? null : diao.get(new object[] { "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz ,"BGR_ADJ_ASS" }));
                                obj.set(new object[] { "ATTACH", join, "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz, "BGR_CONT_ASS" }, diao == null ? null : diao.get(new object[] { "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz ,"BGR_CONT_ASS" }));
                                
                                // Cut classes of the adjacent glazing are added only for non-I
                                // joins, skipping duplicates.
                                List<string> classes = cpl.bar_cut_classes(obj_cont_glaz, false);
                                if (!I)
                                {
                                    foreach (string obj_class in cpl.bar_cut_classes(obj_adj_glaz, false))
                                    {
                                        if (!classes.Contains(obj_class))
                                        {
                                            classes.Add(obj_class);
                                        }
                                    }
                                }
                                string preset = "";
                                cfgGet(new object[] { "*FRONT_NODES*", join, nr, xy, "PRESET" }, ref preset);
                                foreach (string obj_class in classes)
                                {
                                    DataItem set = null;
                                    if (I || L)
                                    {
                                        if (diao != null)
                                        { 
                                            set = diao.get(new object[] { "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz, "CONT", obj_class });
                                        }
                                        if (set == null)
                                        {
                                            string preset_snb = preset;
                                            if (L)
                                            {
	                                            matCutRevers(ref preset_snb);
                                            }
                                            set = cpl.bar_cut_data_set(preset_snb);
                                        }
                                        if (set != null)
                                        {
                                            obj.set(new object[] { "ATTACH", join, "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz, "CONT", obj_class }, set);
                                        }
                                    }
                                    // ADJ sets for glazing come from the old tree or the
                                    // unreversed preset.
                                    set = null;
                                    if (diao != null)
                                    {
                                        set = diao.get(new object[] { "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz, "ADJ", obj_class });
                                    }
                                    if (set == null)
                                    {
                                        set = cpl.bar_cut_data_set(preset);
                                    }
                                    if (set != null)
                                    {
                                        obj.set(new object[] { "ATTACH", join, "GLAZING", obj_cont_glaz, I ? obj_cont_glaz : obj_adj_glaz, "ADJ", obj_class }, set);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the transom and mullion paths for node nr and passes them on; reverse makes the
        /// mullion the continuous side and the transom the adjacent side, otherwise the transom of
        /// the given type is continuous.
        /// </summary>
        private static void cpl_front_calc_nodes_write(Point3d px, string[] key, string preset, DtaFilePointer obj, string type, object nr, object[] diffs, bool reverse)
        {
            // A number listed in diffs uses its own mullion data: nr 2 in diffs reads
            // MULLION/DIFFER/2/BAR, otherwise MULLION/OUT/BAR.
            bool differ = CplArray.Contains<object>(diffs, nr);
            if (reverse)
            {
                // The casts to object give both branches of each conditional the same type, since
                // one branch is object[] and the other string[].
                cpl_front_calc_nodes_write(px, key, preset, obj, differ ? (object)new object[] { "MULLION", "DIFFER", nr, "BAR" } : (object)new string[] { "MULLION", "OUT", "BAR" }, differ ? (object)new object[] { "MULLION", "DIFFER", nr, "GLAZING" } : (object)new string[] { "MULLION", "OUT", "GLAZING" }, new string[] { "TRANSOM", type, "BAR" }, new string[] { "TRANSOM", type, "GLAZING" });
            }
            else
            {
                cpl_front_calc_nodes_write(px, key, preset, obj, new string[] { "TRANSOM", type, "BAR" }, new string[] { "TRANSOM", type, "GLAZING" }, differ ? (object)new object[] { "MULLION", "DIFFER", nr, "BAR" } : (object)new string[] { "MULLION", "OUT", "BAR" }, differ ? (object)new object[] { "MULLION", "DIFFER", nr, "GLAZING" } : (object)new string[] { "MULLION", "OUT", "GLAZING" });
            }
        }

        /// <summary>
        /// Writes one node below key: its point, its preset, and the values found in obj at the
        /// given paths as CONT and ADJ bar and glazing.
        /// </summary>
        private static void cpl_front_calc_nodes_write(Point3d px, string[] key, string preset, DtaFilePointer obj, object cont_bar, object cont_glaz, object adj_bar, object adj_glaz)
        {
            // Each value goes to key plus a suffix, so the same key must name a distinct node for
            // each call.
            cfgSet(CplArray.Append<string>(key, "PX"), px);
            cfgSet(CplArray.Append<string>(key, "PRESET"), preset);
            cfgSet(CplArray.Append<string>(key, new string[] { "CONT", "BAR" }), obj.get(cont_bar));
            cfgSet(CplArray.Append<string>(key, new string[] { "CONT", "GLAZING" }), obj.get(cont_glaz));
            // A null adjacent path leaves that ADJ entry unwritten; the first overload always
            // passes non-null paths.
            if (adj_bar != null)
            {
                cfgSet(CplArray.Append<string>(key, new string[] { "ADJ", "BAR" }), obj.get(adj_bar));
            }
            if (adj_glaz != null)
            {
                cfgSet(CplArray.Append<string>(key, new string[] { "ADJ", "GLAZING" }), obj.get(adj_glaz));
            }
        }

        #endregion STATICS
    }
}
