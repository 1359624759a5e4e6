/*
 * Loads the receptor and splice settings of the object picked through Main.editObj with the key
 * "FRONT" into the dialog's grids, text boxes and captions, and writes the user's splice edits
 * back. Each of the three methods opens its own DtaFilePointer in read-write mode, reads object
 * data under "RECEPTOR", "ROUGH" and "TRANSOM" keys with lobjGet, and closes the pointer at its
 * end. The currently selected entries are remembered separately in the "*FRONT*" configuration
 * through Main.cfgGet and Main.cfgSet, and double.MaxValue marks a value that was not read. The
 * two defaults methods set m_defaults_is_running while they refill controls, and
 * ath_front_main_splice_action returns at once while that flag is true. After each edit,
 * splice_action writes the changed list and calls ath_front_main_splice_defaults to rebuild the
 * HOR, HEAD and SILL grids from the stored data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;


using Cpl_Net;
using SolriNia;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;


namespace QuavaNorSharp.Dialoge {
/* =======================================================================================================================
    CLASS.
   ======================================================================================================================= */
    public partial class FrontDlg : CplForm {

        /* =========================================
            FUNKTIONEN
           ========================================= */
        //-- "RECEPTOR"
        private void ath_front_main_receptor_defaults() {

            // Raised for the whole refill so that ath_front_main_splice_action, if called
            // meanwhile, returns without writing; it is lowered again as the last step of this
            // method.
            m_defaults_is_running = true;

            object[] args;
            //-- EINSTELLUNGEN HOLEN

            //-- OBJ wählen
            Ename ename = new Ename();
            // Starts as a fresh, unopened pointer and is replaced by an opened one only when
            // Main.editObj succeeds; every read below goes through this variable in either case.
            DtaFilePointer dta_fptr = new DtaFilePointer();
            if (Main.editObj(
                    ref ename, "FRONT")
            ) {
                dta_fptr = DtaFilePointer.open(
                    DtaType.XOBJECT,
                    DtaFilePointer.kReadWrite,
                    ename,
                    null
                );
            }

            //-----------
            DataItem rec_types = cpl_front_receptor_types();
            // A null result is replaced by an empty DataItem, so the later getKeyList and get
            // calls always have an object to work on.
            if (rec_types == null)
                rec_types = new DataItem();

            object[] key_lst = new object[] { };
            string akt_varName = "";
            // The active receptor name comes from the "*FRONT*" configuration first; only if
            // cfgGet fails is the first key of the receptor types used, and with no keys the name
            // stays an empty string.
            args = new object[] { "*FRONT*", "RECEPTOR" };
            if (!Main.cfgGet(
                    args,
                    ref akt_varName)
            ) {

                if (rec_types != null)
                    rec_types.getKeyList(
                        ref key_lst);

                // The first key is cast to string, so a non-string first key would throw here.
                if (key_lst.Length != 0)
                    akt_varName = (string)key_lst[0];

            }
            //--  HEAD,SILL,LEFT,RIGHT
            args = new object[]{"RECEPTOR", "HEAD", "NBR"};
            // Each of the four sides is switched on only when lobjGet succeeds and its NBR value
            // is exactly 1; a stored 0 or 2 both leave the side off, and result is reset to 0
            // before every read.
            int result = 0;
            bool on_head = false;
            if (dta_fptr.lobjGet(
                    args,
                    ref result)
            ) {
                if(result == 1)
                    on_head = true;
            }
            args = new object[]{"RECEPTOR", "SILL", "NBR"};
            result = 0;
            bool on_sill = false;
            if (dta_fptr.lobjGet(
                    args,
                    ref result)
            ) {
                if (result == 1)
                    on_sill = true;
            }
            args = new object[]{"RECEPTOR", "LEFT", "NBR"};
            result = 0;
            bool on_left = false;
            if (dta_fptr.lobjGet(
                    args,
                    ref result)
            ) {
                if (result == 1)
                    on_left = true;
            }
            args = new object[]{"RECEPTOR", "RIGHT", "NBR"};
            result = 0;
            bool on_right = false;
            if (dta_fptr.lobjGet(
                    args,
                    ref result)
            ) {
                if (result == 1)
                    on_right = true;
            }

            //-- ON/OFF 
            bool use_rec = false;
            // The on/off checkbox is set below when any one of the four sides is on.
            if (on_head || on_sill || on_left || on_right)
                use_rec = true;

            //-- WIDTH
            double rec_width = 0.0;
            // The size values are read from the section named by the active receptor, e.g.
            // RECEPTOR/HEAD/WIDTH when akt_varName is "HEAD"; each starts at 0.0 and the success
            // of lobjGet is not checked.
            args = new object[] { 
                    "RECEPTOR", 
                    akt_varName, 
                    "WIDTH" 
                };
            dta_fptr.lobjGet(
                args,
                ref rec_width);

            //-- DEDUCTION
            double rec_deduction = 0.0;
            args = new object[] { 
                    "RECEPTOR", 
                    akt_varName, 
                    "DEDUCTION" 
                };
            dta_fptr.lobjGet(
                args,
                ref rec_deduction);

            //-- DEPTH
            double rec_depth = 0.0;
            args = new object[] { 
                    "RECEPTOR", 
                    akt_varName,
                    "DEPTH" };
            dta_fptr.lobjGet(
                args,
                ref rec_depth);

            //-- OVER
            double rec_over = 0.0;
            args = new object[] { 
                        "RECEPTOR", 
                        akt_varName,
                        "OVER" 
                };
            dta_fptr.lobjGet(
                args,
                ref rec_over);

            //-- CFG STAND

            args = new object[] { "*FRONT*", "RECEPTOR" };
            // Writes the name back, so a name chosen from the first key becomes the remembered
            // selection on the next call.
            Main.cfgSet(
                args,
                akt_varName);

            //-- EQUAL EIGENSCHAFTEN

            bool equal_rec = false;
            args = new object[] { "RECEPTOR", "EQUAL" };
            dta_fptr.lobjGet(
                args,
                ref equal_rec);

            // With EQUAL false the caption gets the display text of the active receptor appended;
            // a name other than the four sides leaves str_var empty and the caption ends with a
            // space.
            if(!equal_rec) {
                //-- BESCHRIFTUNG
                string str_var = "";
                if (akt_varName == "HEAD")
                    rec_types.get("HEAD",
                        ref str_var);
                else if (akt_varName == "SILL")
                    rec_types.get("SILL",
                        ref str_var);
                else if (akt_varName == "LEFT")
                    rec_types.get("LEFT",
                        ref str_var);
                else if (akt_varName == "RIGHT")
                    rec_types.get("RIGHT",
                        ref str_var);
                gb_prop2.Text = Main.msgGet(
                                        "ATH_FRONT_178",
                                        "Eigenschaten") +
                                    " " +
                                    str_var;
            } else {
                gb_prop2.Text = Main.msgGet(
                                        "ATH_FRONT_178",
                                        "Eigenschaten");
            }

            //-- FEEDS

            int row_nbr = -1;

            // The key list is fetched again because it stays empty when cfgGet succeeded above.
            key_lst = new object[] { };
            rec_types.getKeyList(
                    ref key_lst);

            // Grid rows are paired with sides by position: index 0 with head, 1 with sill, 2 with
            // left, 3 with right, so the key order of rec_types must follow that order. Keys past
            // index 3 update no row but can still become the selected row, and non-string keys are
            // skipped.
            for (int i = 0; i < key_lst.Length; i++) {
                if (key_lst[i].GetType() == typeof(string)) {
                    string str_var = "";
                    rec_types.get(
                        key_lst[i],
                        ref str_var);

                    if (i == 0) {
                        //-- TYPE HOLEN & FEED
                        dgv_types.UpdateLine(
                            i, 
                            new object[] {
                                str_var, 
                                on_head 
                            }
                        );
                    } else if (i == 1) {
                        dgv_types.UpdateLine(
                            i,
                            new object[] {
                                str_var,
                                on_sill 
                            }
                        );
                    } else if (i == 2) {
                        dgv_types.UpdateLine(
                            i,
                            new object[] {
                                str_var,
                                on_left 
                            }
                        );
                    } else if (i == 3) {
                        dgv_types.UpdateLine(
                            i,
                            new object[] {
                                str_var,
                                on_right 
                            }
                        );
                    }
                    if (akt_varName == key_lst[i].ToString()) {
                        row_nbr = i;
                    }
                }
            }

            // The current cell moves to column 1 of the active row only when rowChanged is false,
            // while the row is selected in either case.
            if (!rowChanged && row_nbr != -1) { dgv_types.CurrentCell = dgv_types.Rows[row_nbr].Cells[1]; }
            if (row_nbr != -1) dgv_types.Rows[row_nbr].Selected = true;
            dgv_types.Focus();


            //============================================
            //-- CHECKBOX 
            peldetroModalPopup_Check8.InternalCheckBox.Checked = use_rec;

            //-- FEED TXTBOXES
            tb_width.setVal(rec_width);
            tb_deduction.setVal(rec_deduction);
            tb_depth.setVal(rec_depth);
            tb_over.setVal(rec_over);

            // Redraws the front image from the still open file pointer and the "*FRONT*"
            // configuration before the pointer is closed.
            cpl_dcl_image_front1(
                dta_fptr,
                Main.cfgGet("*FRONT*")
            );


            // Closes the pointer opened above; every value the controls need has already been
            // read.
            DtaFilePointer.close(
                    ref dta_fptr
                );


            // Lowered only here, after all controls are filled, so splice actions raised during
            // the refill are ignored.
            m_defaults_is_running = false;
        }


        //...... 
        private void ath_front_main_splice_action(string key) {
            // Returning here keeps edits that arrive while a defaults method is refilling the
            // controls from writing anything.
            if (m_defaults_is_running) {
                return;
            }

            object[] args;

            //-- file holen
            //-- EINSTELLUNGEN HOLEN
            Ename ename = new Ename();
            // Opened the same way as in the defaults methods; the pointer is only replaced when
            // Main.editObj succeeds.
            DtaFilePointer dta_fptr = new DtaFilePointer();

            if (Main.editObj(
                    ref ename, "FRONT")
            ) {
                dta_fptr = DtaFilePointer.open(
                    DtaType.XOBJECT,
                    DtaFilePointer.kReadWrite,
                    ename,
                    null
                );
            }

            //-- ROUGH HEIGHT
            double rough_height = double.MaxValue;
            args = new object[] { "ROUGH" , "HEIGHT" };
            dta_fptr.lobjGet(
                args,
                ref rough_height);
            //-- ROUGH WIDTH
            double rough_width = double.MaxValue;
            args = new object[] { "ROUGH", "WIDTH" };
            dta_fptr.lobjGet(
                args,
                ref rough_width);

            //-- HOR SPLICES HOLEN
            double[] akt_splices = new double[0];
            // The horizontal splice list has every 0.0 removed, the loop repeating until IndexOf
            // finds none, and is then sorted ascending, e.g. {0.0, 1200, 0.0, 800} becomes {800,
            // 1200}.
            args = new object[] { "ROUGH", "SPLICE", "HOR" };
            dta_fptr.lobjGet(
                args,
                ref akt_splices);
            //-- falsche elemente entfernen
            if (akt_splices.Length != 0) {
                while (Array.IndexOf(
                        akt_splices, 0.0
                    ) != -1) {
                    akt_splices = CplArray.Remove(
                        akt_splices, 
                        0.0
                    );
                }
            }
            //-- ipar
            Array.Sort<double>(
                akt_splices
            );
            //==============
            double akt_cfg_splice = double.MaxValue;
            // The remembered horizontal splice stays double.MaxValue when cfgGet yields nothing.
            args = new object[] { "*FRONT*", "SPLICE", "HOR" };
            Main.cfgGet(
                    args,
                    ref akt_cfg_splice
                );

            //-- HEAD SPLICE HOLEN
            double[] akt_head_splice = new double[0];
            // Unlike the horizontal list, the head and sill lists are used as read, with no zero
            // removal or sort.
            args = new object[] { "ROUGH", "SPLICE", "HEAD" };
            dta_fptr.lobjGet(
                args,
                ref akt_head_splice);

            double akt_cfg_head_splice = double.MaxValue;
            args = new object[] { "*FRONT*", "SPLICE", "HEAD" };
            Main.cfgGet(
                    args,
                    ref akt_cfg_head_splice
                );

            //-- SILL SPLICE HOLEN
            double[] akt_sill_splice = new double[0];
            args = new object[] { "ROUGH", "SPLICE", "SILL" };
            dta_fptr.lobjGet(
                args,
                ref akt_sill_splice);

            double akt_cfg_sill_splice = double.MaxValue;
            args = new object[] { "*FRONT*", "SPLICE", "SILL" };
            Main.cfgGet(
                    args,
                    ref akt_cfg_sill_splice
                );

            //....

            if(key == "splice_lst") {

                // The value of the row in m_curRow is taken when that row lies inside the list,
                // and row -1 takes the first value. Example: splices {800, 1200} and m_curRow 1
                // give 1200, which is stored in the configuration if it differs.
                double splice_dist = double.MaxValue;
                //-- SELEKTIERTE ZEILE HOLEN & FEED
                int row_nbr = -1;
                row_nbr = m_curRow;

                if (akt_splices.Length > row_nbr)
                    splice_dist = (row_nbr != -1) ?
                        akt_splices[row_nbr] :
                        akt_splices[0];

                // Storing a new selection also calls ath_front_main_defaults0 before the grids are
                // rebuilt.
                if (splice_dist != double.MaxValue && splice_dist != akt_cfg_splice) {
                    //-- DISTANZ SCHREIBEN
                    args = new object[] { "*FRONT*", "SPLICE", "HOR" };
                    Main.cfgSet(
                        args,
                        splice_dist);

                    //-- CUSTOM TEX UPDATEN
                    ath_front_main_defaults0();
                }

                // A row index equal to the list length is the row after the last value, and for it
                // the remembered selection is cleared with null.
                if (row_nbr == akt_splices.Length) {//ADD
                    //-- FRONT CFG  LÖSCHEN
                    args = new object[] { "*FRONT*", "SPLICE", "HOR" };
                    Main.cfgSet(
                        args,
                        null);
                }

                //-- DEFAULTS NEU SETZEN
                ath_front_main_splice_defaults();

            }
            else if(key == "splice_height") {

                // The edited height is read from column 0 of the current row, starting from the
                // remembered value in case getVal leaves it unchanged.
                double akt_splices_height = akt_cfg_splice;
                dgv_splice_lst.getVal(
                        dgv_splice_lst.CurrentRow.Index,
                        0,
                        ref akt_splices_height);

                if(akt_splices_height != double.MaxValue) {
                    double[] new_array = new double[0];

                    if (akt_splices_height != double.MaxValue) {
                        if(akt_splices.Length != 0) {

                            int row_index = Int32.MaxValue;
                            row_index = dgv_splice_lst.CurrentRow.Index;

                            // An edited existing row takes the new value only when it is not in
                            // the list yet; if it duplicates another entry, that row is removed
                            // instead. Example: {800, 1200} with row 1 changed to 1000 gives {800,
                            // 1000}, changed to 800 gives {800}.
                            if (row_index < akt_splices.Length 
                                && 
                                akt_splices[row_index] != akt_splices_height) {

                                new_array = new double[akt_splices.Length];

                                akt_splices.CopyTo(
                                    new_array,
                                    0
                                );

                                if(Array.IndexOf(
                                    akt_splices, 
                                    akt_splices_height) == -1) {
                                    new_array[row_index] = akt_splices_height;
                                } else {
                                    new_array = CplArray.RemoveAt(
                                        akt_splices,
                                        row_index
                                    );
                                }
                            }
                            else if(
                                Array.IndexOf(
                                    akt_splices,
                                    akt_splices_height
                                    ) == -1
                                ) {

                                new_array = new double[akt_splices.Length + 1];

                                new_array = CplArray.InsertAt(
                                    akt_splices,
                                    0,
                                    akt_splices_height
                                );

                            } else if (
                                Array.IndexOf(
                                    akt_splices,
                                    akt_splices_height
                                ) != -1
                            ) {

                                new_array = new double[akt_splices.Length];

                                if(akt_splices.Length != 0) { 
                                    akt_splices.CopyTo(
                                        new_array,
                                        0
                                    );
                                }
                            }

                        } else {
                            // With an empty list the edited value becomes the only entry.
                            new_array = new double[] { akt_splices_height };
                        }

                    } else {

                        new_array = new double[akt_splices.Length];

                        if(akt_splices.Length != 0) {
                            akt_splices.CopyTo(
                                new_array,
                                0
                            );
                        }
                    }

                    //-- IPAR
                    Array.Sort<double>(new_array);

                    // The != on arrays compares references, not contents.
                    if(new_array != akt_splices) {

                        // The edited value is remembered so that ath_front_main_splice_defaults
                        // selects its row after the list is rebuilt.
                        if (akt_splices_height != double.MaxValue) {
                            args = new object[] { "*FRONT*", "SPLICE", "HOR" };
                            Main.cfgSet(args,
                                akt_splices_height);
                        }


                        // The new list is written to the object, ath_front_main_defaults0 is
                        // called, and then the grids are rebuilt from the stored data.
                        args = new object[] { "ROUGH", "SPLICE", "HOR" };
                        dta_fptr.lobjSet(
                            args,
                            new_array);

                        //update Teichnung
                        ath_front_main_defaults0();

                        ath_front_main_splice_defaults();

                    }

                }

            } else if (key == "splice_rem") {

                int splices_rows = dgv_splice_lst.RowCount;
                int row_nbr = m_curRow;

                double cfg_next_sp = double.MaxValue;
                // The entry removed is the remembered splice, not necessarily the row in m_curRow.
                // The next selection is the following value, the previous one when the removed
                // value is last, or -1.0 when it is the only value. Example: {800, 1200, 1500}
                // removing 1200 selects 1500, removing 1500 selects 1200.
                int akt_sp_index = Array.IndexOf(akt_splices, akt_cfg_splice);
                if(akt_sp_index != -1 && akt_sp_index != akt_splices.Length - 1) {
                    cfg_next_sp = akt_splices[akt_sp_index + 1];
                } else if(akt_sp_index == 0) {
                    cfg_next_sp = -1.0;
                } else if(akt_sp_index > 0) {
                    cfg_next_sp = akt_splices[akt_sp_index - 1];
                }

                double[] new_array =
                    CplArray.Remove<double>(akt_splices,
                        akt_cfg_splice);
                Array.Sort<double>(new_array);

                args = new object[] { "*FRONT*", "SPLICE", "HOR" };
                // When the remembered value is not in the list, cfg_next_sp stays double.MaxValue
                // and the configuration is not written.
                if (cfg_next_sp != double.MaxValue) {
                    Main.cfgSet(args,
                        cfg_next_sp);
                }

                // The reduced list is stored, ath_front_main_defaults0 is called, and the grids
                // are rebuilt.
                args = new object[] { "ROUGH", "SPLICE", "HOR" };
                dta_fptr.lobjSet(
                    args,
                    new_array);

                //update Teichnung
                ath_front_main_defaults0();

                ath_front_main_splice_defaults();
                        
            } else if(key == "head_lst") {

                double akt_head_height = double.MaxValue;
                int row_nbr = -1;
                row_nbr = m_curRow;

                // Picks the head value the same way as for the horizontal list; a changed value is
                // stored only when one was found, and no ath_front_main_defaults0 call follows for
                // head.
                if (akt_head_splice.Length > row_nbr)
                    akt_head_height = (row_nbr != -1) ?
                        akt_head_splice[row_nbr] :
                        akt_head_splice[0];

                if (akt_head_height != akt_cfg_head_splice) {

                    args = new object[] { "*FRONT*", "SPLICE", "HEAD" };
                    if (akt_head_height != double.MaxValue) {
                        Main.cfgSet(args,
                        akt_head_height);
                    }

                }

                // As for the horizontal list, the row after the last head value clears the
                // remembered head splice.
                if (row_nbr == akt_head_splice.Length) {//ADD
                    //-- FRONT CFG  LÖSCHEN
                    args = new object[] { "*FRONT*", "SPLICE", "HEAD" };
                    Main.cfgSet(
                        args,
                        null);
                }

                //-- DEFAULTS NEU SETZEN
                ath_front_main_splice_defaults();

            } else if(key == "head_dist") {

                // Follows the same replace, remove-duplicate, insert or copy rules as the
                // horizontal edit, applied to the unsorted head list and sorted afterwards.
                double akt_head_splice_height = akt_cfg_head_splice;
                dgv_head_lst.getVal(
                                      dgv_head_lst.CurrentRow.Index,
                                      0,
                                      ref akt_head_splice_height);

                if (akt_head_splice_height != double.MaxValue) {
                    double[] new_array = new double[0];

                    if (akt_head_splice_height != double.MaxValue) {
                        if (akt_head_splice.Length != 0) {

                            int row_index = Int32.MaxValue;
                            row_index = dgv_head_lst.CurrentRow.Index;

                            if (row_index < akt_head_splice.Length
                                &&
                                akt_head_splice[row_index] != akt_head_splice_height) {

                                new_array = new double[akt_head_splice.Length];

                                akt_head_splice.CopyTo(
                                    new_array,
                                    0
                                );

                                if (Array.IndexOf(
                                    akt_head_splice,
                                    akt_head_splice_height) == -1) {
                                    // Replacing in place before the sort, e.g. head {900, 400}
                                    // with row 0 set to 600, gives {600, 400} and then {400, 600}.
                                    new_array[row_index] = akt_head_splice_height;
                                } else {
                                    new_array = CplArray.RemoveAt(
                                        akt_head_splice,
                                        row_index
                                    );
                                }
                            } else if (
                                Array.IndexOf(
                                    akt_head_splice,
                                    akt_head_splice_height
                                    ) == -1
                                ) {

                                new_array = new double[akt_head_splice.Length + 1];

                                new_array = CplArray.InsertAt(
                                    akt_head_splice,
                                    0,
                                    akt_head_splice_height
                                );

                            } else if (
                                Array.IndexOf(
                                    akt_head_splice,
                                    akt_head_splice_height
                                ) != -1
                            ) {

                                new_array = new double[akt_head_splice.Length];

                                if (akt_head_splice.Length != 0) {
                                    akt_head_splice.CopyTo(
                                        new_array,
                                        0
                                    );
                                }
                            }

                        } else {
                            new_array = new double[] { 
                                akt_head_splice_height 
                            };
                        }

                    } else {

                        new_array = new double[akt_head_splice.Length];

                        if (akt_head_splice.Length != 0) {
                            akt_head_splice.CopyTo(
                                new_array,
                                0
                            );
                        }
                    }

                    //-- IPAR
                    Array.Sort<double>(
                        new_array
                    );

                    if (new_array != akt_head_splice) {

                        if (akt_head_splice_height != double.MaxValue) {
                            args = new object[] { "*FRONT*", "SPLICE", "HEAD" };
                            Main.cfgSet(args,
                                akt_head_splice_height);
                        }


                        // Head edits are written and the grids rebuilt without calling
                        // ath_front_main_defaults0.
                        args = new object[] { "ROUGH", "SPLICE", "HEAD" };
                        dta_fptr.lobjSet(
                            args,
                            new_array);

                        ath_front_main_splice_defaults();

                    }
                }

            } else if (key == "head_rem") {

                int splices_rows = dgv_head_lst.RowCount;
                int row_nbr = m_curRow;

                double cfg_next_sp = double.MaxValue;
                // The next selection follows the same rule as for horizontal removal: following
                // value, previous one if last, -1.0 if only.
                int akt_sp_index = Array.IndexOf(akt_head_splice, akt_cfg_head_splice);
                if(akt_sp_index != -1 && akt_sp_index != akt_head_splice.Length - 1) {
                    cfg_next_sp = akt_head_splice[akt_sp_index + 1];
                } else if(akt_sp_index == 0) {
                    cfg_next_sp = -1.0;
                } else if (akt_sp_index > 0) {
                    cfg_next_sp = akt_head_splice[akt_sp_index - 1];
                }

                double[] new_array =
                    CplArray.Remove<double>(akt_head_splice,
                        akt_cfg_head_splice);
                Array.Sort<double>(new_array);

                args = new object[] { "*FRONT*", "SPLICE", "HEAD" };
                if (cfg_next_sp != double.MaxValue) {
                    Main.cfgSet(args,
                        cfg_next_sp);
                }

                // Stores the head list without the remembered value and rebuilds the grids.
                args = new object[] { "ROUGH", "SPLICE", "HEAD" };
                dta_fptr.lobjSet(
                    args,
                    new_array);

                ath_front_main_splice_defaults();

            } else if(key == "sill_lst") {

                double akt_sill_height = double.MaxValue;
                int row_nbr = -1;
                row_nbr = m_curRow;

                // Picks the sill value by m_curRow the same way as for head, storing it only when
                // one was found and differs.
                if (akt_sill_splice.Length > row_nbr)
                    akt_sill_height = (row_nbr != -1) ?
                        akt_sill_splice[row_nbr] :
                        akt_sill_splice[0];

                if (akt_sill_height != akt_cfg_sill_splice) {

                    args = new object[] { "*FRONT*", "SPLICE", "SILL" };
                    if (akt_sill_height != double.MaxValue) {
                        Main.cfgSet(args,
                        akt_sill_height);
                    }

                }

                // The row after the last sill value clears the remembered sill splice.
                if (row_nbr == akt_sill_splice.Length) {//ADD
                    //-- FRONT CFG  LÖSCHEN
                    args = new object[] { "*FRONT*", "SPLICE", "SILL" };
                    Main.cfgSet(
                        args,
                        null);
                }

                //-- DEFAULTS NEU SETZEN
                ath_front_main_splice_defaults();
            } else if(key == "sill_dist") {

                // Sill edits use the same rules as head edits, starting from the remembered sill
                // value.
                double akt_sill_splice_height = akt_cfg_sill_splice;
                dgv_sill_lst.getVal(
                                      dgv_sill_lst.CurrentRow.Index,
                                      0,
                                      ref akt_sill_splice_height);

                if (akt_sill_splice_height != double.MaxValue) {
                    double[] new_array = new double[0];

                    if (akt_sill_splice_height != double.MaxValue) {
                        if (akt_sill_splice.Length != 0) {

                            int row_index = Int32.MaxValue;
                            row_index = dgv_sill_lst.CurrentRow.Index;

                            if (row_index < akt_sill_splice.Length
                                &&
                                akt_sill_splice[row_index] != akt_sill_splice_height) {

                                new_array = new double[akt_sill_splice.Length];

                                akt_sill_splice.CopyTo(
                                    new_array,
                                    0
                                );

                                if (Array.IndexOf(
                                    akt_sill_splice,
                                    akt_sill_splice_height) == -1) {
                                    // Writing into new_array keeps the original sill list intact
                                    // for the comparison below.
                                    new_array[row_index] = akt_sill_splice_height;
                                } else {
                                    new_array = CplArray.RemoveAt(
                                        akt_sill_splice,
                                        row_index
                                    );
                                }
                            } else if (
                                Array.IndexOf(
                                    akt_sill_splice,
                                    akt_sill_splice_height
                                    ) == -1
                                ) {

                                new_array = new double[akt_sill_splice.Length + 1];

                                new_array = CplArray.InsertAt(
                                    akt_sill_splice,
                                    0,
                                    akt_sill_splice_height
                                );

                            } else if (
                                Array.IndexOf(
                                    akt_sill_splice,
                                    akt_sill_splice_height
                                ) != -1
                            ) {

                                new_array = new double[akt_sill_splice.Length];

                                if (akt_sill_splice.Length != 0) {
                                    akt_sill_splice.CopyTo(
                                        new_array,
                                        0
                                    );
                                }
                            }

                        } else {
                            new_array = new double[] { akt_sill_splice_height };
                        }

                    } else {

                        new_array = new double[akt_sill_splice.Length];

                        if (akt_sill_splice.Length != 0) {
                            akt_sill_splice.CopyTo(
                                new_array,
                                0
                            );
                        }
                    }

                    //-- IPAR
                    Array.Sort<double>(new_array);

                    if (new_array != akt_sill_splice) {

                        if (akt_sill_splice_height != double.MaxValue) {
                            args = new object[] { "*FRONT*", "SPLICE", "SILL" };
                            Main.cfgSet(args,
                                akt_sill_splice_height);
                        }


                        // The sorted sill list is stored and only the grids are rebuilt, without
                        // ath_front_main_defaults0.
                        args = new object[] { "ROUGH", "SPLICE", "SILL" };
                        dta_fptr.lobjSet(
                            args,
                            new_array);

                        ath_front_main_splice_defaults();

                    }
                }

            } else if (key == "sill_rem") {

                int splices_rows = dgv_sill_lst.RowCount;
                int row_nbr = m_curRow;

                double cfg_next_sp = double.MaxValue;
                // Same next-selection rule as the other removals; a missing remembered value
                // leaves the configuration untouched.
                int akt_sp_index = Array.IndexOf(akt_sill_splice, akt_cfg_sill_splice);
                if(akt_sp_index != -1 && akt_sp_index != akt_sill_splice.Length - 1) {
                    cfg_next_sp = akt_sill_splice[akt_sp_index + 1];
                } else if(akt_sp_index == 0) {
                    cfg_next_sp = -1.0;
                } else if (akt_sp_index > 0) {
                    cfg_next_sp = akt_sill_splice[akt_sp_index - 1];
                }

                double[] new_array =
                    CplArray.Remove<double>(akt_sill_splice,
                        akt_cfg_sill_splice);
                Array.Sort<double>(new_array);

                args = new object[] { "*FRONT*", "SPLICE", "SILL" };
                if (cfg_next_sp != double.MaxValue) {
                    Main.cfgSet(args,
                        cfg_next_sp);
                }

                // Stores the sill list without the remembered value and rebuilds the grids.
                args = new object[] { "ROUGH", "SPLICE", "SILL" };
                dta_fptr.lobjSet(
                    args,
                    new_array);

                ath_front_main_splice_defaults();

            }


            //================================
            DtaFilePointer.close(
                ref dta_fptr
            );

        }

        //....
        private void ath_front_main_splice_defaults() {

            // Set for the whole rebuild so that grid changes made below do not run
            // ath_front_main_splice_action.
            m_defaults_is_running = true;

            object[] args;

            //-- file holen
            //-- EINSTELLUNGEN HOLEN
            Ename ename = new Ename();
            DtaFilePointer dta_fptr = new DtaFilePointer();

            if (Main.editObj(
                    ref ename, "FRONT")
            ) {
                dta_fptr = DtaFilePointer.open(
                    DtaType.XOBJECT,
                    DtaFilePointer.kReadWrite,
                    ename,
                    null
                );
            }

            //======================== 

            //-- ROUGH HEIGHT
            double rough_height = double.MaxValue;
            args = new object[] { "ROUGH" , "HEIGHT" };
            dta_fptr.lobjGet(
                args,
                ref rough_height);
            //-- ROUGH WIDTH
            double rough_width = double.MaxValue;
            args = new object[] { "ROUGH" , "WIDTH" };
            dta_fptr.lobjGet(
                args,
                ref rough_width);

            //-- HOR SPLICES HOLEN
            double[] akt_splices = new double[0];
            // Cleans and sorts the horizontal list exactly as ath_front_main_splice_action does,
            // so both methods see the same row indices.
            args = new object[] { "ROUGH", "SPLICE", "HOR" };
            dta_fptr.lobjGet(
                args,
                ref akt_splices);
            //-- falsche elemente entfernen
            if (akt_splices.Length != 0) {
                while (Array.IndexOf(
                        akt_splices, 0.0
                    ) != -1) {
                    akt_splices = CplArray.Remove(
                        akt_splices, 
                        0.0
                    );
                }
            }
            //-- ipar
            Array.Sort<double>(
                akt_splices
            );
            //==============
            double akt_cfg_splice = double.MaxValue;
            args = new object[] { "*FRONT*", "SPLICE", "HOR" };
            Main.cfgGet(
                    args,
                    ref akt_cfg_splice
                );

            //-- HEAD SPLICE HOLEN
            double[] akt_head_splice = new double[0];
            args = new object[] { "ROUGH", "SPLICE", "HEAD" };
            dta_fptr.lobjGet(
                args,
                ref akt_head_splice);

            double akt_cfg_head_splice = double.MaxValue;
            args = new object[] { "*FRONT*", "SPLICE", "HEAD" };
            Main.cfgGet(
                    args,
                    ref akt_cfg_head_splice
                );

            //-- SILL SPLICE HOLEN
            double[] akt_sill_splice = new double[0];
            args = new object[] { "ROUGH", "SPLICE", "SILL" };
            dta_fptr.lobjGet(
                args,
                ref akt_sill_splice);

            double akt_cfg_sill_splice = double.MaxValue;
            args = new object[] { "*FRONT*", "SPLICE", "SILL" };
            Main.cfgGet(
                    args,
                    ref akt_cfg_sill_splice
                );

            //....

            //===========================
            //=== cfg abspeichern
            args = new object[] { "*FRONT*", "SPLICE", "HOR" };
            // Writes back each remembered value that cfgGet yielded; a double.MaxValue result
            // means nothing was read, and nothing is written for it.
            if (akt_cfg_splice != double.MaxValue) {
                Main.cfgSet(args,
                    akt_cfg_splice);
            }
            args = new object[] { "*FRONT*", "SPLICE", "HEAD" };
            if (akt_cfg_head_splice != double.MaxValue) {
                Main.cfgSet(args,
                    akt_cfg_head_splice);
            }
            args = new object[] { "*FRONT*", "SPLICE", "SILL" };
            if (akt_cfg_sill_splice != double.MaxValue) {
                Main.cfgSet(args,
                    akt_cfg_sill_splice);
            }

            //====================



            //-- TRANSOMS HEAD PARA
            string trans_style = "";
            dta_fptr.lobjGet(
                new object[] { "TRANSOM", "HEAD", "STYLE" },
                ref trans_style);
            // Head splices are editable only when the head transom style is exactly "STORE"; any
            // other text or a failed read turns them off.
            bool head_mullion = (trans_style == "STORE");
            //-- SILL
            trans_style = "";
            dta_fptr.lobjGet(
                new object[] { "TRANSOM", "SILL", "STYLE" },
                ref trans_style);
            bool sill_mullion = (trans_style == "STORE");

            //-----------------
            //-- HOR SPLICE

            //----
            if (akt_splices.Length != 0) {

                //-- FEED GRID
                for (int i = 0; i < akt_splices.Length; i++) {
                    // Rows 0 to n-1 are overwritten with the list values and any rows from n
                    // onward are removed, so the grid mirrors the stored list.
                    dgv_splice_lst.UpdateLine(
                        i, new object[] { akt_splices[i] }
                    );
                }
                //-- removerow unused rows
                dgv_splice_lst.RemoveLinesFrom(
                    akt_splices.Length
                );


                //-- VORJAHRESWERTE SELEKTIEREN!
                int row_nbr = -1;

                // The row whose value equals the remembered splice is made current, unless
                // rowChanged is true.
                if (akt_splices.Length != 0 &&
                    Array.IndexOf(akt_splices, akt_cfg_splice) != -1) {
                    row_nbr = Array.IndexOf(akt_splices, akt_cfg_splice);
                }

                if (row_nbr != -1 && !rowChanged) {
                    dgv_splice_lst.CurrentCell = dgv_splice_lst.Rows[row_nbr].Cells[0];
                    dgv_splice_lst.CurrentCell.Selected = true;
                }

                dgv_splice_lst.Enabled = true;
                // Removing is offered only when m_curRow is set and is not the grid's last row;
                // the same m_curRow is tested for all three grids.
                if (m_curRow != -1 && m_curRow != (dgv_splice_lst.RowCount - 1)) {
                    context_splice_rem.Enabled = true;
                } else {
                    context_splice_rem.Enabled = false;
                }

            } else {

                // An empty list clears the grid lines; if any row remains, the first row is
                // deselected and removing is disabled.
                dgv_splice_lst.RemoveLinesFrom(
                    akt_splices.Length
                );

                if (dgv_splice_lst.RowCount > 0)
                    dgv_splice_lst.Rows[0].Selected = false;

                //-- context menu
                context_splice_rem.Enabled = false;
            }

            //=====================
            //-- HEAD SPLICE
            if (akt_head_splice.Length != 0) {

                //-- FEED GRID
                for (int i = 0; i < akt_head_splice.Length; i++) {
                    // Head rows are filled, trimmed and selected with the same rules as the
                    // horizontal grid.
                    dgv_head_lst.UpdateLine(
                        i, new object[] { akt_head_splice[i] }
                    );
                }
                //-- removerow unused rows
                dgv_head_lst.RemoveLinesFrom(
                    akt_head_splice.Length
                );


                //-- VORJAHRESWERTE SELEKTIEREN!
                int row_nbr = -1;

                if (akt_head_splice.Length != 0 &&
                    Array.IndexOf(akt_head_splice, akt_cfg_head_splice) != -1) {
                    row_nbr = Array.IndexOf(akt_head_splice, akt_cfg_head_splice);
                }

                if (row_nbr != -1 && !rowChanged) {
                    dgv_head_lst.CurrentCell = dgv_head_lst.Rows[row_nbr].Cells[0];
                    dgv_head_lst.CurrentCell.Selected = true;
                }

                dgv_head_lst.Enabled = true;
                if (m_curRow != -1 && m_curRow != (dgv_head_lst.RowCount - 1)) {
                    context_head_rem.Enabled = true;
                } else {
                    context_head_rem.Enabled = false;
                }

            } else {

                dgv_head_lst.RemoveLinesFrom(
                    akt_head_splice.Length
                );

                if (dgv_head_lst.RowCount > 0)
                    dgv_head_lst.Rows[0].Selected = false;

                //-- context menu
                context_head_rem.Enabled = false;
            }

            // These settings override the Enabled = true set above, so the head grid stays
            // disabled unless the head transom style is "STORE".
            gb_splice_head.Enabled = head_mullion;
            dgv_head_lst.Enabled = head_mullion;

            foreach(Control ctl1 in new Control[] {
                gb_splice_head,
                dgv_head_lst
            }) {
                ctl1.Enabled = head_mullion;
            }




            //=====================
            //-- sill SPLICE
            if (akt_sill_splice.Length != 0) {

                //-- FEED GRID
                for (int i = 0; i < akt_sill_splice.Length; i++) {
                    // Sill rows are filled, trimmed and selected with the same rules as the other
                    // two grids.
                    dgv_sill_lst.UpdateLine(
                        i, new object[] { akt_sill_splice[i] }
                    );
                }
                //-- removerow unused rows
                dgv_sill_lst.RemoveLinesFrom(
                    akt_sill_splice.Length
                );


                //-- VORJAHRESWERTE SELEKTIEREN!
                int row_nbr = -1;

                if (akt_sill_splice.Length != 0 &&
                    Array.IndexOf(akt_sill_splice, akt_cfg_sill_splice) != -1) {
                    row_nbr = Array.IndexOf(akt_sill_splice, akt_cfg_sill_splice);
                }

                if (row_nbr != -1 && !rowChanged) {
                    dgv_sill_lst.CurrentCell = dgv_sill_lst.Rows[row_nbr].Cells[0];
                    dgv_sill_lst.CurrentCell.Selected = true;
                }

                dgv_sill_lst.Enabled = true;
                if (m_curRow != -1 && m_curRow != (dgv_sill_lst.RowCount - 1)) {
                    context_sill_rem.Enabled = true;
                } else {
                    context_sill_rem.Enabled = false;
                }

            } else {

                dgv_sill_lst.RemoveLinesFrom(
                    akt_sill_splice.Length
                );

                if (dgv_sill_lst.RowCount > 0)
                    dgv_sill_lst.Rows[0].Selected = false;

                //-- context menu
                context_sill_rem.Enabled = false;
            }

            // As for head, the sill group and grid are enabled only for the "STORE" sill transom
            // style.
            gb_splice_sill.Enabled = sill_mullion;
            dgv_sill_lst.Enabled = sill_mullion;


            //-- FRONT CLASS PARA
            //=====================
            cpl_dcl_image_front1(
                dta_fptr,
                Main.cfgGet("*FRONT*")
            );

            //==============Closes  
            DtaFilePointer.close(
                ref dta_fptr
            );

            
            // Lowered only after all grids, menus and the image are updated.
            m_defaults_is_running = false;
        }

    }
}
