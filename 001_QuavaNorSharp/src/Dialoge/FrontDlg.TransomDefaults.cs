/*
 * Fills the transom part of the front dialog with defaults taken from the front being edited and
 * from the configuration store. It opens the front data for read and write and reads several
 * things from it and from the configuration: the equal flag, the available transom types, the list
 * of active elements and the lock lists. It writes the resolved type and active list back to the
 * configuration. It then sets the SSG checkboxes, the equal checkbox, the type combo box and the
 * dimension fields, and runs the distance defaults before closing the front data.
 */
using Cpl_Net;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : QuavaNorSharp.Basics.CplForm
    {
        private void ath_front_transom_defaults()
        {
            // This flag stays true until the last line of the method, so an exception thrown in
            // between leaves it set.
            m_defaults_is_running = true;

            object[] key;

            var frontEtt = new Cpl_Net.Ename();
            var frontObj = new Cpl_Net.DtaFilePointer();
            // If editObj fails, frontObj stays the default-constructed pointer and every later
            // lookup runs against that unopened pointer.
            if (Cpl_Net.Main.editObj(ref frontEtt, "FRONT"))
                frontObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Front,
                Cpl_Net.DtaFilePointer.kReadWrite, frontEtt);
            string cons = "";
            frontObj.lobjGet("CONS", ref cons);

            key = new object[] { "TRANSOM", "EQUAL" };
            int side_int = 0;
            var mirrored = false;
            // Mirrored only when the lookup succeeds and the stored value is exactly 1; a missing
            // key or any other value leaves it false.
            if (frontObj.lobjGet(key, ref side_int) && side_int == 1)
            {
                mirrored = true;
            }

            Cpl_Net.DataItem types = null;
            types = cpl_front_transom_types(frontObj);

            key = new object[] { "*FRONT*", "TRANSOM", "TYPE" };
            string transomType = "";
            Cpl_Net.Main.cfgGet(key, ref transomType);

            object[] tlist = { };
            types?.getKeyList(ref tlist);
            // An unknown configured type falls back to the first type the front offers, so a
            // configured "X" against the list {"A","B"} becomes "A"; with an empty list the
            // configured value is kept.
            if (tlist.Length > 0 &&
                System.Array.IndexOf(tlist, transomType) == -1)
            {
                transomType = tlist[0].ToString();
            }

            /* Get Element Dists */
            var dist = new Cpl_Net.DataItem();
            Cpl_Net.DataKey dataKey = new Cpl_Net.DataKey();
            dataKey.set(new object[] { "TRANSOM", "INT", "DIST" });
            frontObj?.get(dataKey);

            /* Get Element Angles */
            dataKey = new Cpl_Net.DataKey();
            dataKey.set(new object[] { "TRANSOM", "INT", "ANGLE" });
            var angle = new Cpl_Net.DataItem();
            frontObj?.get(dataKey);


            /* Get Element Activesflag */
            int[] act = { };
            key = new object[] { "*FRONT*", "TRANSOM", "ACT" };
            double[] temp = { };
            // Convert.ToInt32 rounds halves to even, so configured values 2.5 and 3.5 become
            // elements 2 and 4.
            if (Cpl_Net.Main.cfgGet(key, ref temp))
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    act = QuavaNorSharp.Basics.CplArray.Append(act, System.Convert.ToInt32(temp[i]));
                }
            }
            // A missing or empty configuration list defaults to element 0, so act always holds at
            // least one entry from here on.
            if (act.Length == 0)
            {
                act = new int[] { 0 };
            }

            /* Get Edit Mode */
            var mode = "";
            key = new object[]
            {
           "*FRONT*", "TRANSOM", "MODE"
            };
            Cpl_Net.Main.cfgGet(key, ref mode);


            /* Get Element Locks */
            int[] lock_axis = { };
            lock_axis = cpl_front_axis_locked(frontObj, "TRANSOM");

            int[] lock_dist = { };
            lock_dist = cpl_front_dist_locked(frontObj, "TRANSOM");

            int[] lock_dlo = { };
            lock_dlo = cpl_front_dlo_locked(frontObj, "TRANSOM");

            // A non-empty list from any of the three lock queries marks the transom as locked.
            var locked = (lock_axis.Length > 0 || lock_dist.Length > 0 || lock_dlo.Length > 0) ? true : false;


            // Stores the resolved type and active list, so the configuration matches what the
            // dialog shows.
            key = new object[] { "*FRONT*", "TRANSOM", "TYPE" };
            Cpl_Net.Main.cfgSet(key, transomType);
            key = new object[] { "*FRONT*", "TRANSOM", "ACT" };
            Cpl_Net.Main.cfgSet(key, act);

            var glazingType = "";
            frontObj.lobjGet(new object[] { "GLAZING", "TYPE" }, ref glazingType);
            // COVER glazing disables and clears both SSG checkboxes.
            if (glazingType == "COVER")
            {
                chk_is_ssg2.Enabled = false;
                chk_is_ssg2.Checked = false;

                chk_is_ssg4.Enabled = false;
                chk_is_ssg4.Checked = false;
            }
            else
            {
                chk_is_ssg2.Enabled = true;
                // SSG2 is checked when the front holds no SSG item for the current transom type.
                chk_is_ssg2.Checked = frontObj.get(new Cpl_Net.DataKey(new object[] { "TRANSOM", transomType, "SSG" })) == null ? true : false;

                // Because act is never empty here, active is always act[0].
                var active = act.Length == 0 ? 0 : act[0];
                var transom_count = 0;
                frontObj.lobjGet(new object[]
                {
                    "TRANSOM", "INT", "NBR"
                }, ref transom_count);
                // The intermediate count plus one is the head position: with NBR 3, active 0 is
                // the sill, 1 to 3 are intermediates and 4 is the head.
                transom_count++;

                var chkFalse = false;
                var ssg4Default = true;
                // With equal transoms the head parameter is used whatever element is active.
                if (mirrored)
                {
                    //Get Spomp Parameter of the head of the elevation
                    ssg4Default = true;
                    key = new object[] { "TRANSOM", "HEAD", "SSG" };
                    if (!frontObj.lobjGet(key, ref ssg4Default))
                    {
                        chkFalse = true;
                    }
                }

                else
                {
                    if (active == 0)
                    {
                        //Get Spomp Parameter of the sill of the elevation
                        ssg4Default = true;
                        key = new object[] { "TRANSOM", "SILL", "SSG" };
                        if (!frontObj.lobjGet(key, ref ssg4Default))
                        {
                            chkFalse = true;
                        }
                    }
                    else if (active == transom_count)
                    {
                        //Get Spomp Parameter of the head of the elevation
                        ssg4Default = true;
                        key = new object[] { "TRANSOM", "HEAD", "SSG" };
                        if (!frontObj.lobjGet(key, ref ssg4Default))
                        {
                            chkFalse = true;
                        }
                    }
                    else
                    {
                        //Get Spomp Parameter of the intermediate transoms of the elevation
                        ssg4Default = true;
                        key = new object[] { "TRANSOM", "INT", "SSG" };
                        if (!frontObj.lobjGet(key, ref ssg4Default))
                        {
                            chkFalse = true;
                        }
                    }
                }

                // chkFalse means the SSG lookup for the selected position failed. SSG4 is then
                // enabled only when a DIFFER entry exists for the active element, and it is
                // checked when that entry has no SSG value.
                if (chkFalse)
                {
                    Cpl_Net.DataItem diffItem = null;
                    dataKey = new Cpl_Net.DataKey();
                    dataKey.set(new object[] { "TRANSOM", "DIFFER", active });
                    if (!(frontObj is null))
                        diffItem = frontObj.get(dataKey);
                    chk_is_ssg4.Enabled = (diffItem is null) ? false : true;
                    ssg4Default = true;
                    key = new object[] { "TRANSOM", "DIFFER", active, "SSG" };
                    chk_is_ssg4.Checked = (!frontObj.lobjGet(key, ref ssg4Default));
                }
                else
                {
                    // A successful position lookup leaves SSG4 disabled and unchecked.
                    chk_is_ssg4.Enabled = false;
                    chk_is_ssg4.Checked = false;
                }
            }

            chk_transom_equal.Checked = mirrored;
            // The checkbox stays editable when it is already on or when nothing is locked, so a
            // locked front can switch equal off but cannot switch it on.
            chk_transom_equal.Enabled = (mirrored) || (!locked);

            /* Initialize Type Options */
            var idx = -1;
            cb_transom_type.Items.Clear();
            tlist = new object[] { };
            types?.getKeyList(ref tlist);
            for (int i = 0; i < tlist.Length; i++)
            {
                // Only string keys get a combo entry. The displayed text is the type's stored
                // value, and the key is compared with transomType to find the selection.
                if (tlist[i].GetType() == typeof(string))
                {
                    string buf = "";
                    types.get(tlist[i], ref buf);
                    cb_transom_type.Items.Insert(i, buf);

                    if (transomType == tlist[i].ToString())
                    {
                        idx = i;
                    }
                }
            }
            // If the resolved type has no entry, the current selection is left as it is.
            if (idx != -1)
            {
                cb_transom_type.SelectedIndex = idx;
            }

            /* Get Attributes */
            var val = 0.0;
            // Each dimension field is set only when the front holds a value; otherwise it keeps
            // its previous content.
            key = new object[] { "TRANSOM", transomType, "WIDTH" };
            if (frontObj.lobjGet(key, ref val))
            {
                tb_transom_width.setVal(val);
            }
            // Width is the only dimension disabled by a lock; depth, gap and stock stay editable.
            tb_transom_width.Enabled = (!locked);

            val = 0.0;
            key = new object[] { "TRANSOM", transomType, "DEPTH" };
            if (frontObj.lobjGet(key, ref val))
            {
                tb_transom_depth.setVal(val);
            }

            val = 0.0;
            key = new object[] { "TRANSOM", transomType, "GAP" };
            if (frontObj.lobjGet(key, ref val))
            {
                tb_transom_gap.setVal(val);
            }

            val = 0.0;
            key = new object[] { "TRANSOM", transomType, "STOCK" };
            if (frontObj.lobjGet(key, ref val))
            {
                tb_transom_stock.setVal(val);
            }

            //Transom Location
            var isInterior = transomType == "INT" ? true : false;

            // Runs while the front data is still open and m_defaults_is_running is still true.
            ath_front_transom_dist_defaults();
            Cpl_Net.DtaFilePointer.close(ref frontObj);

            m_defaults_is_running = false;
        }

    }
}
