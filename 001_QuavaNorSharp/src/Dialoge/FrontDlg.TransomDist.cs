using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    //**********************************************************************************
    public partial class FrontDlg : CplForm
     {   //--------------------------
            /// <summary>
            /// Every value is read fresh from the model and the configuration on each call. The
            /// grid rows are overwritten in place rather than rebuilt, and surplus rows are
            /// trimmed, so repeated calls converge on the current model state.
            /// </summary>
            public void ath_front_transom_dist_defaults()
            //--------------------------
            {
                // Set for the whole rebuild and cleared only at the very end, so an exception
                // thrown in between leaves it set.
                m_dist_defaults_is_running = true;

                //------ Modell einlesen
                object[] locArr = new object[0];
                DataItem dat = new DataItem();
                Ename locEna = new Ename();
                DtaFilePointer locDtp = new DtaFilePointer();
                // The model is opened read-write only when Main.editObj succeeds for FRONT;
                // otherwise locDtp stays the default-constructed pointer, and all reads below run
                // against it.
                if (Main.editObj(ref locEna, "FRONT"))
                {
                    locDtp = DtaFilePointer.open(DtaType.Model,
                                                 DtaFilePointer.kReadWrite,
                                                 locEna);
                }
                string locCons = "";
                locDtp.lobjGet("CONS", ref locCons);

                //------ globale Modellvariablen
                locArr = new object[] { "TRANSOM", "EQUAL" };
                int nbr = 0;
                bool is_locked = false;
                // is_locked is true only when TRANSOM/EQUAL is read successfully and equals 1; in
                // PROP mode it makes every transom, sill and head included, the active object.
                if (locDtp.lobjGet(locArr, ref nbr) && nbr == 1)
                {
                    is_locked = true;
                }

                //------ Riegelanzahl abfangen
                int locMax = 0;
                locArr = new object[] { "TRANSOM", "INT", "NBR" };
                // locMax stays 0 when TRANSOM/INT/NBR is absent; it is the upper bound of the
                // inner transom numbers 1..locMax gathered into locE, and marks the head end when
                // lock bars are drawn.
                locDtp.lobjGet(locArr, ref locMax);

                //------ Verfügbares Riegelprofil holen/prüfen
                DataItem tpl_list = null;
                tpl_list = cpl_front_transom_types(locDtp);

                locArr = new object[] { "*FRONT*", "TRANSOM", "TYPE" };
                string prf = "";
                Main.cfgGet(locArr, ref prf);
                object[] keys = new object[0];
                if (tpl_list != null) tpl_list.getKeyList(ref keys);
                // If the configured TRANSOM/TYPE is not among the template keys, the first key is
                // used instead; with no templates, prf keeps whatever was configured. prf only
                // matters in PROP mode when spacing is not locked.
                if (keys.Length > 0 && System.Array.IndexOf(keys, prf) == -1) prf = keys[0].ToString();


                DataKey dk_locD = new DataKey(new object[] { "TRANSOM", "INT", "ANGLE" });
                DataItem locD = new DataItem();
                if (locDtp != null) locD = locDtp.get(dk_locD);
                string mode = "";
                locArr = new object[] { "*FRONT*", "TRANSOM", "MODE" };
                Main.cfgGet(locArr, ref mode);
                // The configured mode picks the popup that athFlowLayoutForPopup5 shows. Any other
                // value, including an empty one, closes all popups and leaves every later
                // mode-dependent branch inactive.
                switch (mode)
                {
                    case "PROP":
                        athFlowLayoutForPopup5.UpdateView(athModalPopup9);
                        break;
                    case "AXIS":
                        athFlowLayoutForPopup5.UpdateView(athModalPopup12);
                        break;
                    case "DLO":
                        athFlowLayoutForPopup5.UpdateView(athModalPopup11);
                        break;
                    case "DIST":
                        athFlowLayoutForPopup5.UpdateView(athModalPopup10);
                        break;
                    default:
                        athFlowLayoutForPopup5.CloseAll();
                        break;
                }

                //------ Liste der Riegel bzw. Feldkoordinaten berechnen (locD2)

                DataItem locD2 = cpl_front_dist_to_mode(locDtp, "TRANSOM", mode);

                bool is_sill = false;
                // is_sill and is_head are true only when their NBR entry is read successfully and
                // equals exactly 1.
                if (locDtp.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref nbr) && nbr == 1) is_sill = true;

                bool is_head = false;
                if (locDtp.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref nbr) && nbr == 1) is_head = true;

                //------ Riegel-IDs und Alter bestimmen
                int max = Int32.MaxValue;
                keys = new object[0];
                // With a single key, max is that key. With more keys, each pass overwrites max, so
                // it ends as the larger of the last two keys in list order; keys {0,1,2,3} give 3.
                // With no keys it stays Int32.MaxValue, so the clamp below never lowers the
                // selection.
                if (locD2 != null) locD2.getKeyList(ref keys);
                if (keys.Length == 1) max = (int)keys[0];
                else if (keys.Length > 1)
                {
                    for (int i = 0; i < (keys.Length - 1); i++)
                    {
                        if (keys[i].GetType() == typeof(int)) max = Math.Max((int)keys[i], (int)keys[i + 1]);
                    }
                }

                //------ ggf. Riegel-Ab aktualisieren
                int[] tar_id_lst = new int[0];
                locArr = new object[] { "*FRONT*", "TRANSOM", "ACT" };
                double[] double_arr = new double[0];
                // The configuration stores the selection as doubles, which are converted to int
                // numbers; an empty or missing list falls back to transom 0.
                if (Main.cfgGet(locArr, ref double_arr))
                {
                    for (int i = 0; i < double_arr.Length; i++)
                    {
                        tar_id_lst = CplArray.Append(tar_id_lst, Convert.ToInt32(double_arr[i]));
                    }
                }
                if (tar_id_lst.Length == 0)  // keine Riegel ausgewählt
                {
                    tar_id_lst = new int[1];
                    tar_id_lst[0] = 0;
                }

                int tar_kind = tar_id_lst[0]; // nur den ersten Wert behandeln, da es meist nur einen Wert gibt
                tar_kind = Math.Min(tar_kind, max); // Riegel-Ab aus Parametern begrenzen (da sich max geändert haben kann)
                tar_id_lst = new int[] { tar_kind };

                locArr = new object[] { "*FRONT*", "TRANSOM", "ACT" };
                // Writes back the single clamped selection. For example, a stored [5, 2] with max
                // 3 becomes [3], and the list read again further down holds exactly that value.
                Main.cfgSet(locArr, tar_id_lst);

                //------ Gesperrte Riegel holen (in lst_axis)
                int[] lst_axis = new int[0];
                // lst_axis collects the numbers the user locked directly for the active mode
                // (TRANSOM/LOCK/AXIS, DLO or DIST); in PROP mode or an unknown mode it stays
                // empty.
                if (mode == "AXIS")
                {
                    locArr = new object[] { "TRANSOM", "LOCK", "AXIS" };
                    double_arr = new double[0];
                    if (locDtp.lobjGet(locArr, ref double_arr))
                    {
                        for (int i = 0; i < double_arr.Length; i++)
                        {
                            lst_axis = CplArray.Append(lst_axis, Convert.ToInt32(double_arr[i]));
                        }
                    }
                }
                else if (mode == "DLO")
                {
                    locArr = new object[] { "TRANSOM", "LOCK", "DLO" };
                    double_arr = new double[0];
                    if (locDtp.lobjGet(locArr, ref double_arr))
                    {
                        for (int i = 0; i < double_arr.Length; i++)
                        {
                            lst_axis = CplArray.Append(lst_axis, Convert.ToInt32(double_arr[i]));
                        }
                    }
                }
                else if (mode == "DIST")
                {
                    locArr = new object[] { "TRANSOM", "LOCK", "DIST" };
                    double_arr = new double[0];
                    if (locDtp.lobjGet(locArr, ref double_arr))
                    {
                        for (int i = 0; i < double_arr.Length; i++)
                        {
                            lst_axis = CplArray.Append(lst_axis, Convert.ToInt32(double_arr[i]));
                        }
                    }
                }

                //------ Anhängige (nachfolgende) Riegel ermitteln
                int[] lst_lck = new int[0];
                // lst_lck holds the numbers locked indirectly as followers of a locked entry, as
                // returned by cpl_front_locked_second for the same mode; it is empty outside AXIS,
                // DLO and DIST.
                if (mode == "AXIS")
                {
                    lst_lck = cpl_front_locked_second(locDtp, "TRANSOM", "AXIS");
                }
                else if (mode == "DLO")
                {
                    lst_lck = cpl_front_locked_second(locDtp, "TRANSOM", "DLO");
                }
                else if (mode == "DIST")
                {
                    lst_lck = cpl_front_locked_second(locDtp, "TRANSOM", "DIST");
                }

                //------ gesperrte Segmentachsen berechnen (in att_lck)
                keys = new object[0];
                if (locD2 != null) locD2.getKeyList(ref keys);
                int[] lst = new int[keys.Length];
                keys.CopyTo(lst, 0);

                // att_lck keeps every key that is locked neither directly nor as a follower. For
                // example, keys {0,1,2,3} with lst_axis {1} and lst_lck {2} give {0,3}.
                int[] att_lck = CplArray.SetDiff(lst, CplArray.SetUnion(lst_lck, lst_axis));

                //------ freie Bereiche ermitteln
                int[][] free_area = cpl_front_axis_free_areas(locDtp, "TRANSOM", false);

                //------ Linien, deren Achse bespielt ist
                int[] dat_free = new int[0];
                // Each inner array of free_area is one free area; dat_free flattens them into a
                // single list used only for membership tests.
                for (int i = 0; i < free_area.Length; i++)
                {
                    dat_free = CplArray.Append(dat_free, free_area[i]);
                }


                //------ Pickarbeit freigeben, wenn die Referenzlinie im dat_free ist
                bool flag_df = false;
                // In AXIS mode picking is always allowed; in the other modes the selected number
                // must lie inside some free area.
                if ((mode == "AXIS") || ((dat_free.Length > 0) && (Array.IndexOf(dat_free, tar_kind) != -1))) flag_df = true;


                //------ flag_ul: Sind die ausgewählten Riegel gesperrt? -> true : false
                bool flag_ul = false;
                if (CplArray.SetSect(tar_id_lst, lst_axis).Length > 0) flag_ul = true;

                //------ flag_ar: Sind die ausgewählten Riegel durch Achsmaße verriegelt? -> true : false
                bool flag_ar = false;
                if (CplArray.SetSect(tar_id_lst, lst_lck).Length > 0) flag_ar = true;

                //------ flag_is_lock: Kann der ausgewählte Riegel gesperrt bzw. entsperrt werden? -> true : false
                bool flag_is_lock = false;
                if (mode == "AXIS")
                {
                    // Locking or unlocking needs at least two unlocked entries, and the selection
                    // must be either unlocked or locked directly; outside AXIS mode it must also
                    // lie in a free area. For example, att_lck {0,3} with tar_kind 3 allows it,
                    // while att_lck {0} never does.
                    if ((att_lck.Length > 1) && ((Array.IndexOf(att_lck, tar_kind) != -1) || ((Array.IndexOf(lst_axis, tar_kind) != -1)))) flag_is_lock = true;
                }
                else
                {
                    if ((att_lck.Length > 1) && flag_df && ((Array.IndexOf(att_lck, tar_kind) != -1) || (Array.IndexOf(lst_axis, tar_kind) != -1))) flag_is_lock = true;
                }

                //------ flag_rt: Nachfolgerlinie angelegt? -> dl2 != null : dl2 == null (im Fall DIST, DLO)
                DataItem dl2 = null;
                bool flag_rt = false;

                if ((mode == "DIST") || (mode == "DLO"))
                {
                    // Only in DIST and DLO mode. flag_rt becomes true when dl2 exists and the
                    // selection is in neither lock list.
                    dl2 = cpl_front_axis_modifiable(locDtp, "TRANSOM", tar_kind);
                    int[] prev_lst = new int[0];
                    dl2.get("PREV", ref prev_lst);

                    int[] next_lst = new int[0];
                    dl2.get("NEXT", ref next_lst);

                    if (prev_lst.Length > 0) dl2.set("PREV", prev_lst);
                    if (next_lst.Length > 0) dl2.set("NEXT", prev_lst);

                    int[] lst_lu = CplArray.Append(lst_axis, lst_lck);
                    // With an empty lock union, a non-null dl2 is enough; otherwise tar_kind must
                    // be outside the union. Append keeps duplicates, which does not affect the
                    // IndexOf test.
                    if ((lst_lu.Length > 0) && (Array.IndexOf(lst_lu, tar_kind) == -1) && (dl2 != null)) flag_rt = true;
                    else if ((lst_lu.Length == 0) && (dl2 != null)) flag_rt = true;
                }
                //--------------------------
                //------ Aufbau der Listen
                if (mode == "DIST")
                {
                    // Only the grid of the active mode gets headers from the message table, with
                    // the German text as fallback.
                    dgv_dist_lst_dist2.Columns[0].HeaderText = Main.msgGet("ATH_FRONT_116", "Feld");
                    dgv_dist_lst_dist2.Columns[1].HeaderText = Main.msgGet("ATH_FRONT_090", "Achsabstand");
                }
                else if (mode == "DLO")
                {
                    dgv_dist_lst_dlo2.Columns[0].HeaderText = Main.msgGet("ATH_FRONT_116", "Feld");
                    dgv_dist_lst_dlo2.Columns[1].HeaderText = Main.msgGet("ATH_FRONT_091", "Lichte");
                }
                else if (mode == "AXIS")
                {
                    dgv_dist_lst_axis2.Columns[0].HeaderText = Main.msgGet("ATH_FRONT_115", "Riegel");
                    dgv_dist_lst_axis2.Columns[1].HeaderText = Main.msgGet("ATH_FRONT_092", "Achsmass");

                }

                #region dgv_dist_lst aktualisieren

                tar_id_lst = new int[0];
                locArr = new object[] { "*FRONT*", "TRANSOM", "ACT" };
                // Reads back the selection written just above, so tar_id_lst now holds exactly the
                // clamped value.
                Main.cfgGet(locArr, ref tar_id_lst);

                keys = new object[0];
                if (locD2 != null) locD2.getKeyList(ref keys); //---- Keys für die Objekte in lst sortieren

                // Keys are sorted ascending and then reversed, so the rows run from the highest
                // number down. Rows are addressed as keys.Length - 1 - i: with keys {0,1,2,3}, key
                // 3 lands in row 0 and key 0 in row 3. This matches the reversed key order when
                // the keys run contiguously from 0.
                System.Array.Sort(keys);
                keys = CplArray.Reverse(keys);

                foreach (int i in keys)
                {
                    double axis_m = 0;
                    locD2.get(i, ref axis_m);

                    Image symbol = null;
                    // A direct lock (Schloß01) takes precedence over a follower lock (Schloß02),
                    // and both icons are scaled to 17 by ResizeMe. The first column shows i + 1,
                    // so key 0 appears as 1.
                    if ((lst_axis.Length > 0) && (System.Array.IndexOf(lst_axis, i) != -1))
                    {
                        symbol = Properties.Resources.Schloß01;
                        symbol = ResizeMe(symbol, 17);
                    }
                    else if ((lst_lck.Length > 0) && (System.Array.IndexOf(lst_lck, i) != -1))
                    {
                        symbol = Properties.Resources.Schloß02;
                        symbol = ResizeMe(symbol, 17);
                    }

                    object[] linObj = new object[] { i + 1, axis_m, symbol };
                    object[] linObjDiffer = new object[0];

                    DataItem differ = null;
                    // A TRANSOM/DIFFER/i entry marks an individually overridden profile, and only
                    // the axis grid row carries the extra Is_differ icon column.
                    dk_locD = new DataKey(new object[] { "TRANSOM", "DIFFER", i });
                    if (locDtp != null) differ = locDtp.get(dk_locD);

                    if (differ != null)
                    {
                        linObjDiffer = new object[] { i + 1, axis_m, symbol, Properties.Resources.Is_differ };
                    }
                    else
                    {
                        linObjDiffer = new object[] { i + 1, axis_m, symbol, null };
                    }

                    double sill_ins = 0;
                    locDtp.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref sill_ins);
                    string sill_style = "";
                    locDtp.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref sill_style);
                    bool inset_store = sill_style == "STORE";

                    // With a positive sill inset and STORE style, values are shifted. The row of
                    // keys[0], the highest number, keeps its axis value but shows axis_m -
                    // sill_ins in the distance and clear-opening grids. Every other row shows
                    // axis_m + sill_ins in the axis grid and the raw value elsewhere. For example,
                    // inset 20 and axis_m 500 on a lower row show 520 in the axis grid and 500 in
                    // the other two.
                    if ((sill_ins > 0) && (inset_store))
                    {
                        if (i == (int)keys[0])
                        {
                            dgv_dist_lst_axis2.UpdateLine(keys.Length - 1 - i, linObjDiffer);
                            linObj = new object[] { i + 1, axis_m - sill_ins, symbol };
                            dgv_dist_lst_dist2.UpdateLine(keys.Length - 1 - i, linObj);
                            dgv_dist_lst_dlo2.UpdateLine(keys.Length - 1 - i, linObj);
                        }
                        else
                        {
                            if (differ != null)
                            {
                                linObjDiffer = new object[] { i + 1, axis_m + sill_ins, symbol, Properties.Resources.Is_differ };
                            }
                            else
                            {
                                linObjDiffer = new object[] { i + 1, axis_m + sill_ins, symbol, null };
                            }
                            dgv_dist_lst_axis2.UpdateLine(keys.Length - 1 - i, linObjDiffer);
                            dgv_dist_lst_dist2.UpdateLine(keys.Length - 1 - i, linObj);
                            dgv_dist_lst_dlo2.UpdateLine(keys.Length - 1 - i, linObj);
                        }
                    }
                    else
                    {
                        dgv_dist_lst_dist2.UpdateLine(keys.Length - 1 - i, linObj);
                        dgv_dist_lst_dlo2.UpdateLine(keys.Length - 1 - i, linObj);
                        dgv_dist_lst_axis2.UpdateLine(keys.Length - 1 - i, linObjDiffer);
                    }
                }

                // UpdateLine overwrites rows by index, so rows left over from an earlier call with
                // more keys are removed here.
                dgv_dist_lst_dist2.RemoveLinesFrom(keys.Length);
                dgv_dist_lst_dlo2.RemoveLinesFrom(keys.Length);
                dgv_dist_lst_axis2.RemoveLinesFrom(keys.Length);

                int tar_row = -1;
                // tar_row is the position of the selection in the reversed key list, which is its
                // grid row; it is -1 when the selected number is not a current key.
                if (Array.IndexOf(keys, tar_id_lst[0]) != -1) tar_row = Array.IndexOf(keys, tar_id_lst[0]);

                // The current cell is moved only while m_dist_lst_is_running is false, whereas the
                // row selection below is applied in either case.
                if ((!m_dist_lst_is_running) && (tar_row != -1))
                {
                    dgv_dist_lst_dist2.CurrentCell = dgv_dist_lst_dist2.Rows[tar_row].Cells[1];
                    dgv_dist_lst_dlo2.CurrentCell = dgv_dist_lst_dlo2.Rows[tar_row].Cells[1];
                    dgv_dist_lst_axis2.CurrentCell = dgv_dist_lst_axis2.Rows[tar_row].Cells[1];
                }
                if (tar_row != -1)
                {
                    dgv_dist_lst_dist2.Rows[tar_row].Selected = true;
                    dgv_dist_lst_dlo2.Rows[tar_row].Selected = true;
                    dgv_dist_lst_axis2.Rows[tar_row].Selected = true;
                }
                if (mode == "DIST")
                {
                    dgv_dist_lst_dist2.Focus();
                }
                else if (mode == "DLO")
                {
                    dgv_dist_lst_dlo2.Focus();
                }
                else if (mode == "AXIS")
                {
                    dgv_dist_lst_axis2.Focus();
                }


                dgv_dist_lst_dist2.Enabled = true;
                dgv_dist_lst_dlo2.Enabled = true;
                dgv_dist_lst_axis2.Enabled = true;


                // Column 1 of a row becomes read-only when its number is locked directly, locked
                // as a follower, or, outside AXIS mode, not in any free area. All three grids
                // receive the same state.
                foreach (int j in keys)
                {
                    bool flag_att = false;
                    if (CplArray.SetSect(new int[] { j }, lst_axis).Length > 0) flag_att = true;

                    bool flag_lst = false;
                    if (CplArray.SetSect(new int[] { j }, lst_lck).Length > 0) flag_lst = true;

                    bool flag_df2 = false;
                    if ((mode == "AXIS") || ((dat_free.Length > 0) && (Array.IndexOf(dat_free, j) != -1))) flag_df2 = true;

                    dgv_dist_lst_dist2.setReadOnly(keys.Length - 1 - j, 1, (flag_att || flag_lst || (!flag_df2)));
                    dgv_dist_lst_dlo2.setReadOnly(keys.Length - 1 - j, 1, (flag_att || flag_lst || (!flag_df2)));
                    dgv_dist_lst_axis2.setReadOnly(keys.Length - 1 - j, 1, (flag_att || flag_lst || (!flag_df2)));
                }
                #endregion
                //------ Erstellung des Kontextmenüs
                context_dist2_dist_pick.Enabled = (!flag_ul && !flag_ar && flag_df) ? true : false;
                context_dlo2_dist_pick.Enabled = (!flag_ul && !flag_ar && flag_df) ? true : false;
                context_axis2_dist_pick.Enabled = (!flag_ul && !flag_ar && flag_df) ? true : false;

                // The lock toggle is checked for a directly locked selection, and it is enabled
                // when the selection may be locked or already is locked; unlock-all needs at least
                // one direct lock.
                context_axis2_is_lock.Checked = (flag_ul) ? true : false;
                context_dlo2_is_lock.Checked = (flag_ul) ? true : false;
                context_dist2_is_lock.Checked = (flag_ul) ? true : false;

                context_axis2_is_lock.Enabled = ((flag_is_lock) || (flag_ul)) ? true : false;
                context_dlo2_is_lock.Enabled = ((flag_is_lock) || (flag_ul)) ? true : false;
                context_dist2_is_lock.Enabled = ((flag_is_lock) || (flag_ul)) ? true : false;


                context_axis2_unlock_all.Enabled = (lst_axis != null && lst_axis.Length > 0) ? true : false;
                context_dlo2_unlock_all.Enabled = (lst_axis != null && lst_axis.Length > 0) ? true : false;
                context_dist2_unlock_all.Enabled = (lst_axis != null && lst_axis.Length > 0) ? true : false;

                // Equal-all follows flag_rt, adding an axis needs a selection free of both lock
                // kinds, and removing one additionally needs cpl_front_chk_axis_removable to
                // accept the selected number.
                context_dist2_equal_all.Enabled = (flag_rt) ? true : false;
                context_dlo2_equal_all.Enabled = (flag_rt) ? true : false;
                context_dist2_axis_add.Enabled = (!flag_ul && !flag_ar) ? true : false;
                context_dlo2_axis_add.Enabled = (!flag_ul && !flag_ar) ? true : false;
                context_axis2_axis_rem.Enabled = (!flag_ul && !flag_ar && (cpl_front_chk_axis_removable(locDtp, "TRANSOM", tar_kind)) ? true : false);

                // In AXIS mode the profile fields describe the selected transom: number 0 is
                // treated as the sill, number max as the head and every other number as an inner
                // transom. With max 3, 0 is SILL, 1 and 2 are INT and 3 is HEAD.
                if (mode == "AXIS")
                {
                    DataItem differ = new DataItem();
                    dk_locD = new DataKey(new object[] { "TRANSOM", "DIFFER", tar_kind });
                    if (locDtp != null) differ = locDtp.get(dk_locD);

                    string mar_typ = "INT";
                    if (tar_kind == 0)
                    {
                        mar_typ = "SILL";
                    }
                    else if (max == tar_kind)
                    {
                        mar_typ = "HEAD";
                    }

                    // A sill or head that the model does not have (NBR not 1) gets empty, disabled
                    // fields.
                    if ((tar_kind == 0) && (is_sill) == false)
                    {
                        chk_is_differ2.Checked = false;
                        chk_is_differ2.Enabled = false;
                        tb_width5.Text = "";
                        tb_depth5.Text = "";
                        tb_gap5.Text = "";
                        tb_stock5.Text = "";
                        tb_width5.Enabled = false;
                        tb_depth5.Enabled = false;
                        tb_gap5.Enabled = false;
                        tb_stock5.Enabled = false;
                    }
                    else if ((tar_kind == max) && (!is_head))
                    {
                        chk_is_differ2.Checked = false;
                        chk_is_differ2.Enabled = false;
                        tb_width5.Text = "";
                        tb_depth5.Text = "";
                        tb_gap5.Text = "";
                        tb_stock5.Text = "";
                        tb_width5.Enabled = false;
                        tb_depth5.Enabled = false;
                        tb_gap5.Enabled = false;
                        tb_stock5.Enabled = false;
                    }
                    else if (differ != null)
                    {
                        chk_is_differ2.Checked = true;
                        chk_is_differ2.Enabled = true;
                        double act_double = 0;
                        differ.get("WIDTH", ref act_double);
                        tb_width5.setVal(act_double);

                        act_double = 0;
                        differ.get("DEPTH", ref act_double);
                        tb_depth5.setVal(act_double);

                        act_double = 0;
                        differ.get("GAP", ref act_double);
                        tb_gap5.setVal(act_double);

                        act_double = 0;
                        differ.get("STOCK", ref act_double);
                        tb_stock5.setVal(act_double);

                        tb_width5.Enabled = true;
                        tb_depth5.Enabled = true;
                        tb_gap5.Enabled = true;
                        tb_stock5.Enabled = true;
                    }
                    else
                    {
                        // Without an override, the values of the matching profile kind are shown
                        // read-only.
                        chk_is_differ2.Checked = false;
                        chk_is_differ2.Enabled = true;
                        {   
                            locArr = new object[] { "TRANSOM", mar_typ, "WIDTH" };
                            double result = 0;
                            locDtp.lobjGet(locArr, ref result);
                            tb_width5.setVal(result);
                            locArr = new object[] { "TRANSOM", mar_typ, "DEPTH" };
                            result = 0;
                            locDtp.lobjGet(locArr, ref result);
                            tb_depth5.setVal(result);
                            locArr = new object[] { "TRANSOM", mar_typ, "GAP" };
                            result = 0;
                            locDtp.lobjGet(locArr, ref result);
                            tb_gap5.setVal(result);
                            locArr = new object[] { "TRANSOM", mar_typ, "STOCK" };
                            result = 0;
                            locDtp.lobjGet(locArr, ref result);
                            tb_stock5.setVal(result);
                            tb_width5.Enabled = false;
                            tb_depth5.Enabled = false;
                            tb_gap5.Enabled = false;
                            tb_stock5.Enabled = false;
                        }
                    }

                    // Overrides the Enabled value set in the branches above, so the checkbox is
                    // never available for the sill or the head.
                    chk_is_differ2.Enabled = ((tar_kind == 0) || (max == tar_kind)) ? false : true;

                }

                //--------------------------
                //------ bestimmt locE ---- die geometriscehn Riegel im Fenster
                int k = 1;
                int[] locE = new int[0];
                // Inserting 1..locMax at the front yields a descending list, which the sort turns
                // ascending: locMax 3 gives {1,2,3}, and locMax 0 leaves it empty.
                for (; k < (locMax + 1); k++)
                {
                    locE = CplArray.InsertAt(locE, 0, k);
                }
                System.Array.Sort(locE);

                //--------------------------
                //------ bestimmt loc_pos ---- die Bereiche

                int[] loc_pos = new int[0];
                if ((mode == "DIST") || (mode == "DLO"))
                {
                    // Takes the free area that contains the selected number; if several contain
                    // it, the last one wins.
                    foreach (int[] locL in free_area)
                    {
                        if ((locL.Length > 0) && (Array.IndexOf(locL, tar_kind) != -1))
                        {
                            loc_pos = new int[locL.Length];
                            locL.CopyTo(loc_pos, 0);
                        }
                    }
                }
                //--------------------------
                int locN = Int32.MaxValue;
                // The area is extended by one number past its end. A single entry n gets n + 1;
                // for longer lists locN ends as the larger of the last two entries, so {2,3,4}
                // becomes {2,3,4,5}.
                if (loc_pos.Length == 1)
                {
                    loc_pos = CplArray.Append(loc_pos, loc_pos[0] + 1);
                }
                else if (loc_pos.Length > 1)
                {
                    for (int ix = 0; ix < (loc_pos.Length - 1); ix++)
                    {
                        if (loc_pos[ix].GetType() == typeof(int)) locN = Math.Max(loc_pos[ix], loc_pos[ix + 1]);
                    }
                    loc_pos = CplArray.Append(loc_pos, locN + 1);
                }
                //--------------------------
                int[] loc_obj = new int[0];
                // loc_obj lists what is highlighted as active. In PROP mode that is every transom
                // plus sill and head when spacing is locked, otherwise the profile kind in prf. In
                // AXIS mode it is the selection, and in DIST and DLO it is the two transoms
                // bounding the selected field.
                if (mode == "PROP")
                {
                    if (is_locked)
                    {
                        loc_obj = CplArray.Append(locE, new int[] { 0, max });
                    }
                    else
                    {
                        if (prf == "INT")  //---- Die Riegelprofile ist im Gefache
                        {
                            loc_obj = new int[locE.Length];
                            if (locE.Length > 0) locE.CopyTo(loc_obj, 0);
                        }
                        else if (prf == "HEAD")
                        {
                            loc_obj = new int[] { max };
                        }
                        else if (prf == "SILL")
                        {
                            // new int[1] holds the single number 0, the sill.
                            loc_obj = new int[1];
                        }
                    }
                }
                else if (mode == "AXIS")
                {
                    loc_obj = new int[] { tar_kind };
                }
                else if ((mode == "DIST") || (mode == "DLO"))
                {
                    loc_obj = new int[] { tar_kind, tar_kind + 1 };
                }

                // Each active object is taken out of the area list through CplArray.Remove, and
                // only when an area was found.
                if (loc_pos.Length > 0)
                {
                    foreach (int i in loc_obj)
                    {
                        loc_pos = CplArray.Remove(loc_pos, i);
                    }
                }

                // The three lock lists are read again, independent of the earlier mode choice, for
                // the drawing below. axis_locked_dist holds TRANSOM/LOCK/DLO and axis_locked_dlo
                // holds TRANSOM/LOCK/DIST, and the loops use them by that content.
                Point3dArray loc_liv = new Point3dArray();
                int[] axis_locked_axis = new int[0];
                locArr = new object[] { "TRANSOM", "LOCK", "AXIS" };
                double_arr = new double[0];
                if (locDtp.lobjGet(locArr, ref double_arr))
                {
                    for (int i = 0; i < double_arr.Length; i++)
                    {
                        axis_locked_axis = CplArray.Append(axis_locked_axis, Convert.ToInt32(double_arr[i]));
                    }
                }

                int[] axis_locked_dist = new int[0];
                locArr = new object[] { "TRANSOM", "LOCK", "DLO" };
                double_arr = new double[0];
                if (locDtp.lobjGet(locArr, ref double_arr))
                {
                    for (int i = 0; i < double_arr.Length; i++)
                    {
                        axis_locked_dist = CplArray.Append(axis_locked_dist, Convert.ToInt32(double_arr[i]));
                    }
                }

                int[] axis_locked_dlo = new int[0];
                locArr = new object[] { "TRANSOM", "LOCK", "DIST" };
                double_arr = new double[0];
                if (locDtp.lobjGet(locArr, ref double_arr))
                {
                    for (int i = 0; i < double_arr.Length; i++)
                    {
                        axis_locked_dlo = CplArray.Append(axis_locked_dlo, Convert.ToInt32(double_arr[i]));
                    }
                }

                VertexArray field_locked = new VertexArray();
                double lock_l = 0;
                lock_l = cpl_front_lock_size(locDtp);
                // Lock markers are built only in AXIS, DLO or DIST mode and only when some lock
                // exists. All heights come from the AXIS values of cpl_front_dist_to_mode, and x
                // offsets scale with lock_l at negative x.
                if ((mode == "AXIS" || mode == "DLO" || mode == "DIST") && (axis_locked_axis.Length > 0 || axis_locked_dist.Length > 0 || axis_locked_dlo.Length > 0))
                {
                    DataItem axis_loc = cpl_front_dist_to_mode(locDtp, "TRANSOM", "AXIS");

                    // Each AXIS lock adds one pick point at x = -0.8 * lock_l and that transom's
                    // axis height; lock_l 50 with axis 1200 gives (-40, 1200, 0).
                    double x = -0.8 * lock_l;
                    //------ Stangensymbol für AXIS
                    foreach (int l in axis_locked_axis)
                    {
                        double y = 0;
                        axis_loc.get(l, ref y);

                        loc_liv.insertAt(0, new Point3d(x, y, 0));
                    }
                    //------ vertikales Stangensymbol für DIST
                    x = -2 * lock_l;
                    // Each TRANSOM/LOCK/DIST entry l draws a bar from axis l to axis l + 1 at x =
                    // -2 * lock_l, an end tick at each end running from +0.5 to -2.5 lock_l along
                    // the direction Main.gVxWrad returns, and a pick point halfway up.
                    foreach (int l in axis_locked_dlo)
                    {
                        double df = 0; double df1 = 0;
                        axis_loc.get(l, ref df);
                        axis_loc.get(l + 1, ref df1);

                        Point3d A = new Point3d(x, df, 0);
                        Point3d B = new Point3d(x, df1, 0);
                        Vertex link = new Vertex(A, B, 0);
                        Point3d C = Main.polar(A, Main.gVxWrad(link, A), 0.5 * lock_l);
                        Point3d D = Main.polar(A, Main.gVxWrad(link, A), -2.5 * lock_l);
                        Point3d E = Main.polar(B, Main.gVxWrad(link, B), 0.5 * lock_l);
                        Point3d F = Main.polar(B, Main.gVxWrad(link, B), -2.5 * lock_l);
                        field_locked.append(new Vertex(A, B));
                        field_locked.append(new Vertex(C, D));
                        field_locked.append(new Vertex(E, F));

                        //------ Stangenauswahl auf halber Höhe von A und B
                        double hsh = 0; double hsh1 = 0; double hsh2 = 0;
                        axis_loc.get(l, ref hsh);
                        axis_loc.get(l + 1, ref hsh1);
                        hsh2 = 0.5 * (hsh + hsh1);
                        loc_liv.insertAt(0, new Point3d(x, hsh2, 0));

                    }
                    //------ horizontales Stangensymbol für DLO
                    foreach (int l in axis_locked_dist)
                    {
                        double dar = 0; double dar1 = 0;

                        dk_locD = new DataKey(new object[] { "TRANSOM", "DIFFER", l });
                        object[] differ_keys = Main.lobjDir(locDtp, dk_locD);
                        // Lower width: an override for l takes precedence; l == 0 is the sill,
                        // whose width counts only if the model has one; any other l uses the inner
                        // transom width.
                        if ((differ_keys != null) && (differ_keys.Length > 0))
                        {
                            locDtp.lobjGet(new object[] { "TRANSOM", "DIFFER", l, "WIDTH" }, ref dar);
                        }
                        else if (l == 0)
                        {
                            if (is_sill)
                            {
                                locDtp.lobjGet(new object[] { "TRANSOM", "SILL", "WIDTH" }, ref dar);
                            }
                            else
                            {
                                dar = 0;
                            }
                        }
                        else
                        {
                            locDtp.lobjGet(new object[] { "TRANSOM", "INT", "WIDTH" }, ref dar);
                        }

                        //------ Abzug am oberen Riegel (dar1)
                        dk_locD = new DataKey(new object[] { "TRANSOM", "DIFFER", l + 1 });
                        differ_keys = Main.lobjDir(locDtp, dk_locD);
                        if ((differ_keys != null) && (differ_keys.Length > 0))
                        {
                            locDtp.lobjGet(new object[] { "TRANSOM", "DIFFER", l + 1, "WIDTH" }, ref dar1);
                        }
                        else if (locMax == l)
                        {
                            if (is_head)
                            {
                                locDtp.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref dar1);
                            }
                            else
                            {
                                dar1 = 0;
                            }
                        }

                        else
                        {
                            locDtp.lobjGet(new object[] { "TRANSOM", "INT", "WIDTH" }, ref dar1);
                        }

                        double hdr = 0; double hdr1 = 0;
                        axis_loc.get(l, ref hdr);
                        axis_loc.get(l + 1, ref hdr1);

                        Point3d A = new Point3d(x, hdr, 0);
                        Point3d B = new Point3d(x, hdr1, 0);
                        // A is shifted by dar / 2 along Main.angle(A, B), and B by dar1 / 2 along
                        // Main.angle(B, A).
                        A = Main.polar(A, Main.angle(A, B), (dar / 2));
                        B = Main.polar(B, Main.angle(B, A), (dar1 / 2));
                        Vertex link = new Vertex(A, B, 0);
                        Point3d C = Main.polar(A, Main.gVxWrad(link, A), lock_l / 2);
                        Point3d D = Main.polar(A, Main.gVxWrad(link, A), -lock_l / 2);
                        Point3d E = Main.polar(B, Main.gVxWrad(link, B), lock_l / 2);
                        Point3d F = Main.polar(B, Main.gVxWrad(link, B), -lock_l / 2);

                        field_locked.append(new Vertex(A, B));
                        field_locked.append(new Vertex(C, D));
                        field_locked.append(new Vertex(E, F));

                        //------ Stangenauswahl auf halber Höhe von A und B
                        double hsh = 0.5 * (A.y + B.y);
                        loc_liv.insertAt(0, new Point3d(x, hsh, 0));

                    }
                }
                // Results go onto the *FRONT* configuration root, or onto a fresh item when none
                // exists; empty lists are stored as null rather than as empty arrays.
                DataItem root = Main.cfgGet("*FRONT*");
                if (root == null) root = new DataItem();

                object[] appendix = new object[] { "TRANSOM", "ACT" };
                if (loc_obj.Length > 0)
                {
                    // On root, TRANSOM/ACT receives loc_obj, the highlight list, not the single
                    // selection written to the configuration earlier.
                    root.set(appendix, loc_obj);
                }
                else
                {
                    root.set(appendix, (int[])null);
                }

                appendix = new object[] { "TRANSOM", "AREA" };
                if (loc_pos.Length > 0)
                {
                    root.set(appendix, loc_pos);
                }
                else
                {
                    root.set(appendix, (int[])null);
                }

                appendix = new object[] { "LOCKED", "AXIS" };
                if (loc_liv.len() > 0)
                {
                    root.set(appendix, loc_liv);
                }
                else
                {
                    root.set(appendix, (Point3dArray)null);
                }

                appendix = new object[] { "LOCKED", "FIELD" };
                // LOCKED/FIELD holds bars and ticks as a VertexArray; the empty case is cleared
                // with a null cast to Point3dArray.
                if (field_locked.len() > 0)
                {
                    root.set(appendix, field_locked);

                }
                else
                {
                    root.set(appendix, (Point3dArray)null);
                }

                // cpl_dcl_image_front1 is given the still-open model together with the root, so
                // the pointer is closed only afterwards and the running flag is cleared last.
                cpl_dcl_image_front1(locDtp, root);
                DtaFilePointer.close(ref locDtp);
                m_dist_defaults_is_running = false;
            }
        }
}
