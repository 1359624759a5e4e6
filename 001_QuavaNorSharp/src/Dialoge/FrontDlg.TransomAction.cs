/*
 * Handles the transom part of the front dialog: a key naming the control that fired selects one
 * branch of a long if/else chain. Each call opens the front data record for read/write when
 * Main.editObj yields a FRONT object. It then reads shared values from that record and from the
 * *FRONT* session config: the equal flag, the intermediate count, the transom type, the active
 * axis list and the calculation MODE. It runs at most one branch and closes the record at the end.
 * Branches edit type-wide profile sizes, per-axis DIFFER overrides, lock lists or axes in the
 * record, or switch MODE in the config. Most branches then refresh the controls through
 * ath_front_transom_defaults or ath_front_transom_dist_defaults, and nothing runs while
 * m_defaults_is_running or m_dist_defaults_is_running is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;


using Cpl_Net;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge {
    /// <summary>
    /// Enthält FrontDlg Antwortroutinen für "Transom"
    /// </summary>
    public partial class FrontDlg : Basics.CplForm {

        //Transom
        private void ath_front_transom_action(string key) {
            //Abbruch, wenn Routine gerade Werte vorgibt
            if (m_defaults_is_running || m_dist_defaults_is_running) { return; }
            //Berechnungs-Dta
            Ename ent = new Ename();
            // dta begins as a new, unopened pointer and is replaced by an opened record only when
            // Main.editObj reports a FRONT object; otherwise every later call in this method is
            // made on this fresh instance.
            DtaFilePointer dta = new DtaFilePointer();
            // Main.editObj fills ent through ref; the record is opened with kReadWrite because
            // many branches write back with lobjSet and dta.set.
            if (Main.editObj(ref ent, "FRONT")) {
                dta = DtaFilePointer.open(DtaType.kFront, DtaFilePointer.kReadWrite, ent);
            }
            //Gleichstoßbedingung teilen
            string cons = "";
            dta.lobjGet("CONS", ref cons);
            int rczf = 0;
            bool lck_equal = false;
            // lck_equal is true only when TRANSOM/EQUAL exists and equals 1; a missing entry or
            // any other value leaves it false. The size and SSG branches use it to decide whether
            // a change goes to every transom type or only to the one shown. The is_ssg branch also
            // uses it to pick which per-axis SSG overrides to clear.
            if (dta.lobjGet(new object[] { "TRANSOM", "EQUAL" }, ref rczf) && rczf == 1) {
                lck_equal = true; //gleiche Transome
            }
            //Anzahl
            double nbr = 0.0;
            dta.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref nbr);
            // INT/NBR is the count of intermediate transoms (0 when absent), and after the
            // increment nbr is the index of the head axis. Example: NBR 3 gives nbr 4, so axis 0
            // is the sill, axes 1 to 3 are intermediates and axis 4 is the head. The is_differ
            // branch relies on this to map dist_act to SILL, INT or HEAD.
            nbr++;
            //Auswahlcombo - alle möglichen Transome anzeigen
            DataItem transom_types = cpl_front_transom_types(dta);
            //alter Auswahlcombo
            string transom_ltype = "";
            // transom_ltype is the type key last chosen in the type combo, kept in the session
            // config rather than in dta; it selects the TRANSOM/<type> section that the type-wide
            // size branches read from.
            Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref transom_ltype);
            //Bei Wechsel von ISS auf Stulp, tritt Auswahlcombo-Fehler auf
            //ok, kann man bei Auswahlcombotype auch nur den ersten Eintrag dafür nehmen
            object[] transom_types_keys = new object[] { };
            // When transom_types is null the key list stays empty, and transom_ltype keeps the
            // value read from the config.
            if (!Object.ReferenceEquals(transom_types, null)) { transom_types.getKeyList(ref transom_types_keys); }
            if (transom_types_keys.Length != 0) {
                // A stored type that is not among the current keys is replaced by the first key,
                // so later reads under TRANSOM/<type> address a section that exists. This fallback
                // is only local: the config entry is rewritten only by the transom_type branch.
                if (Array.IndexOf(transom_types_keys, transom_ltype) == -1) {
                    transom_ltype = transom_types_keys[0].ToString();
                }
            }

            //Lockbar
            DataItem lst_dist = new DataItem();
            DataKey dkey = new DataKey();
            dkey.set(new object[] { "TRANSOM", "INT", "DIST" });
            if (dta != null) { lst_dist = dta.get(dkey); }
            DataItem lst_angle = new DataItem();
            dkey = new DataKey();
            dkey.set(new object[] { "TRANSOM", "INT", "ANGLE" });
            if (dta != null) { lst_angle = dta.get(dkey); }
            int[] lck_axis = new int[] { };
            double[] lck_axis_double = new double[] { };
            // ACT is stored in the config as a double array; each element is converted with
            // Convert.ToInt32, which rounds to the nearest integer rather than truncating.
            if (Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, ref lck_axis_double)) {
                for (int h = 0; h < lck_axis_double.Length; h++) {
                    lck_axis = Basics.CplArray.Append(lck_axis, Convert.ToInt32(lck_axis_double[h]));
                }
            }
            // A missing or empty ACT list becomes {0}, so lck_axis[0] can be read below without a
            // length check and axis 0 is the default active axis; dist_act and several branches
            // take that first element.
            if (lck_axis.Length == 0) { lck_axis = new int[] { 0 }; }
            //zur Anzeige aktiver Zeile im Grid
            int dist_act = lck_axis[0];
            //Berechnungsregel lesen
            string mode = "";
            // MODE is the transom calculation rule; this method itself writes PROP, AXIS, DIST,
            // DLO or null. When the entry is missing, mode stays empty and none of the mode
            // comparisons below match.
            Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "MODE" }, ref mode);
            DataItem lst_mode = new DataItem();
            // lst_mode is built from dta for the current mode; the dist_* grid branch rebuilds it
            // and reads the active axis's value from it by index.
            lst_mode = cpl_front_dist_to_mode(dta, "TRANSOM", mode);
            //gedreht schreiben, da sonst von unten mit letztem Transom begonnen wird!!!
            object[] ikeyTD = new object[] { };
            if (!Object.ReferenceEquals(lst_mode, null)) {
                lst_mode.getKeyList(ref ikeyTD);
                Array.Sort(ikeyTD);
                ikeyTD = Basics.CplArray.Reverse(ikeyTD);
            }
            int[] ikey = new int[ikeyTD.Length];
            //reverse führt zu Convert-Fehlern
            if (ikeyTD.Length != 0) ikeyTD.CopyTo(ikey, 0);
            //Berechnungsregel teilen, nach Prop, AchsenAbstand, DistLast
            if (key == "transom_prop") {
                //Mode teilen
                if (mode != "PROP") {
                    // PROP acts as a toggle: when another rule is active it becomes PROP, and when
                    // PROP is already active the MODE entry is set to null.
                    Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "MODE" }, "PROP");
                } else {
                    Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "MODE" }, null);
                }
                // After the MODE change both refresh routines run, ath_front_defaults0 first and
                // the transom refresh second, so the controls show the new rule; the same pair
                // follows the AXIS, DLO and DIST toggles.
                ath_front_defaults0();
                ath_front_transom_defaults();
            } else if (key == "transom_type") {
                // The combo's SelectedIndex is used directly as an index into the keys of
                // transom_types, so the combo items must be listed in the same order as those keys
                // and an entry must be selected.
                int h = cb_transom_type.SelectedIndex;
                object[] keys = new object[] { };
                if (!Object.ReferenceEquals(transom_types, null)) { transom_types.getKeyList(ref keys); }
                string type = (string)keys[h];
                // Choosing the type already stored writes nothing and skips the refresh; only a
                // real change is saved to the config and redrawn.
                if (type != transom_ltype) {
                    Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, type);
                    ath_front_transom_defaults();
                }
            } else if (key == "transom_equal") {
                //Transome gleich kennzeichnen
                dta.lobjSet(new object[] { "TRANSOM", "EQUAL" }, chk_transom_equal.Checked ? 1 : 0);
                //bei Gleichstoß: Prüfen, ob auch die übrigen Transome gleiche sind, wenn nicht - dann Gleichstoß aus
                bool chk_all = false, chk_mulliontransom = false;
                // The checkbox state was just stored as 1 or 0, so the check below sees the
                // requested value in dta. Only switching the flag on is validated; switching off
                // is stored without a check. chk_all and chk_mulliontransom are filled through
                // ref, and chk_mulliontransom later decides whether mullions are recalculated too.
                if (chk_transom_equal.Checked == true) {
                    if (cpl_front_chk_input(dta, new object[] { "TRANSOM", "EQUAL" }, 1, 
                        ref chk_all, ref chk_mulliontransom) == false) {
                        // A rejected request is undone in the data by storing 0; the checkbox
                        // itself is not touched here.
                        dta.lobjSet(new object[] { "TRANSOM", "EQUAL" }, 0);
                    }
                }
                // The refresh runs before the copy below, and the checkbox is read again
                // afterwards instead of reusing its earlier state.
                ath_front_transom_defaults();
                //Bei Gleichstoß schreibe Maße des angezeigten Transoms in alle anderen
                if (chk_transom_equal.Checked) {
                    // Each size is seeded in three layers: double.MaxValue, then the stored value
                    // of the displayed type, then whatever the text box supplies through getVal.
                    // setVal writes the result back into the box, and the same pattern repeats for
                    // depth, gap and stock.
                    double width = double.MaxValue;
                    dta.lobjGet(new object[] { "TRANSOM", transom_ltype, "WIDTH" }, ref width);
                    double width_new = width;
                    tb_transom_width.getVal(ref width_new);
                    tb_transom_width.setVal(width_new);
                    double depth = double.MaxValue;
                    dta.lobjGet(new object[] { "TRANSOM", transom_ltype, "DEPTH" }, ref depth);
                    double depth_new = depth;
                    tb_transom_depth.getVal(ref depth_new);
                    tb_transom_depth.setVal(depth_new);
                    double gap = double.MaxValue;
                    dta.lobjGet(new object[] { "TRANSOM", transom_ltype, "GAP" }, ref gap);
                    double gap_new = gap;
                    tb_transom_gap.getVal(ref gap_new);
                    tb_transom_gap.setVal(gap_new);
                    double stock = double.MaxValue;
                    dta.lobjGet(new object[] { "TRANSOM", transom_ltype, "STOCK" }, ref stock);
                    double stock_new = stock;
                    tb_transom_stock.getVal(ref stock_new);
                    tb_transom_stock.setVal(stock_new);
                    //Lese alle Transome
                    bool chang = false;
                    object[] sects = new object[] { };
                    // Inside this block the checkbox is already checked, so sects holds every type
                    // key when the type list exists and just the displayed type otherwise.
                    if (chk_transom_equal.Checked && !Object.ReferenceEquals(transom_types, null)) {
                        transom_types.getKeyList(ref sects);
                    } else {
                        sects = new object[] { transom_ltype };
                    }
                    // Within a type, a size is overwritten only when that key already exists and
                    // differs from the new value; sections lacking the key do not get one. chang
                    // marks that at least one write happened.
                    foreach (string sect in sects) {
                        double itemBreiteG = 0;
                        if (dta.lobjGet(new object[] { "TRANSOM", sect, "WIDTH" }, ref itemBreiteG) && itemBreiteG != width_new) {
                            dta.lobjSet(new object[] { "TRANSOM", sect, "WIDTH" }, width_new);
                            chang = true;
                        }
                        itemBreiteG = 0;
                        if (dta.lobjGet(new object[] { "TRANSOM", sect, "DEPTH" }, ref itemBreiteG) && itemBreiteG != depth_new) {
                            dta.lobjSet(new object[] { "TRANSOM", sect, "DEPTH" }, depth_new);
                            chang = true;
                        }
                        itemBreiteG = 0;
                        if (dta.lobjGet(new object[] { "TRANSOM", sect, "GAP" }, ref itemBreiteG) && itemBreiteG != gap_new) {
                            dta.lobjSet(new object[] { "TRANSOM", sect, "GAP" }, gap_new);
                            chang = true;
                        }
                        itemBreiteG = 0;
                        if (dta.lobjGet(new object[] { "TRANSOM", sect, "STOCK" }, ref itemBreiteG) && itemBreiteG != stock_new) {
                            dta.lobjSet(new object[] { "TRANSOM", sect, "STOCK" }, stock_new);
                            chang = true;
                        }
                        // ssgc defaults to 1, so a missing SSG entry counts as not 0.
                        int ssgc = 1;
                        dta.lobjGet(new object[] { "TRANSOM", sect, "SSG" }, ref ssgc);
                        // SSG is stored as 0 for unchecked and removed (null) for checked, and the
                        // test is true exactly when the stored state disagrees with chk_is_ssg2.
                        // Stored 0 with the box checked removes the entry. A missing entry (read
                        // as 1) with the box unchecked writes 0. Matching states write nothing.
                        if ((ssgc == 0) == chk_is_ssg2.Checked) {
                            dta.lobjSet(new object[] { "TRANSOM", sect, "SSG" }, chk_is_ssg2.Checked ? null : (object)0);
                            chang = true;
                        }
                    }
                    // Recalculation is done only when at least one type section was written.
                    if (chang) {
                        //Neuberechnung
                        nbr = 0.0;
                        // INT/NBR is re-read here without the increment applied at the top, so
                        // cpl_front_recalc_transom receives the plain intermediate count, e.g. 3
                        // rather than 4.
                        dta.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref nbr);
                        cpl_front_recalc_transom(dta, (int)nbr);
                        // chk_mulliontransom can only become true through the validation call made
                        // when the flag was switched on; in that case the mullions are
                        // recalculated after the transoms.
                        if (chk_mulliontransom) {
                            cpl_front_recalc_mullion(dta);
                        }
                        ath_front_transom_defaults();
                    }
                }
                //Maße des Transoms
            } else if (key == "transom_width") {
                // width starts at double.MaxValue and keeps that value when the displayed type has
                // no stored width; breiteneu then takes the box value.
                double width = double.MaxValue;
                dta.lobjGet(new object[] { "TRANSOM", transom_ltype, "WIDTH" }, ref width);
                double breiteneu = width;
                tb_transom_width.getVal(ref breiteneu);
                bool gleich = false;
                bool chk_mulliontransom = false, chk_anschlag = false;
                // Both checks must pass. Because of &&, cpl_front_chk_input is skipped when
                // cpl_front_chk_bar already rejects, and only cpl_front_chk_input fills
                // chk_anschlag and chk_mulliontransom.
                bool test = (cpl_front_chk_bar(dta, new object[] { "TRANSOM", transom_ltype, "WIDTH" }, breiteneu) &&
                cpl_front_chk_input(dta, new object[] { "TRANSOM", transom_ltype, "WIDTH" }, 
                breiteneu, ref chk_anschlag, ref chk_mulliontransom));
                // A rejected value falls back to the stored width, which setVal then shows in the
                // box.
                if (test == false) {
                    breiteneu = width;
                }
                tb_transom_width.setVal(breiteneu);
                if (test == true) {
                    object[] sects = new object[] { };
                    // The target set follows the stored EQUAL flag read at the top, not the
                    // checkbox. With equal transoms every type that has a width entry gets the new
                    // width; otherwise only the displayed type does.
                    if (lck_equal && !Object.ReferenceEquals(transom_types, null)) {
                        transom_types.getKeyList(ref sects);
                    } else {
                        sects = new object[] { transom_ltype };
                    }
                    foreach (string sect in sects) {
                        double itemBreiteG = 0;
                        if (dta.lobjGet(new object[] { "TRANSOM", sect, "WIDTH" }, ref itemBreiteG) && itemBreiteG != breiteneu) {
                            dta.lobjSet(new object[] { "TRANSOM", sect, "WIDTH" }, breiteneu);
                            gleich = true;
                        }
                    }
                    // Unlike depth, gap and stock, a width change triggers
                    // cpl_front_recalc_transom with the plain INT/NBR count. It also triggers a
                    // mullion recalculation when chk_mulliontransom was set.
                    if (gleich) {
                        //Lese alle Transome

                        //Neuberechnung
                        nbr = 0.0;
                        dta.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref nbr);
                        cpl_front_recalc_transom(dta, (int)nbr);
                        if (chk_mulliontransom) {
                            cpl_front_recalc_mullion(dta);
                        }
                        ath_front_transom_defaults();
                    }
                }
            } else if (key == "transom_depth") {
                double depth = double.MaxValue;
                dta.lobjGet(new object[] { "TRANSOM", transom_ltype, "DEPTH" }, ref depth);
                double tiefeneu = depth;
                tb_transom_depth.getVal(ref tiefeneu);
                bool gleich = false;
                // Depth uses only the value form of cpl_front_chk_input, with no extra flags and
                // no bar check, and a change leads only to a refresh, not to a recalculation.
                bool test = (cpl_front_chk_input(dta, new object[] { "TRANSOM", transom_ltype, "DEPTH" }, tiefeneu));
                if (test == false) {
                    tiefeneu = depth;
                }
                tb_transom_depth.setVal(tiefeneu);
                if (test == true) {
                    object[] sects = new object[] { };
                    if (lck_equal && !Object.ReferenceEquals(transom_types, null)) {
                        transom_types.getKeyList(ref sects);
                    } else {
                        sects = new object[] { transom_ltype };
                    }
                    foreach (string sect in sects) {
                        double itemHoeheN = 0;
                        if (dta.lobjGet(new object[] { "TRANSOM", sect, "DEPTH" }, ref itemHoeheN) && itemHoeheN != tiefeneu) {
                            dta.lobjSet(new object[] { "TRANSOM", sect, "DEPTH" }, tiefeneu);
                            gleich = true;
                        }
                    }
                    if (gleich) {
                        //Lese alle Transome
                        ath_front_transom_defaults();
                    }
                }
            } else if (key == "transom_gap") {
                double gap = double.MaxValue;
                dta.lobjGet(new object[] { "TRANSOM", transom_ltype, "GAP" }, ref gap);
                double gapneu = gap;
                tb_transom_gap.getVal(ref gapneu);
                // Gap is checked by both cpl_front_chk_bar and cpl_front_chk_input, but like depth
                // it ends with a refresh only.
                bool test = (cpl_front_chk_bar(dta, new object[] { "TRANSOM", transom_ltype, "GAP" }, gapneu) &&
                cpl_front_chk_input(dta, new object[] { "TRANSOM", transom_ltype, "GAP" }, gapneu));
                if (test == false) {
                    gapneu = gap;
                }
                tb_transom_gap.setVal(gapneu);
                if (test == true) {
                    bool gleich = false;
                    object[] sects = new object[] { };
                    if (lck_equal && !Object.ReferenceEquals(transom_types, null)) {
                        transom_types.getKeyList(ref sects);
                    } else {
                        sects = new object[] { transom_ltype };
                    }
                    foreach (string sect in sects) {
                        double itemHoeheN = 0;
                        if (dta.lobjGet(new object[] { "TRANSOM", sect, "GAP" }, ref itemHoeheN) && itemHoeheN != gapneu) {
                            dta.lobjSet(new object[] { "TRANSOM", sect, "GAP" }, gapneu);
                            gleich = true;
                        }
                    }
                    if (gleich) {
                        //Lese alle Transome
                        ath_front_transom_defaults();
                    }
                }
            } else if (key == "transom_stock") {
                // Stock is not validated: the box value is echoed back and distributed to the
                // target types as entered.
                double stock = double.MaxValue;
                dta.lobjGet(new object[] { "TRANSOM", transom_ltype, "STOCK" }, ref stock);
                double stockneu = stock;
                tb_transom_stock.getVal(ref stockneu);
                bool gleich = false;
                tb_transom_stock.setVal(stockneu);
                object[] sects = new object[] { };
                if (lck_equal && !Object.ReferenceEquals(transom_types, null)) {
                    transom_types.getKeyList(ref sects);
                } else {
                    sects = new object[] { transom_ltype };
                }
                foreach (string sect in sects) {
                    double itemHoeheN = 0;
                    if (dta.lobjGet(new object[] { "TRANSOM", sect, "STOCK" }, ref itemHoeheN) && itemHoeheN != stockneu) {
                        dta.lobjSet(new object[] { "TRANSOM", sect, "STOCK" }, stockneu);
                        gleich = true;
                    }
                }
                if (gleich) {
                    //Lese alle Transome
                    ath_front_transom_defaults();
                }
            } else if (key == "is_ssg") {
                // is_ssg applies the same SSG toggle rule as the equal branch, to the displayed
                // type or, with equal transoms, to every type.
                bool chang = false;
                object[] sects = new object[] { };
                if (lck_equal && !Object.ReferenceEquals(transom_types, null)) {
                    transom_types.getKeyList(ref sects);
                } else {
                    sects = new object[] { transom_ltype };
                }
                foreach (string sect in sects) {
                    int ssgc = 1;
                    dta.lobjGet(new object[] { "TRANSOM", sect, "SSG" }, ref ssgc);
                    if ((ssgc == 0) == chk_is_ssg2.Checked) {
                        dta.lobjSet(new object[] { "TRANSOM", sect, "SSG" }, 
                            chk_is_ssg2.Checked ? null : (object)0);
                        chang = true;
                    }
                }
                // count is INT/NBR plus one, the head axis index; e.g. NBR 3 gives 4.
                int count = 0;
                dta.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref count);
                count++;
                //Bei Gleichstoß alle löschen
                if (lck_equal == true) {
                    //alle
                    for (int z = 0; z <= count; z++) {
                        // Per-axis SSG overrides under TRANSOM/DIFFER are cleared whether or not a
                        // type section changed; with equal transoms every axis from 0 through
                        // count inclusive loses its override, e.g. axes 0 to 4 for NBR 3.
                        dta.lobjSet(new object[] { "TRANSOM", "DIFFER", z, "SSG" }, null);
                    }
                    //Kopfstuelp löschen
                } else if (transom_ltype == "HEAD") {
                    // For the head type only the override of the head axis, index count, is
                    // removed.
                    dta.lobjSet(new object[] { "TRANSOM", "DIFFER", count, "SSG" }, null);
                    //Brüstungsstulp
                } else if (transom_ltype == "SILL") {
                    // The sill type covers axis 0 only.
                    dta.lobjSet(new object[] { "TRANSOM", "DIFFER", 0, "SSG" }, null);
                    //alle Zwischenstulps
                } else if (transom_ltype == "INT") {
                    // Intermediate types cover axes 1 to count minus 1, e.g. 1 to 3 for NBR 3; the
                    // sill and head overrides stay.
                    for (int z = 1; z < count; z++) {
                        dta.lobjSet(new object[] { "TRANSOM", "DIFFER", z, "SSG" }, null);
                    }
                }
                // The refresh depends only on chang, that is, on the type-level writes.
                if (chang) {
                    ath_front_transom_defaults();
                }
            } else if (key == "transom_axis") {
                //Berechnungsregel teilen, nach Prop, AchsenAbstand, DistLast
                if (mode != "AXIS") {
                    // AXIS toggles like PROP: it is set when another rule is active and cleared to
                    // null when already active.
                    Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "MODE" }, "AXIS");
                } else {
                    Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "MODE" }, null);
                }
                ath_front_defaults0();
                ath_front_transom_defaults();
            } else if (key == "axis_rem") {
                // Removal always works on the first active axis. The four helpers are called
                // before cpl_front_axis_rem, and their results are written over TRANSOM/DIFFER,
                // FIELD, HEADWALL and KNEWALL after it.
                dist_act = lck_axis[0];
                DataItem differ_axis = cpl_front_axis_rem_differ(dta, "TRANSOM", dist_act, 1);
                DataItem field_axis = cpl_front_axis_rem_field(dta, "TRANSOM", dist_act, 1);
                DataItem headwall_axis = cpl_front_axis_rem_headwall(dta, "TRANSOM", dist_act, 1);
                DataItem knewall_axis = cpl_front_axis_rem_knewall(dta, "TRANSOM", dist_act, 1);
                cpl_front_axis_rem(dta, "TRANSOM", dist_act);
                dkey = new DataKey();
                dkey.set(new object[] { "TRANSOM", "DIFFER" });
                dta.set(dkey, differ_axis);
                dkey = new DataKey();
                dkey.set(new object[] { "FIELD" });
                // A null helper result is stored as null under its key.
                dta.set(dkey, field_axis != null ? field_axis : null);
                dkey = new DataKey();
                dkey.set(new object[] { "HEADWALL" });
                dta.set(dkey, headwall_axis != null ? headwall_axis : null);
                dkey = new DataKey();
                dkey.set(new object[] { "KNEWALL" });
                dta.set(dkey, knewall_axis != null ? knewall_axis : null);
                // Axis edits refresh through the distance-specific defaults routine rather than
                // the full transom refresh.
                ath_front_transom_dist_defaults();
                //is differ
            } else if (key == "is_differ") {
                // act is the type section of the active axis: 0 is SILL, an index equal to nbr
                // (INT/NBR plus one) is HEAD, and anything else is INT. Example: NBR 3 with
                // dist_act 4 gives HEAD, and dist_act 2 gives INT.
                string act = "INT";
                if (dist_act == 0) {
                    act = "SILL";
                } else if (nbr == dist_act) {
                    act = "HEAD";
                }
                // Checking is_differ creates a DIFFER entry for the axis by copying the type's
                // WIDTH, DEPTH, GAP and STOCK; a size missing from the type section is not copied.
                if (chk_is_differ2.Checked) {
                    string[] tmp = new string[] { "WIDTH", "DEPTH", "GAP", "STOCK" };
                    foreach (string yy in tmp) {
                        double tt = 0;
                        if (dta.lobjGet(new object[] { "TRANSOM", act, yy }, ref tt)) {
                            dta.lobjSet(new object[] { "TRANSOM", "DIFFER", dist_act, yy }, tt);
                        }
                    }
                    bool t = true;
                    // SSG is copied through a bool that defaults to true, and it is written only
                    // when the type has an SSG entry.
                    if (dta.lobjGet(new object[] { "TRANSOM", act, "SSG" }, ref t)) {
                        dta.lobjSet(new object[] { "TRANSOM", "DIFFER", dist_act, "SSG" }, t);
                    }
                    // The four per-axis boxes are enabled and the width box gets focus, so the
                    // override can be edited at once.
                    tb_width5.Enabled = true;
                    tb_depth5.Enabled = true;
                    tb_gap5.Enabled = true;
                    tb_stock5.Enabled = true;
                    tb_width5.Focus();
                } else {
                    //bei Entkoppelung - falls Verschiebt - auch den ersten Pfosten mitverschieben
                    bool mach_nix = false, fieldtest = false;
                    // Unchecking removes the override. First the outer widths of the first mullion
                    // (axis 0) and the last mullion (INT/NBR plus one) are saved. Each comes from
                    // its DIFFER entry if present, else from MULLION/OUT/WIDTH, so a shift caused
                    // by the removal can be detected afterwards.
                    int nbrpf = 0;
                    dta.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref nbrpf);
                    int last_mullion = nbrpf + 1;
                    double old_out_mul_first = 0, old_out_mul_last = 0;
                    if (!dta.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" },
                        ref old_out_mul_first)) {
                        dta.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref old_out_mul_first);
                    }
                    if (!dta.lobjGet(new object[] { "MULLION", "DIFFER", last_mullion, "WIDTH" },
                        ref old_out_mul_last)) {
                        dta.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref old_out_mul_last);
                    }
                    // The removal is validated with a null value, and fieldtest comes back through
                    // ref to trigger the mullion adjustment below; if validation fails, the DIFFER
                    // entry stays in place.
                    if (cpl_front_chk_input(dta, new object[] { "TRANSOM", "DIFFER", dist_act }, 
                    null, ref mach_nix, ref fieldtest)) {
                        //nicht Entkoppelung - dadurch oben gesetzte Begrenzung merken
                        double old_out = 0;
                        // old_out is the axis's override width and transom_l the width of its type
                        // section; both are read before the DIFFER entry is deleted.
                        dta.lobjGet(new object[] { "TRANSOM", "DIFFER", dist_act, "WIDTH" }, ref old_out);
                        double transom_l = 0;
                        dta.lobjGet(new object[] { "TRANSOM", act, "WIDTH" }, ref transom_l);
                        // After the DIFFER entry is deleted, cpl_front_axis_width is called for
                        // this axis with the override width as the old value and the type width as
                        // the new value.
                        dta.lobjSet(new object[] { "TRANSOM", "DIFFER", dist_act }, null);
                        //neuen Wert einsetzen
                        cpl_front_axis_width(dta, "TRANSOM", dist_act, old_out, transom_l);
                        // When fieldtest is set, the first and last mullion widths are read again
                        // the same way. Each one that differs from its saved value is passed to
                        // cpl_front_axis_width with old and new width, as was done for the
                        // transom.
                        if (fieldtest) {
                            //Verschieben, dann auch ersten Pfosten mitverschieben
                            double new_out_mul_first = 0, new_out_mul_last = 0;
                            if (!dta.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" },
                                ref new_out_mul_first)) {
                                dta.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref new_out_mul_first);
                            }
                            if (!dta.lobjGet(new object[] { "MULLION", "DIFFER", last_mullion, "WIDTH" },
                                ref new_out_mul_last)) {
                                dta.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref new_out_mul_last);
                            }
                            if (old_out_mul_first != new_out_mul_first) {
                                cpl_front_axis_width(dta, "MULLION", 0, old_out_mul_first, new_out_mul_first);
                            }
                            if (old_out_mul_last != new_out_mul_last) {
                                cpl_front_axis_width(dta, "MULLION", last_mullion, old_out_mul_last, new_out_mul_last);
                            }
                        }
                    }
                }
                // The full refresh runs for both states of the checkbox.
                ath_front_transom_defaults();
                //width
            } else if (key == "width") {
                // For the per-axis width, width holds the DIFFER value of the active axis (or
                // double.MaxValue when there is none), and dist takes the box value.
                double width = double.MaxValue;
                dta.lobjGet(new object[] { "TRANSOM", "DIFFER", dist_act, "WIDTH" }, ref width);
                double dist = width;
                tb_width5.getVal(ref dist);
                bool test = false, fieldtest = false;
                int nbrpf = 0;
                dta.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref nbrpf);
                int last_mullion = nbrpf + 1;
                // The mullion widths are captured before any write, so they can be compared after
                // cpl_front_axis_width has run.
                double old_out_mul_first = 0, old_out_mul_last = 0;
                if (!dta.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" },
                    ref old_out_mul_first)) {
                    dta.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref old_out_mul_first);
                }
                if (!dta.lobjGet(new object[] { "MULLION", "DIFFER", last_mullion, "WIDTH" },
                    ref old_out_mul_last)) {
                    dta.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref old_out_mul_last);
                }
                // Three checks are chained with ||, and the first that fails skips the rest. A
                // failure restores the old width in the box, and fieldtest is filled only when
                // cpl_front_chk_input runs.
                if (!cpl_front_chk_bar(dta, new object[] { "TRANSOM", "DIFFER", dist_act, "WIDTH" }, dist) ||
                !cpl_front_chk_width(dta, "TRANSOM", dist_act, width, dist) ||
                !cpl_front_chk_input(dta, new object[] { "TRANSOM", "DIFFER", dist_act, "WIDTH" },
                dist, ref test, ref fieldtest)) {
                    dist = width;
                    tb_width5.setVal(dist);
                }
                // Nothing is written when the value is unchanged or was rejected, since a
                // rejection sets dist back to width.
                if (width != dist) {
                    dta.lobjSet(new object[] { "TRANSOM", "DIFFER", dist_act, "WIDTH" }, dist);
                    // The DIFFER width is stored first; then cpl_front_axis_width gets the old and
                    // new values for the axis.
                    cpl_front_axis_width(dta, "TRANSOM", dist_act, width, dist);
                    if (fieldtest == true) {
                        //Verschieben, dann auch ersten Pfosten mitverschieben
                        double new_out_mul_first = 0, new_out_mul_last = 0;
                        if (!dta.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" },
                            ref new_out_mul_first)) {
                            dta.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref new_out_mul_first);
                        }
                        if (!dta.lobjGet(new object[] { "MULLION", "DIFFER", last_mullion, "WIDTH" },
                            ref new_out_mul_last)) {
                            dta.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref new_out_mul_last);
                        }
                        if (old_out_mul_first != new_out_mul_first) {
                            cpl_front_axis_width(dta, "MULLION", 0, old_out_mul_first, new_out_mul_first);
                        }
                        if (old_out_mul_last != new_out_mul_last) {
                            cpl_front_axis_width(dta, "MULLION", last_mullion, old_out_mul_last, new_out_mul_last);
                        }
                    }
                    // The refresh runs only when the width actually changed.
                    ath_front_transom_defaults();
                }
                //depth
            } else if (key == "depth") {
                double depth = double.MaxValue;
                // If the axis has no DIFFER depth, depth stays double.MaxValue, so any box value
                // counts as a change and is written.
                dta.lobjGet(new object[] { "TRANSOM", "DIFFER", dist_act, "DEPTH" }, ref depth);
                double dist = depth;
                tb_depth5.getVal(ref dist);
                if (!cpl_front_chk_input(dta, new object[] { "TRANSOM", "DIFFER", dist_act, "DEPTH" }, dist)) {
                    dist = depth;
                    tb_depth5.setVal(dist);
                }
                if (depth != dist) {
                    dta.lobjSet(new object[] { "TRANSOM", "DIFFER", dist_act, "DEPTH" }, dist);
                    ath_front_transom_defaults();
                }
                //gap
            } else if (key == "gap") {
                double gap = double.MaxValue;
                dta.lobjGet(new object[] { "TRANSOM", "DIFFER", dist_act, "GAP" }, ref gap);
                double dist = gap;
                tb_gap5.getVal(ref dist);
                // Per-axis gap must pass both the bar and the input check; a rejected value is
                // restored in tb_gap5.
                if (!cpl_front_chk_bar(dta, new object[] { "TRANSOM", "DIFFER", dist_act, "GAP" }, dist) ||
                !cpl_front_chk_input(dta, new object[] { "TRANSOM", "DIFFER", dist_act, "GAP" }, dist)) {
                    dist = gap;
                    tb_gap5.setVal(dist);
                }
                if (gap != dist) {
                    dta.lobjSet(new object[] { "TRANSOM", "DIFFER", dist_act, "GAP" }, dist);
                    ath_front_transom_defaults();
                }
                //stock
            } else if (key == "stock") {
                // Per-axis stock is stored without validation whenever it differs from the DIFFER
                // value.
                double stock = double.MaxValue;
                dta.lobjGet(new object[] { "TRANSOM", "DIFFER", dist_act, "STOCK" }, ref stock);
                double dist = stock;
                tb_stock5.getVal(ref dist);
                if (stock != dist) {
                    dta.lobjSet(new object[] { "TRANSOM", "DIFFER", dist_act, "STOCK" }, dist);
                    ath_front_transom_defaults();
                }
                //ssg top-only
            } else if (key == "is_ssg2") {
                int ssgc = 1;
                dta.lobjGet(new object[] { "TRANSOM", "DIFFER", dist_act, "SSG" }, ref ssgc);
                // Per-axis SSG follows the type-level toggle rule, using chk_is_ssg4 and the
                // DIFFER entry of the active axis: a mismatch writes null for checked and 0 for
                // unchecked.
                if ((ssgc == 0) == chk_is_ssg4.Checked) {
                    dta.lobjSet(new object[] { "TRANSOM", "DIFFER", dist_act, "SSG" },
                        chk_is_ssg4.Checked ? null : (object)0);
                    ath_front_transom_defaults();
                }
                //top -> DLO
            } else if (key == "transom_dlo") {
                // DLO toggles like PROP and AXIS.
                if (mode != "DLO") {
                    Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "MODE" }, "DLO");
                } else {
                    Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "MODE" }, null);
                }
                ath_front_defaults0();
                ath_front_transom_defaults();
                //top -> dist
            } else if (key == "transom_dist") {
                // DIST toggles the same way.
                if (mode != "DIST") {
                    Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "MODE" }, "DIST");
                } else {
                    Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "MODE" }, null);
                }
                ath_front_defaults0();
                ath_front_transom_defaults();
            } else if (key == "is_lock") {
                // Locking depends on the MODE: AXIS, DIST and DLO each keep their own list under
                // TRANSOM/LOCK/<mode>, and in any other mode nothing happens.
                if (mode == "AXIS") {
                    int[] lock_later = new int[] { };
                    dta.lobjGet(new object[] { "TRANSOM", "LOCK", "AXIS" }, ref lock_later);
                    // act_later is a second axis list from cpl_front_locked_second for the same
                    // mode; any overlap with the active axes stops a double-click change below.
                    int[] act_later = cpl_front_locked_second(dta, "TRANSOM", "AXIS");
                    bool lck_now = false, lck_later = false;
                    int[] lck = new int[] { };
                    // m_trigger tells whether the call came from the context menu or from a grid
                    // double click; any other value changes nothing.
                    if (m_trigger == "CONTEXT_MENU") {
                        if (context_axis2_is_lock.Checked) {
                            // From the context menu, a checked item puts lck_axis[0] at the front
                            // of the stored list, and an unchecked item removes it.
                            if (lock_later.Length != 0 && Array.IndexOf(lock_later, dist_act) == -1) {
                                lck = Basics.CplArray.InsertAt(lock_later, 0, lck_axis[0]);
                            } else {
                                lck = Basics.CplArray.InsertAt(lock_later, 0, lck_axis[0]);
                            }
                        } else {
                            lck = Basics.CplArray.Remove(lock_later, lck_axis[0]);
                        }
                        // The list is sorted before storing, so the stored order is ascending no
                        // matter where the axis was inserted.
                        Array.Sort(lck);
                        dta.lobjSet(new object[] { "TRANSOM", "LOCK", "AXIS" }, lck);
                        ath_front_transom_dist_defaults();
                    } else if (m_trigger == "DBL_CLICK") {
                        // For a double click, lck_now is set when SetSect of the active axes and
                        // the stored locks is non-empty, and lck_later is set when SetSect with
                        // act_later is non-empty.
                        if (Basics.CplArray.SetSect(lck_axis, lock_later).Length != 0) {
                            lck_now = true;
                        }
                        if (Basics.CplArray.SetSect(lck_axis, act_later).Length != 0) {
                            lck_later = true;
                        }
                        // When lck_later is set, no list is written and no refresh runs.
                        if (!lck_later) {
                            // An axis with lck_now is unlocked by removing dist_act from the
                            // stored list.
                            if (lck_now) {
                                lck = Basics.CplArray.Remove(lock_later, dist_act);
                            } else {
                                // Otherwise the axis keys of the current mode are collected into
                                // ikey to decide whether dist_act may be locked.
                                lst_dist = cpl_front_dist_to_mode(dta, "TRANSOM", mode);
                                object[] mode_keys = new object[] { };
                                if (!Object.ReferenceEquals(lst_dist, null)) { lst_dist.getKeyList(ref mode_keys); }
                                ikey = new int[mode_keys.Length];
                                // Array.CopyTo unboxes each key into the int array, so the keys
                                // must be boxed Int32 values or the copy throws.
                                if (mode_keys.Length != 0) mode_keys.CopyTo(ikey, 0);
                                bool test_state = false;
                                // cc1 is 1 when SetDiff(ikey, SetUnion(lock_later, act_later)) has
                                // more than one element; cc2 is 1 when that same result contains
                                // dist_act; cc3 is 1 when dist_act is in lock_later.
                                int cc1 = Basics.CplArray.SetDiff(ikey,
                                Basics.CplArray.SetUnion(lock_later, act_later)).Length > 1 ? 1 : 0;
                                int cc2 = Basics.CplArray.SetDiff(ikey,
                                Basics.CplArray.SetUnion(lock_later, act_later)).Length == 0 || Array.IndexOf(
                                Basics.CplArray.SetDiff(ikey, Basics.CplArray.SetUnion(lock_later, act_later)),
                                dist_act) == -1 ? 0 : 1;
                                bool werte_sind_out = cc2 != 0;
                                int cc3 = lock_later.Length == 0 || Array.IndexOf(lock_later, dist_act) == -1 ? 0 : 1;
                                bool achse_sind_in = cc3 != 0;
                                // Locking needs cc1 plus either cc2 or cc3. Example: if the
                                // SetDiff result is {0, 2, 3} and dist_act is 2, cc1 and cc2 are 1
                                // and dist_act is inserted. If the result is {2} only, cc1 is 0
                                // and the list is stored unchanged.
                                if ((cc1) != 0 && (werte_sind_out == true || achse_sind_in == true)) {
                                    test_state = true;
                                }
                                lck = test_state ? Basics.CplArray.InsertAt(lock_later, 0, dist_act) : lock_later;
                            }
                            Array.Sort(lck);
                            dta.lobjSet(new object[] { "TRANSOM", "LOCK", "AXIS" }, lck);
                            ath_front_transom_dist_defaults();
                        }
                    }
                } else if (mode == "DIST") {
                    int[] lock_later = new int[] { };
                    // DIST works like AXIS, but on TRANSOM/LOCK/DIST and with
                    // context_dist2_is_lock for the context menu.
                    dta.lobjGet(new object[] { "TRANSOM", "LOCK", "DIST" }, ref lock_later);
                    int[] act_later = cpl_front_locked_second(dta, "TRANSOM", "DIST");
                    bool lck_now = false, lck_later = false;
                    int[] lck = new int[] { };
                    if (m_trigger == "CONTEXT_MENU") {
                        if (context_dist2_is_lock.Checked) {
                            if (lock_later.Length != 0 && Array.IndexOf(lock_later, dist_act) == -1) {
                                lck = Basics.CplArray.InsertAt(lock_later, 0, lck_axis[0]);
                            } else {
                                lck = Basics.CplArray.InsertAt(lock_later, 0, lck_axis[0]);
                            }
                        } else {
                            lck = Basics.CplArray.Remove(lock_later, lck_axis[0]);
                        }
                        Array.Sort(lck);
                        dta.lobjSet(new object[] { "TRANSOM", "LOCK", "DIST" }, lck);
                        ath_front_transom_dist_defaults();
                    } else if (m_trigger == "DBL_CLICK") {
                        if (Basics.CplArray.SetSect(lck_axis, lock_later).Length != 0) {
                            lck_now = true;
                        }
                        if (Basics.CplArray.SetSect(lck_axis, act_later).Length != 0) {
                            lck_later = true;
                        }
                        if (!lck_later) {
                            if (lck_now) {
                                lck = Basics.CplArray.Remove(lock_later, dist_act);
                            } else {
                                lst_dist = cpl_front_dist_to_mode(dta, "TRANSOM", mode);
                                object[] mode_keys = new object[] { };
                                if (!Object.ReferenceEquals(lst_dist, null)) { lst_dist.getKeyList(ref mode_keys); }
                                ikey = new int[mode_keys.Length];
                                if (mode_keys.Length != 0) mode_keys.CopyTo(ikey, 0);
                                // In DIST mode a double click also requires dist_act to lie in the
                                // free areas from cpl_front_axis_free_areas; the int[][] result is
                                // flattened into free_axis by appending each sub-array in turn.
                                int[][] free_areas = cpl_front_axis_free_areas(dta, "TRANSOM", false);
                                int[] free_axis = new int[] { };
                                for (int fa = 0; fa < free_areas.Length; fa++) {
                                    free_axis = Basics.CplArray.Append(free_axis, free_areas[fa]);
                                }
                                bool free_dist_sind_sony = false, distact_ist_in = false;
                                // distact_ist_in stays false when free_axis is empty, which blocks
                                // locking.
                                if (free_axis.Length != 0 && Array.IndexOf(free_axis, dist_act) != -1) {
                                    distact_ist_in = true;
                                }
                                int cc1 = Basics.CplArray.SetDiff(ikey,
                                Basics.CplArray.SetUnion(lock_later, act_later)).Length > 1 ? 1 : 0;
                                int cc2 = Basics.CplArray.SetDiff(ikey,
                                Basics.CplArray.SetUnion(lock_later, act_later)).Length == 0 || Array.IndexOf(
                                Basics.CplArray.SetDiff(ikey, Basics.CplArray.SetUnion(lock_later, act_later)),
                                dist_act) == -1 ? 0 : 1;
                                bool werte_sind_out = cc2 != 0;
                                int cc3 = lock_later.Length == 0 || Array.IndexOf(lock_later, dist_act) == -1 ? 0 : 1;
                                bool achse_sind_in = cc3 != 0;
                                // Example: with the SetDiff result {0, 2, 3}, dist_act 2 and
                                // free_axis containing 2, the axis is locked. If 2 is not in
                                // free_axis, the stored list is kept.
                                if ((cc1) != 0 && distact_ist_in && (werte_sind_out == true || achse_sind_in == true)) {
                                    free_dist_sind_sony = true;
                                }
                                lck = free_dist_sind_sony ? Basics.CplArray.InsertAt(lock_later,
                                0, dist_act) : lock_later;
                            }
                            Array.Sort(lck);
                            dta.lobjSet(new object[] { "TRANSOM", "LOCK", "DIST" }, lck);
                            ath_front_transom_dist_defaults();
                        }
                    }
                } else if (mode == "DLO") {
                    int[] lock_later = new int[] { };
                    // DLO uses TRANSOM/LOCK/DLO and context_dlo2_is_lock, with the same free-area
                    // requirement as DIST.
                    dta.lobjGet(new object[] { "TRANSOM", "LOCK", "DLO" }, ref lock_later);
                    int[] act_later = cpl_front_locked_second(dta, "TRANSOM", "DLO");
                    bool lck_now = false, lck_later = false;
                    int[] lck = new int[] { };
                    if (m_trigger == "CONTEXT_MENU") {
                        if (context_dlo2_is_lock.Checked) {
                            if (lock_later.Length != 0 && Array.IndexOf(lock_later, dist_act) == -1) {
                                lck = Basics.CplArray.InsertAt(lock_later, 0, lck_axis[0]);
                            } else {
                                lck = Basics.CplArray.InsertAt(lock_later, 0, lck_axis[0]);
                            }
                        } else {
                            lck = Basics.CplArray.Remove(lock_later, lck_axis[0]);
                        }
                        Array.Sort(lck);
                        dta.lobjSet(new object[] { "TRANSOM", "LOCK", "DLO" }, lck);
                        ath_front_transom_dist_defaults();
                    } else if (m_trigger == "DBL_CLICK") {
                        if (Basics.CplArray.SetSect(lck_axis, lock_later).Length != 0) {
                            lck_now = true;
                        }
                        if (Basics.CplArray.SetSect(lck_axis, act_later).Length != 0) {
                            lck_later = true;
                        }
                        if (!lck_later) {
                            if (lck_now) {
                                lck = Basics.CplArray.Remove(lock_later, dist_act);
                            } else {
                                lst_dist = cpl_front_dist_to_mode(dta, "TRANSOM", mode);
                                object[] mode_keys = new object[] { };
                                if (!Object.ReferenceEquals(lst_dist, null)) { lst_dist.getKeyList(ref mode_keys); }
                                ikey = new int[mode_keys.Length];
                                if (mode_keys.Length != 0) mode_keys.CopyTo(ikey, 0);
                                int[][] free_areas = cpl_front_axis_free_areas(dta, "TRANSOM", false);
                                int[] free_axis = new int[] { };
                                for (int fa = 0; fa < free_areas.Length; fa++) {
                                    free_axis = Basics.CplArray.Append(free_axis, free_areas[fa]);
                                }
                                bool free_dist_sind_sony = false, distact_ist_in = false;
                                if (free_axis.Length != 0 && Array.IndexOf(free_axis, dist_act) != -1) {
                                    distact_ist_in = true;
                                }
                                int cc1 = Basics.CplArray.SetDiff(ikey,
                                Basics.CplArray.SetUnion(lock_later, act_later)).Length > 1 ? 1 : 0;
                                int cc2 = Basics.CplArray.SetDiff(ikey,
                                Basics.CplArray.SetUnion(lock_later, act_later)).Length == 0 || Array.IndexOf(
                                Basics.CplArray.SetDiff(ikey, Basics.CplArray.SetUnion(lock_later, act_later)),
                                dist_act) == -1 ? 0 : 1;
                                bool werte_sind_out = cc2 != 0;
                                int cc3 = lock_later.Length == 0 || Array.IndexOf(lock_later, dist_act) == -1 ? 0 : 1;
                                bool achse_sind_in = cc3 != 0;
                                if ((cc1) != 0 && distact_ist_in && (werte_sind_out == true || achse_sind_in == true)) {
                                    free_dist_sind_sony = true;
                                }
                                lck = free_dist_sind_sony ?
                                    Basics.CplArray.InsertAt(lock_later, 0, dist_act) : lock_later;
                            }
                            Array.Sort(lck);
                            dta.lobjSet(new object[] { "TRANSOM", "LOCK", "DLO" }, lck);
                            ath_front_transom_dist_defaults();
                        }
                    }
                }
                //listenabhängige Aktionen
            } else if (key == "dist_lst_dist" || key == "dist_lst_dlo" || key == "dist_lst_axis") {
                // Selecting a row in one of the three distance lists triggers only the full
                // transom refresh.
                ath_front_transom_defaults();

                //Distanzeditor aufrufen
            } else if (key == "dist_pick_dist" || key == "dist_pick_dlo" || key == "dist_pick_axis") {
                // The dialog closes with the result code 306 in m_ret. Execution continues after
                // Close, so the record is still closed at the end of the method.
                m_ret = 306;
                this.Close();
                //Achse geteilt und neu aufbauen
            } else if (key == "axis_add_dist" || key == "axis_add_dlo") {
                // Adding works on the first active axis.
                dist_act = lck_axis[0];
                //Achsen teilen
                if (cpl_front_chk_axis(dta, "TRANSOM", dist_act)) {
                    // The four add helpers run only after cpl_front_chk_axis accepts the axis.
                    // They are called before cpl_front_axis_add, and their results are written
                    // back afterwards as in axis_rem. Unlike removal, the mode is passed on, and a
                    // rejected axis skips all writes and the refresh.
                    DataItem differ_axis = cpl_front_axis_add_differ(dta, "TRANSOM", dist_act, 1);
                    DataItem field_axis = cpl_front_axis_add_field(dta, "TRANSOM", dist_act, 1);
                    DataItem headwall_axis = cpl_front_axis_add_headwall(dta, "TRANSOM", dist_act, 1);
                    DataItem knewall_axis = cpl_front_axis_add_knewall(dta, "TRANSOM", dist_act, 1);
                    cpl_front_axis_add(dta, "TRANSOM", mode, dist_act);
                    dkey = new DataKey();
                    dkey.set(new object[] { "TRANSOM", "DIFFER" });
                    dta.set(dkey, differ_axis);
                    dkey = new DataKey();
                    dkey.set(new object[] { "FIELD" });
                    dta.set(dkey, field_axis != null ? field_axis : null);
                    dkey = new DataKey();
                    dkey.set(new object[] { "HEADWALL" });
                    dta.set(dkey, headwall_axis != null ? headwall_axis : null);
                    dkey = new DataKey();
                    dkey.set(new object[] { "KNEWALL" });
                    dta.set(dkey, knewall_axis != null ? knewall_axis : null);
                    ath_front_transom_dist_defaults();
                }
                //Achsen wert direkt im Grid setzen - zurück -> get
            } else if (key == "dist_dist" || key == "dist_dlo" || key == "dist_axis") {
                // The key selects the grid (DIST, DLO or AXIS), while the stored mode decides the
                // rule applied below.
                Controls.CplDataGridView dgv = null;
                if (key == "dist_dist") {
                    dgv = dgv_dist_lst_dist2;
                } else if (key == "dist_dlo") {
                    dgv = dgv_dist_lst_dlo2;
                } else if (key == "dist_axis") {
                    dgv = dgv_dist_lst_axis2;
                }
                // The value is attributed to lck_axis[0], and the grid's current cell only
                // supplies the typed value. The previous value dist_b is read from the mode list
                // at that index, or stays double.MaxValue when the list is null.
                dist_act = lck_axis[0];
                //Prüfen, ob Achse zulässig
                lst_mode = cpl_front_dist_to_mode(dta, "TRANSOM", mode);
                double dist_b = double.MaxValue;
                if (!Object.ReferenceEquals(lst_mode, null)) {
                    lst_mode.get(dist_act, ref dist_b);
                }
                int row = dgv.CurrentCellAddress.Y;
                int column = dgv.CurrentCellAddress.X;
                double dist_d = dist_b;
                dgv.getVal(row, column, ref dist_d);
                // A value rejected by cpl_front_chk_dist is replaced in the cell by the old one,
                // which also makes the change test below false.
                if (!cpl_front_chk_dist(dta, "TRANSOM", mode, dist_act, dist_b, dist_d)) {
                    dist_d = dist_b;
                    dgv.setVal(row, column, dist_d);
                }
                if (dist_b != dist_d) {
                    if (mode == "AXIS") {
                        // In AXIS mode cpl_front_DistDlo_chg applies the change and reports
                        // success. On success only the distance grid is refreshed; on failure a
                        // warning text from Main.msgGet is shown.
                        if (cpl_front_DistDlo_chg(dta, "TRANSOM", dist_act, dist_b, dist_d)) {
                            ath_front_transom_dist_defaults();
                        } else {
                            MessageBox.Show(Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"),
                                Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    } else {
                        // In any mode other than AXIS, cpl_front_axis_chg applies the change
                        // without a result check and a full refresh follows.
                        cpl_front_axis_chg(dta, "TRANSOM", mode, dist_act, dist_b, dist_d);
                        ath_front_transom_defaults();
                    }
                }
                //Gesamte Achse angeben Gleichteilung gesamt - zurück-> get
            } else if (key == "equal_all_dist" || key == "equal_all_dlo") {
                dist_act = lck_axis[0];
                // The current mode and the first active axis are passed to cpl_front_axis_equal,
                // and then the distance grid is refreshed.
                cpl_front_axis_equal(dta, "TRANSOM", mode, dist_act);
                ath_front_transom_dist_defaults();
                //Achsen entkoppeln
            } else if (key == "unlock_all") {
                if (mode == "AXIS") {
                    // Only the lock list of the current mode is cleared, by setting it to null;
                    // the lists of other modes stay.
                    dta.lobjSet(new object[] { "TRANSOM", "LOCK", "AXIS" }, null);
                    ath_front_transom_dist_defaults();
                } else if (mode == "DIST") {
                    dta.lobjSet(new object[] { "TRANSOM", "LOCK", "DIST" }, null);
                    ath_front_transom_dist_defaults();
                } else if (mode == "DLO") {
                    dta.lobjSet(new object[] { "TRANSOM", "LOCK", "DLO" }, null);
                    ath_front_transom_dist_defaults();
                }
                //im Image z. B. Mauswert setzen
            } else if (key == "img") {
                // The clicked point is converted into a model point. In AXIS mode the axis under
                // it comes from dta; in DIST and DLO the row comes from the *FRONT_CALC* config
                // data. A result of -1 leaves ACT unchanged, and a hit becomes the single-element
                // active list; focus then returns to the image for every mode.
                Cpl_Net.Point3d pt = displayImage1.GetPoint(clickedPoint);
                DataItem front_calc = Main.cfgGet("*FRONT_CALC*");
                if (mode == "AXIS") {
                    int[] dist_t = new int[] { };
                    // cpl_front_img_get_axis is evaluated once for the test and again for the
                    // stored value.
                    if (cpl_front_img_get_axis(dta, "TRANSOM", pt) != -1) {
                        dist_t = new int[] { cpl_front_img_get_axis(dta, "TRANSOM", pt) };
                        Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, dist_t);
                        ath_front_transom_dist_defaults();
                    }
                } else if (mode == "DIST" || mode == "DLO") {
                    int[] dist_t = new int[] { };
                    if (cpl_front_img_get_row(front_calc, pt) != -1) {
                        dist_t = new int[] { cpl_front_img_get_row(front_calc, pt) };
                        Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, dist_t);
                        ath_front_transom_dist_defaults();
                    }
                }
                //Focus im Img setzen
                displayImage1.Focus();
            }
            //schließt auch den Transom-Teil, also egal ob weitere Aendwerungen 
            //oder Ausgaben kommen, Dta freigeben
            DtaFilePointer.close(ref dta);
        }
    }
}
