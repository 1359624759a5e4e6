/*
 * Reads the FRONT object's mullion data and the FRONT section of the configuration, then works out
 * which keys are active, locked or editable in the current distribution mode. It fills the three
 * distance grids and their context menus, and passes highlight lists and lock-marker geometry to
 * the front preview. The method opens the data file once and builds a chain of int lists from it:
 * area keys, the user lock list, the second lock list and the free areas. The later steps and the
 * fillUpList closure all read those lists. The configured mode string picks the popup view, which
 * grid gets headers and focus, and which lock list is loaded. m_dist_defaults_is_running stays set
 * for the whole run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Properties;
using Cpl_Net;
using static QuavaNorSharp.Basics.CplArray;

namespace QuavaNorSharp.Dialoge
{
    using static NetBase.Basics.CplArray;
    using Resources = QuavaNorSharp.Properties.Resources;
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// Rebuilds the mullion distribution part of the dialog from stored data. Besides the
        /// controls, it writes the normalized MULLION ACT selection to configuration and the ACT,
        /// AREA and LOCKED entries of the FRONT configuration item used by the preview.
        /// </summary>
        public void ath_front_mullion_dist_defaults()
        {
            // Raised for the whole refresh and lowered only as the last step, after the preview is
            // drawn and the file pointer is closed.
            m_dist_defaults_is_running = true;
            
            object[] args;
            // Receive buffer for every numeric list read below. The configuration read of ACT uses
            // this initial empty array, and each later read resets it first.
            double[] doubles = new double[0];
            
            Cpl_Net.DataItem areas = new Cpl_Net.DataItem();
            Cpl_Net.Ename mObj = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer p = new Cpl_Net.DtaFilePointer();

            // The pointer is opened read-write only if FRONT can be taken for editing; otherwise p
            // stays the freshly constructed pointer and every read below runs against it.
            if (Cpl_Net.Main.editObj(ref mObj, "FRONT"))
            {
                p = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL, Cpl_Net.DtaFilePointer.kReadWrite, mObj, null);
            }

            string constructionsListsType = "";
            p.lobjGet("CONS", ref constructionsListsType);

            Cpl_Net.DataItem mullion_list_types = null;

            // The keys of this item are the allowed mullion types that the configured default type
            // is checked against below.
            mullion_list_types = cpl_front_mullion_types(p);


            // Only a stored value of exactly 1 counts as equal; a failed read or any other number
            // keeps false. The flag is used only in PROP mode, where it makes every area key
            // active.
            bool t_mullion_is_equal = false;
            args = new object[] {"MULLION", "EQUAL"};
            int o_front_is_differ = 0;
            if (p.lobjGet(args, ref o_front_is_differ)
                    && o_front_is_differ == 1)
            {
                t_mullion_is_equal = true;
            }

            args = new object[] { "*FRONT*", "MULLION", "TYPE" };
            string def_type = "";
            Cpl_Net.Main.cfgGet(args, ref def_type);
            object[] list_def_type = new object[0];
            if (mullion_list_types != null)
            {
                mullion_list_types.getKeyList(ref list_def_type);
            }
            
            // The configured type is kept only if it is one of the keys. With keys A, B and a
            // configured C, def_type becomes A. With no keys, the configured value is used as
            // read.
            if (list_def_type.Length != 0 && Array.IndexOf(list_def_type, def_type) == -1)
            {
                    def_type = list_def_type[0].ToString();
            }
       
         
            // The mode picks the popup view. PROP, AXIS, DLO and DIST each have their own view,
            // and any other value, including a missing one, closes all popups. The same string
            // drives almost every branch below.
            string def_mode = "";
            args = new object[] {"*FRONT*", "MULLION", "MODE"};
            Cpl_Net.Main.cfgGet(args, ref def_mode);

            switch(def_mode)
            {
                case "PROP":
                    athFlowLayoutForPopup4.UpdateView(athModalPopup4);
                    break;
                case "AXIS":
                    athFlowLayoutForPopup4.UpdateView(athModalPopup5);
                    break;
                case "DLO":
                    athFlowLayoutForPopup4.UpdateView(athModalPopup7);
                    break;
                case "DIST":
                    athFlowLayoutForPopup4.UpdateView(athModalPopup8);
                    break;
                default:
                    athFlowLayoutForPopup4.CloseAll();
                    break;
            }
            
            
            // Maps integer keys to distances measured in the given mode. Its key list is read
            // several times below and copied into int arrays, so the keys must be boxed ints.
            areas = cpl_front_dist_to_mode(p, "MULLION", def_mode);


            // Stays int.MaxValue when areas is null or has no keys, so no key equals it in the
            // OUT-type and PROP tests below.
            int maxAxis = int.MaxValue;
            object[] obj_defaults = new object[0];

            if (areas != null)
            {
                areas.getKeyList(ref obj_defaults);
            }
         

            // A single key is taken as maxAxis directly. With several keys, each pass overwrites
            // maxAxis, so it ends as the larger of the last two keys in list order: keys 0,1,2,3
            // give 1, 2, then 3.
            if (obj_defaults.Length == 1)
            {
                maxAxis = (int)obj_defaults[0];
            }
            else if (obj_defaults.Length > 1)
            {
                for (int i = 0; i < (obj_defaults.Length - 1); i++)
                {
                    if (obj_defaults[i].GetType() == typeof(int))
                    {
                        maxAxis = Math.Max((int)obj_defaults[i], (int)obj_defaults[i+1]);
                    }
                }
            }

            // The stored INT NBR plus one is the index at which a DLO-locked field's right end
            // takes the OUT width further down. A stored 3 gives 4, and a failed read leaves 0 and
            // gives 1.
            int t_mullion_nbr = 0;
             args = new object[] {"MULLION", "INT", "NBR"};
            p.lobjGet(args, ref t_mullion_nbr);
            t_mullion_nbr++;


            int[] mullionActs = new int[0];
             args = new object[] {"*FRONT*", "MULLION", "ACT"};
            if (Cpl_Net.Main.cfgGet(args, ref doubles))
            {
                for (int i = 0; i < doubles.Length; i++)
                {
                    // Convert.ToInt32 rounds a double to the nearest int, with ties going to the
                    // even value, so 2.5 becomes 2 and 3.5 becomes 4.
                    mullionActs = QuavaNorSharp.Basics.CplArray.Append(mullionActs, Convert.ToInt32(doubles[i]));
                }
            }
            else
            {
                int[] o_mullion_acts = new int[0];
                Cpl_Net.Main.cfgGet(args, ref o_mullion_acts);
            }

            // Guarantees that mullionActs[0] exists for the checks that follow.
            if (mullionActs.Length == 0)
            {
                mullionActs = new int[1];
            }
       

            obj_defaults = new object[0];
            if (areas != null)
            {
                areas.getKeyList(ref obj_defaults);
            }

            // CopyTo unboxes each boxed key into the int array and throws if any key is not an
            // int.
            int[] listDefaults = new int[obj_defaults.Length];
            if (obj_defaults.Length != 0)
            {
                obj_defaults.CopyTo(listDefaults, 0);
            }

            // Only the first active entry is kept, and only if it is a real key; otherwise the
            // selection resets to 0. Acts {2, 6} with keys 0..3 become {2}, and acts {5} become
            // {0}.
            if (listDefaults.Length != 0
                    && Array.IndexOf(listDefaults, mullionActs[0]) != -1)
            {
                mullionActs = new[] {mullionActs[0]};
            }
            else
            {
                mullionActs = new int[1];
            }

            // The one-element selection is written back, so later reads of ACT see the same row
            // this refresh selects.
            int currentMullion = mullionActs[0];
            
            args = new object[] {"*FRONT*", "MULLION", "ACT"};
            Cpl_Net.Main.cfgSet(args, mullionActs);

           

            // The user lock list for the current mode, read as doubles and converted to ints. In
            // PROP or an unknown mode it stays empty.
            int[] listLockedDistSel = new int[0];

            if (def_mode == "AXIS")
            {
                args = new object[] { "MULLION", "LOCK", "AXIS" };
                doubles = new double[0];
                if (p.lobjGet(args, ref doubles))
                {
                    for (int i = 0; i < doubles.Length; i++)
                    {
                        listLockedDistSel = QuavaNorSharp.Basics.CplArray.Append(listLockedDistSel, Convert.ToInt32(doubles[i]));
                    };
                }
            }

            else if (def_mode == "DLO")
            {
                args = new object[] { "MULLION", "LOCK", "DLO" };
                doubles = new double[0];
                if (p.lobjGet(args, ref doubles))
                {
                    for (int i = 0; i < doubles.Length; i++)
                    {
                        listLockedDistSel = QuavaNorSharp.Basics.CplArray.Append(listLockedDistSel, Convert.ToInt32(doubles[i]));
                    };
                }
            }

            else if (def_mode == "DIST")
            {
                args = new object[] { "MULLION", "LOCK", "DIST" };
                doubles = new double[0];
                if (p.lobjGet(args, ref doubles))
                {
                    for (int i = 0; i < doubles.Length; i++)
                    {
                        listLockedDistSel = QuavaNorSharp.Basics.CplArray.Append(listLockedDistSel, Convert.ToInt32(doubles[i]));
                    };
                }
            }


            // The second lock list for the current mode. It gets its own icon but makes a row
            // read-only just like a user lock. It is empty outside AXIS, DLO and DIST.
            int[] listLockedSecond = new int[0];

            if (def_mode == "AXIS")
            {
                listLockedSecond = cpl_front_locked_second(p,"MULLION", "AXIS");
            }
            else if (def_mode == "DLO")
            {
                listLockedSecond = cpl_front_locked_second(p, "MULLION", "DLO");
            }
            else if (def_mode == "DIST")
            {
                listLockedSecond = cpl_front_locked_second(p, "MULLION", "DIST");
            }


            obj_defaults = new object[0];
            if (areas != null)
            {
                areas.getKeyList(ref obj_defaults);
            }

            listDefaults = new int[obj_defaults.Length];
           
            if ( obj_defaults.Length != 0)
            {
                 obj_defaults.CopyTo(listDefaults, 0);
            }

            // Keys found in neither lock list. With keys 0..4, user locks {1} and second locks
            // {3}, this gives {0, 2, 4}.
            int[] listUnlockedDist = SetDiff(listDefaults , SetUnion(listLockedDistSel , listLockedSecond));


            // Free areas come back as groups of keys. They are flattened here for membership
            // tests, and the grouped form is reused later to build disableDist.
            int[][] listSorted = cpl_front_axis_free_areas(p, "MULLION", false);

            int[] listEnableArea = new int[0];
            for (int i = 0; i < listSorted.Length; i++)
            {
                listEnableArea = CplArray.Append(listEnableArea, listSorted[i]);
            }

            bool enableEdit = false; 
            // In AXIS mode every row counts as editable; in other modes only a current key that
            // lies inside some free area does.
            if (def_mode == "AXIS" || (listEnableArea.Length != 0 && Array.IndexOf(listEnableArea, currentMullion) != -1))
            {
                enableEdit = true;
            }

            //locked sel
            bool enableLock = false;
            // SetSect yields the common elements, so any overlap between the one-element selection
            // and a lock list marks the current row as locked.
            if (SetSect(mullionActs, listLockedDistSel).Length != 0)
            {
                enableLock = true;
            }

            //locked second
            bool enableUnLock = false;
            if (SetSect(mullionActs, listLockedSecond).Length != 0)
            {
                enableUnLock = true;
            }

            bool enableLockAll = false;
            if (def_mode == "AXIS")
            {
                // Locking is offered when more than one key is still unlocked and the current key
                // is either unlocked or already user-locked. Outside AXIS the row must also be
                // editable.
                if ((listUnlockedDist.Length > 1)
                        && ((listUnlockedDist.Length != 0 && Array.IndexOf(listUnlockedDist, currentMullion) != -1) || (listLockedDistSel.Length != 0 && Array.IndexOf(listLockedDistSel, currentMullion) != -1)))
                {
                    enableLockAll = true;
                }
            }
            else
            {
                if ((enableEdit )
                        && (listUnlockedDist.Length > 1) && ((listUnlockedDist.Length != 0 && Array.IndexOf(listUnlockedDist, currentMullion) != -1) || (listLockedDistSel.Length != 0 && Array.IndexOf(listLockedDistSel, currentMullion) != -1)))
                {
                    enableLockAll = true;
                }
            }

            Cpl_Net.DataItem pField = null;

            bool enableAddAxis = false;
            // Only DIST and DLO consult the modifiable-axis record. Equalizing is offered when the
            // current key is in neither lock list and the record exists.
            if (def_mode == "DIST" || def_mode == "DLO")
            {
                // get and set pervNext
                pField = cpl_front_axis_modifiable(p, "MULLION", currentMullion);
                int[] lobj_prev = new int[0];
                pField.get("PREV", ref lobj_prev);

                int[] lobj_next = new int[0];
                pField.get("NEXT", ref lobj_next);

                if (lobj_prev.Length != 0)
                {
                    pField.set("PREV", lobj_prev);
                }
                if (lobj_next.Length != 0)
                {
                    pField.set("NEXT", lobj_prev);
                }

                int[] lobj_for_check_equal = QuavaNorSharp.Basics.CplArray.Append(listLockedDistSel, listLockedSecond);

                if (lobj_for_check_equal.Length != 0 && Array.IndexOf(lobj_for_check_equal, currentMullion) == -1 && pField != null)
                {
                    enableAddAxis = true;
                }
                else if (lobj_for_check_equal.Length == 0 && pField != null) {
                    enableAddAxis = true;
                }
        }

            if (def_mode == "DIST" || def_mode == "DLO" ||  def_mode == "AXIS")
            {
                // The closure reads the locals computed above, including areas, the lock lists,
                // the flags and mullionActs, and is run once right after it is defined.
                var fillUpList = new Action(() =>
                {
                    // Only the grid of the active mode gets new column headers; the other two keep
                    // theirs.
                    if (def_mode == "DIST")
                    {
                        dgv_dist_lst_dist.Columns[0].HeaderText = Cpl_Net.Main.msgGet("ATH_FRONT_117", "Feld");
                        dgv_dist_lst_dist.Columns[1].HeaderText = Cpl_Net.Main.msgGet("ATH_FRONT_090", "Achsabstand");

                    }
                    else if (def_mode == "DLO")
                    {
                        dgv_dist_lst_dlo.Columns[0].HeaderText = Cpl_Net.Main.msgGet("ATH_FRONT_117", "Feld");
                        dgv_dist_lst_dlo.Columns[1].HeaderText = Cpl_Net.Main.msgGet("ATH_FRONT_091", "Lichte");
                    }
                    else if (def_mode == "AXIS")
                    {
                        dgv_dist_lst_axis.Columns[0].HeaderText = Cpl_Net.Main.msgGet("ATH_FRONT_118", "Pfosten");
                        dgv_dist_lst_axis.Columns[1].HeaderText = Cpl_Net.Main.msgGet("ATH_FRONT_092", "Achsmass");
                    }

                   
                    int[] sortArray = new int[0];
                    object[] tempList = new object[0];
                    if (areas != null)
                    {
                        areas.getKeyList(ref tempList);
                    }

                    // Array.Sort on object[] compares the boxed ints through IComparable, so rows
                    // are written in ascending key order.
                    System.Array.Sort(tempList);
                    sortArray = new int[tempList.Length];
                    if (tempList.Length != 0)
                    {
                        tempList.CopyTo(sortArray, 0);
                    }


                    // Each key is used as the row index for UpdateLine and displayed as the key
                    // plus one, so key 0 shows as 1.
                    foreach (var i in sortArray)
                    {
                        double rowDist = 0.0;
                        areas.get(i, ref rowDist);


                        System.Drawing.Image img = null;

                        // A user lock wins over a second lock, so an index in both lists gets only
                        // the Schloß01 icon. Either icon is scaled by ResizeMe with 17.
                        if (listLockedDistSel.Length != 0 && Array.IndexOf(listLockedDistSel, i) != -1)
                        {
                            img = Resources.Schloß01;
                            img = ResizeMe(img, 17);
                        }
                        else if (listLockedSecond.Length != 0 && Array.IndexOf(listLockedSecond, i) != -1)
                        {
                            img = Resources.Schloß02;
                            img = ResizeMe(img, 17);
                        }


                        // The DIST and DLO grids get three cells. The axis grid gets a fourth cell
                        // built below, which shows Is_differ only when the key has a MULLION
                        // DIFFER record.
                        var line = new object[]
                        {
                            i + 1,
                            rowDist,
                            img
                        };
                        dgv_dist_lst_dist.UpdateLine(i, line);
                        dgv_dist_lst_dlo.UpdateLine(i, line);



                        // A non-null result from p.get for MULLION DIFFER and the key is what
                        // marks the key as having its own values.
                        Cpl_Net.DataItem o_is_differ1 = null;
                        Cpl_Net.DataKey key_curr_key1 = new Cpl_Net.DataKey();
                        key_curr_key1.set(new object[] {"MULLION", "DIFFER", i});
                        if (p != null)
                        {
                            o_is_differ1 = p.get(key_curr_key1);
                        }

                        if(o_is_differ1 != null)
                        {
                            line = new object[]
                            {
                            i + 1,
                            rowDist,
                            img,
                            Resources.Is_differ
                            };
                        }
                        else { 
                            line = new object[]
                            {
                            i + 1,
                            rowDist,
                            img,
                            null
                            };
                        }

                        dgv_dist_lst_axis.UpdateLine(i, line);
                    }

                    // Rows from the key count onward are dropped, so the grids shrink when there
                    // are fewer keys than rows.
                    dgv_dist_lst_dist.RemoveLinesFrom(tempList.Length);
                    dgv_dist_lst_dlo.RemoveLinesFrom(tempList.Length);
                    dgv_dist_lst_axis.RemoveLinesFrom(tempList.Length);


                    // mullionActs[0] was normalized to an existing key or 0. CurrentCell is moved
                    // only while m_dist_lst_is_running is false, but row selection is applied
                    // either way.
                    var selected = mullionActs[0];
                    if (!m_dist_lst_is_running)
                    {
                        dgv_dist_lst_dist.CurrentCell = dgv_dist_lst_dist.Rows[selected].Cells[1];
                        dgv_dist_lst_dlo.CurrentCell = dgv_dist_lst_dlo.Rows[selected].Cells[1];
                        dgv_dist_lst_axis.CurrentCell = dgv_dist_lst_axis.Rows[selected].Cells[1];
                    }

                    dgv_dist_lst_dist.Rows[selected].Selected = true;
                    dgv_dist_lst_dlo.Rows[selected].Selected = true;
                    dgv_dist_lst_axis.Rows[selected].Selected = true;

                    // Focus goes only to the grid of the active mode, although all three are
                    // enabled next.
                    if (def_mode == "DIST")
                    {
                        dgv_dist_lst_dist.Focus();
                    }
                    else if (def_mode == "DLO") 
                    {
                        dgv_dist_lst_dlo.Focus();
                    }
                    else if (def_mode == "AXIS")
                    {
                        dgv_dist_lst_axis.Focus();
                    }

                    dgv_dist_lst_dist.Enabled = true;
                    dgv_dist_lst_dlo.Enabled = true;
                    dgv_dist_lst_axis.Enabled = true;
                    // A value cell is read-only when its key is in either lock list or, outside
                    // AXIS, when it lies in no free area. In AXIS mode only the locks matter.
                    var checkReadWrite = new Action<int>((x) =>
                    {
                        bool checkReadOnlyLock = false;
                        if (SetSect(new [] {x}, listLockedDistSel).Length != 0)
                        {
                            checkReadOnlyLock = true;

                        }

                        bool checkReadOnlyLock2 = false;
                        if (SetSect(new [] {x}, listLockedSecond).Length != 0)
                        {
                            checkReadOnlyLock2 = true;

                        }

                        bool checkReadOnlyLength = false;
                        if(def_mode == "AXIS" || (listEnableArea.Length != 0 && Array.IndexOf(listEnableArea,x) != -1))
                        {
                            checkReadOnlyLength = true;
                        }
                       
                        dgv_dist_lst_dist.setReadOnly(x, 1, checkReadOnlyLock || checkReadOnlyLock2 || !checkReadOnlyLength);
                        dgv_dist_lst_dlo.setReadOnly(x, 1, checkReadOnlyLock || checkReadOnlyLock2 || !checkReadOnlyLength);
                        dgv_dist_lst_axis.setReadOnly(x, 1, checkReadOnlyLock || checkReadOnlyLock2  || !checkReadOnlyLength);
                    });
                    // Applied to every key in all three grids, including the two that belong to
                    // inactive modes.
                    foreach (int i in tempList)
                    {
                        checkReadWrite(i);
                    }

                    
                    // Picking a distance needs a current row that is not locked by either list and
                    // is editable.
                    context_dist_dist_pick.Enabled = (enableLock || enableUnLock | (!enableEdit)) ? false : true;
                    context_dlo_dist_pick.Enabled = (enableLock || enableUnLock | (!enableEdit)) ? false : true;
                    context_axis_dist_pick.Enabled = (enableLock || enableUnLock | (!enableEdit)) ? false : true;
                    // The lock item is checked when the current row is user-locked, and enabled
                    // when it is user-locked or may be locked.
                    context_axis_is_lock.Checked = (enableLock) ? true : false;
                    context_dlo_is_lock.Checked = (enableLock) ? true : false;
                    context_dist_is_lock.Checked = (enableLock) ? true : false;
                    context_axis_is_lock.Enabled = (enableLockAll || enableLock) ? true : false;
                    context_dlo_is_lock.Enabled = (enableLockAll || enableLock) ? true : false;
                    context_dist_is_lock.Enabled = (enableLockAll || enableLock) ? true : false;
                    // Unlock-all depends only on user locks in the current mode; second locks
                    // never enable it.
                    context_axis_unlock_all.Enabled = (listLockedDistSel == null || listLockedDistSel.Length == 0) ? false : true;
                    context_dlo_unlock_all.Enabled = (listLockedDistSel == null || listLockedDistSel.Length == 0) ? false : true;
                    context_dist_unlock_all.Enabled = (listLockedDistSel == null || listLockedDistSel.Length == 0) ? false : true;

                    //enable & disable equal_all
                    context_dist_equal_all.Enabled = (enableAddAxis) ? true : false;
                    context_dlo_equal_all.Enabled = (enableAddAxis) ? true : false;

                    //enable & disable add_axis
                    context_dist_axis_add.Enabled = (enableLock || enableUnLock) ? false : true;
                    context_dlo_axis_add.Enabled = (enableLock || enableUnLock) ? false : true;

                    //enable & disable remove_axis
                    context_axis_axis_rem.Enabled = ( (enableLock || enableUnLock || !cpl_front_chk_axis_removable(p, "MULLION", currentMullion))) ? false : true;

                });

                fillUpList();
            }

            // In AXIS mode the four profile fields show either the current key's own DIFFER values
            // or the shared defaults.
            if (def_mode == "AXIS")
            {
                Cpl_Net.DataItem o_is_differ = new Cpl_Net.DataItem();
                Cpl_Net.DataKey key_curr_key = new Cpl_Net.DataKey();
                key_curr_key.set(new object[] {"MULLION", "DIFFER", currentMullion});
                if (p != null)
                {
                    o_is_differ = p.get(key_curr_key);
                }

                // Key 0 and maxAxis read OUT defaults, and every other key reads INT. With maxAxis
                // 3, keys 0 and 3 use OUT.
                string area_type = "INT";
                if (currentMullion == 0 || maxAxis == currentMullion)
                {
                    area_type = "OUT";
                }


                if (o_is_differ != null)
                {
                    // With a DIFFER record, each field is filled from it and left enabled. Each
                    // value is reset to 0 before its read, so a missing entry shows 0.
                    chk_is_differ.Checked = true;
                    double width = 0;
                    o_is_differ.get( "WIDTH" , ref width);
                    tb_width4.setVal(width);

                    width = 0;
                    o_is_differ.get("DEPTH", ref width);
                    tb_depth4.setVal(width);

                    width = 0;
                    o_is_differ.get("GAP", ref width);
                    tb_gap4.setVal(width);

                    width = 0;
                    o_is_differ.get("STOCK", ref width);
                    tb_stock4.setVal(width);

                    tb_width4.Enabled = true;
                    tb_depth4.Enabled = true;
                    tb_gap4.Enabled = true;
                    tb_stock4.Enabled = true;

                }
                else
                {
                    // Without a DIFFER record, the fields show the OUT or INT defaults and are
                    // disabled.
                    chk_is_differ.Checked = false;
                    args = new object[] {"MULLION", area_type, "WIDTH"};
                    double width = 0;
                    p.lobjGet(args, ref width);
                    tb_width4.setVal(width);

                    args = new object[] {"MULLION", area_type, "DEPTH"};
                    width = 0;
                    p.lobjGet(args, ref width);
                    tb_depth4.setVal(width);

                    args = new object[] {"MULLION", area_type, "GAP"};
                    width = 0;
                    p.lobjGet(args, ref width);
                    tb_gap4.setVal(width);

                    args = new object[] {"MULLION", area_type, "STOCK"};
                    width = 0;
                    p.lobjGet(args, ref width);
                    tb_stock4.setVal(width);

                    tb_width4.Enabled = false;
                    tb_depth4.Enabled = false;
                    tb_gap4.Enabled = false;
                    tb_stock4.Enabled = false;


                }

            }

            // In DIST and DLO, the free-area group containing the current key becomes the list of
            // areas to disable. If several groups contain it, the last one wins.
            int[] disableDist = new int[0];

            if (def_mode == "DIST" || def_mode == "DLO")
            {
                foreach (int[] item in listSorted)
                {
                    if (item.Length != 0 && Array.IndexOf(item , currentMullion) != -1)
                    {
                        disableDist = new int[item.Length];
                        item.CopyTo(disableDist, 0);
                    }

                }
            }

            // A single member gets its neighbour appended. For several members, the larger of the
            // last two plus one is appended: {2} becomes {2, 3}, and {2, 3, 4} becomes {2, 3, 4,
            // 5}.
            int maxDistArea = int.MaxValue;
            if (disableDist.Length == 1)
            {
                disableDist = CplArray.Append(disableDist, disableDist[0] + 1);
            }
            else if (disableDist.Length > 1)
            {
                for (int i = 0; i < disableDist.Length - 1; i++)
                {
                    if (disableDist[i].GetType() == typeof(int))
                    {
                        maxDistArea = Math.Max(disableDist[i], disableDist[i + 1]);
                    }
                }
                disableDist = CplArray.Append(disableDist, maxDistArea  + 1);
            }

            // Keys the preview highlights. In PROP: all keys when mullions are equal, 0 and
            // maxAxis for OUT type, otherwise all keys except 0 and maxAxis. In AXIS: the
            // selection. In DIST and DLO: each selected key and the next, so {2} gives {2, 3}.
            int[] distMullionToActive = new int[0];
            if (def_mode.Length != 0)
            {
                if (def_mode == "PROP")
                {
                    if (t_mullion_is_equal)
                    {
                        obj_defaults = new object[0];
                        if (areas != null)
                        {
                            areas.getKeyList(ref obj_defaults);


                            distMullionToActive = new int[obj_defaults.Length];
                            if (obj_defaults.Length != 0)
                            {
                                obj_defaults.CopyTo(distMullionToActive, 0);
                            }
                        }
                    }
                    else if(def_type == "OUT")
                    {
                        distMullionToActive = new [] {0, maxAxis};
                    }
                    else
                    {

                        obj_defaults = new object[0];
                        if (areas != null)
                        {
                            areas.getKeyList(ref obj_defaults);
                        }
        
                        obj_defaults = CplArray.Remove<object>(obj_defaults, maxAxis);
                        
                        // The 0 is boxed as object before the call, so the object overload of
                        // Remove is used on the boxed keys.
                        object o = new int();
                        o = 0;

                        object[] temp_list = new object[0];
                        temp_list = CplArray.Remove(obj_defaults, o);

                        if (temp_list.Length != 0)
                        {
                            distMullionToActive = new int[temp_list.Length];
                            temp_list.CopyTo(distMullionToActive, 0);
                        }
                    }
                }

                else if (def_mode == "AXIS")
                {
                    if (mullionActs.Length != 0)
                    {
                        distMullionToActive = new int[mullionActs.Length];
                        mullionActs.CopyTo(distMullionToActive, 0);
                    }


                }
                else
                {
                    distMullionToActive = new int[0];
                    foreach(int x in mullionActs)
                    {
                        distMullionToActive = QuavaNorSharp.Basics.CplArray.Append(distMullionToActive, new int[] {x , x  + 1});
                    }
                }
            }
            

            // Highlighted keys are removed from the disabled list. Group {2, 3, 4, 5} with active
            // {2, 3} leaves {4, 5} disabled.
            if (disableDist.Length != 0)
            {
                foreach (int i in distMullionToActive)
                {
                    disableDist = CplArray.Remove(disableDist , i);
                }
            }

            // All three lock lists are read whatever the mode, because the preview gets markers
            // for every lock kind once the mode is AXIS, DLO or DIST.
            Cpl_Net.Point3dArray axisArray = new Cpl_Net.Point3dArray();
            int[] listLockedAxis = new int[0];
            args = new object[] { "MULLION", "LOCK", "AXIS" };
            doubles = new double[0];
            if (p.lobjGet(args, ref doubles))
            {
                for (int i = 0; i < doubles.Length; i++)
                {
                    listLockedAxis = QuavaNorSharp.Basics.CplArray.Append(listLockedAxis, Convert.ToInt32(doubles[i]));
                };
            }

            int[] listLockedDLO = new int[0];
            args = new object[] { "MULLION", "LOCK", "DLO" };
            doubles = new double[0];
            if (p.lobjGet(args, ref doubles))
            {
                for (int i = 0; i < doubles.Length; i++)
                {
                    listLockedDLO = QuavaNorSharp.Basics.CplArray.Append(listLockedDLO, Convert.ToInt32(doubles[i]));
                };
            }

            int[] listLockedDIST = new int[0];
            args = new object[] { "MULLION", "LOCK", "DIST" };
            doubles = new double[0];
            if (p.lobjGet(args, ref doubles))
            {
                for (int i = 0; i < doubles.Length; i++)
                {
                    listLockedDIST = QuavaNorSharp.Basics.CplArray.Append(listLockedDIST, Convert.ToInt32(doubles[i]));
                };
            }

            Cpl_Net.VertexArray fieldArray = new Cpl_Net.VertexArray();
            double lockHeight = 0;

            // lockHeight scales every marker: the heights above the rough height and the tick
            // lengths.
            lockHeight = cpl_front_lock_size(p);

            
            if ((def_mode == "AXIS" || def_mode == "DLO" || def_mode == "DIST") && (listLockedAxis.Length != 0 || listLockedDLO.Length != 0 || listLockedDIST.Length != 0))
            {
                // Marker x positions come from axis distances for every lock kind, so all markers
                // share one scale.
                Cpl_Net.DataItem areasDist = cpl_front_dist_to_mode(p, "MULLION", "AXIS");
                args = new object[] { "ROUGH", "HEIGHT" };
                double rh = 0.0;
                p.lobjGet(args, ref rh);
                // Axis-lock markers sit 0.8 lock heights above the rough height. With rh 2000 and
                // lockHeight 50, that is y 2040.
                double lockYPoints = rh + (0.8 * lockHeight);
               

                foreach (var i in listLockedAxis)
                {
                    double rDist = 0;
                    areasDist.get(i, ref rDist);
                    // insertAt(0) puts each point at the front, so the points end up in reverse
                    // order of the lock list.
                    axisArray.insertAt(0, new Cpl_Net.Point3d(rDist, lockYPoints, 0));
                }

               
                args = new object[] { "ROUGH", "HEIGHT" };
                rh = 0.0;
                p.lobjGet(args, ref rh);
                // DIST and DLO markers share a line two lock heights above the rough height; with
                // rh 2000 and lockHeight 50 that is y 2100. lockYPoints keeps this value for the
                // DLO loop too.
                lockYPoints = rh + (2 * lockHeight);
                foreach (var i in listLockedDIST)
                {
                    double rDist = 0;
                    areasDist.get(i, ref rDist);
                    Cpl_Net.Point3d p1 = new Cpl_Net.Point3d(rDist, lockYPoints, 0);

                    rDist = 0;
                    areasDist.get(i + 1, ref rDist);
                    Cpl_Net.Point3d p2 = new Cpl_Net.Point3d(rDist, lockYPoints, 0);

                    // This vertex serves only to get the direction at each end from gVxWrad. The
                    // end ticks run from half a lock height on one side to 2.5 lock heights on the
                    // other, and the plain segment replaces it afterwards.
                    Cpl_Net.Vertex v1 = new Cpl_Net.Vertex(p1, p2 , 0);

                    Cpl_Net.Point3d vt1 = Cpl_Net.Main.polar(p1, Cpl_Net.Main.gVxWrad(v1, p1),  (0.5 * lockHeight) );
                   Cpl_Net.Point3d vt2 = Cpl_Net.Main.polar(p1, Cpl_Net.Main.gVxWrad(v1, p1), (-2.5 * lockHeight));

                    Cpl_Net.Point3d vt3 = Cpl_Net.Main.polar(p2, Cpl_Net.Main.gVxWrad(v1, p2), (0.5 * lockHeight));
                    Cpl_Net.Point3d vt4 = Cpl_Net.Main.polar(p2, Cpl_Net.Main.gVxWrad(v1, p2), (-2.5 * lockHeight));

                    v1 = new Cpl_Net.Vertex(p1, p2);
                    Cpl_Net.Vertex v2 = new Cpl_Net.Vertex(vt1, vt2);
                    Cpl_Net.Vertex v3 = new Cpl_Net.Vertex(vt3, vt4);
                    fieldArray.append(v1);
                    fieldArray.append(v2);
                    fieldArray.append(v3);

                   
                    rDist = 0;
                    areasDist.get(i, ref rDist);
                    double rDist2 = 0;
                    areasDist.get(i + 1, ref rDist2);
                    // The marker point sits midway between the two axes. With axes at 1000 and
                    // 1600, it lies at 1300.
                    double rDist3 = 0.5 * (rDist + rDist2);


                    axisArray.insertAt(0, new Cpl_Net.Point3d(rDist3, lockYPoints, 0));

                }

                // A DLO lock spans the clear opening between keys m and m + 1, so each end is
                // pulled inward by half of that mullion's width.
                foreach (var m in listLockedDLO)
                {
                    double defMaxMullionDist = 0;

                    Cpl_Net.DataKey key_curr_key = new Cpl_Net.DataKey();
                    key_curr_key.set(new object[] { "MULLION", "DIFFER", m });

                    object[] check_is_differ = Cpl_Net.Main.lobjDir(p, key_curr_key);
                    
                    // Each end's width comes from its own DIFFER record if one exists. Otherwise
                    // the OUT width is used for key 0 on the left or t_mullion_nbr on the right,
                    // and the INT width for any other key.
                    if (check_is_differ != null && check_is_differ.Length != 0)
                    {
                        args = new object[] { "MULLION", "DIFFER", m, "WIDTH" };
                        p.lobjGet(args, ref defMaxMullionDist);
                    }
                    else if (m == 0)
                    {
                        args = new object[] { "MULLION", "OUT", "WIDTH" };
                        p.lobjGet(args, ref defMaxMullionDist);
                    }
                    else
                    {
                        args = new object[] { "MULLION", "INT", "WIDTH" };
                        p.lobjGet(args, ref defMaxMullionDist);
                    }


                    double defMaxMullionDist2 = 0;


                    key_curr_key = new Cpl_Net.DataKey();
                    key_curr_key.set(new object[] { "MULLION", "DIFFER", m  + 1 });

                    check_is_differ = Cpl_Net.Main.lobjDir(p, key_curr_key);

                    if (check_is_differ != null && check_is_differ.Length != 0)
                    {
                        args = new object[] { "MULLION", "DIFFER", m + 1, "WIDTH" };
                        p.lobjGet(args, ref defMaxMullionDist2);
                    }
                    else if ((m + 1) == t_mullion_nbr)
                    {
                        args = new object[] { "MULLION", "OUT", "WIDTH" };
                        p.lobjGet(args, ref defMaxMullionDist2);
                    }
                    else
                    {
                        args = new object[] { "MULLION", "INT", "WIDTH" };
                        p.lobjGet(args, ref defMaxMullionDist2);
                    }

                    double rDist = 0;
                    areasDist.get(m, ref rDist);

                    Cpl_Net.Point3d p1 = new Cpl_Net.Point3d(rDist, lockYPoints, 0);
                    rDist = 0;
                    areasDist.get(m + 1, ref rDist);
                    Cpl_Net.Point3d p2 = new Cpl_Net.Point3d(rDist, lockYPoints, 0);

                    // Each end moves toward the other by half its width. Axes at 1000 and 1600
                    // with widths 50 and 60 give ends at 1025 and 1570, and the marker lands at
                    // 1297.5.
                    p1 = Cpl_Net.Main.polar(p1, Cpl_Net.Main.angle(p1, p2), 0.5 * defMaxMullionDist);
                    p2 = Cpl_Net.Main.polar(p2, Cpl_Net.Main.angle(p2, p1), 0.5 * defMaxMullionDist2);

                    Cpl_Net.Vertex v1 = new Cpl_Net.Vertex(p1, p2, 0);

                    // Here the ticks are symmetric, half a lock height each way, unlike the DIST
                    // ticks.
                    Cpl_Net.Point3d vt1 = Cpl_Net.Main.polar(p1, Cpl_Net.Main.gVxWrad(v1, p1), 0.5 * lockHeight);
                    Cpl_Net.Point3d vt2 = Cpl_Net.Main.polar(p1, Cpl_Net.Main.gVxWrad(v1, p1), -0.5 * lockHeight);

                    Cpl_Net.Point3d vt3 = Cpl_Net.Main.polar(p2, Cpl_Net.Main.gVxWrad(v1, p2), 0.5 * lockHeight);
                    Cpl_Net.Point3d vt4 = Cpl_Net.Main.polar(p2, Cpl_Net.Main.gVxWrad(v1, p2), -0.5 * lockHeight);

                    fieldArray.append(new Cpl_Net.Vertex(p1, p2));
                    fieldArray.append(new Cpl_Net.Vertex(vt1, vt2));
                    fieldArray.append(new Cpl_Net.Vertex(vt3, vt4));

                    double rDist3 = 0.5 * (p1.x + p2.x);
                    axisArray.insertAt(0, new Cpl_Net.Point3d(rDist3, lockYPoints, 0)); ;

                }
                
            }

            // The FRONT configuration item carries the results to the preview. Each entry is set
            // to its value, or to null when empty, so nothing from an earlier refresh stays
            // behind.
            Cpl_Net.DataItem readFrontDim = new Cpl_Net.DataItem();
            readFrontDim = Cpl_Net.Main.cfgGet("*FRONT*");

            args = new object[] {"MULLION", "ACT"};
            if (distMullionToActive.Length != 0)
            {
                readFrontDim.set(args, distMullionToActive);
            }
            else
            {
                readFrontDim.set(args, null);
            }

            args = new object[] {"MULLION", "AREA"};
            if (disableDist.Length != 0)
            {
                readFrontDim.set(args, disableDist);
            }
            else
            {
                readFrontDim.set(args, null);
            }

            args = new object[] { "LOCKED", "AXIS" };
            if (axisArray.len() > 0)
            {
                readFrontDim.set(args, axisArray) ;
            }
            else
            {
                readFrontDim.set(args, null);
            }

            args = new object[] { "LOCKED", "FIELD" };
            if (fieldArray.len() > 0)
            {
                readFrontDim.set(args, fieldArray);
            }
            else
            {
                readFrontDim.set(args, null);
            }

            // The preview is drawn while p is still open, so the close must come after it.
            cpl_dcl_image_front1(p, readFrontDim);

            Cpl_Net.DtaFilePointer.close(ref p);
            m_dist_defaults_is_running = false;
        }
    }
}
