/*
 * Loads the mullion defaults of the front dialog from the "FRONT" data item and the configuration
 * store, and pushes them into the dialog's controls. It reads the equal-spacing flag, the
 * available profile types, the active axis and the lock state, then sets the SSG check boxes from
 * the glazing type and from whether the active axis is outer or interior. The resolved profile
 * type and axis are written back to the configuration before the type combo box is filled and the
 * distance fields are delegated to ath_front_mullion_dist_defaults. Profile sizes come last, then
 * the data item is closed. m_defaults_is_running is true for the whole run.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using QuavaNorSharp.Basics;

using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : CplForm 
    {
        //-------------------------------------------------------------
        private void ath_front_mullion_defaults() {
            m_defaults_is_running = true;

		    //--- Systemdefaults
		    Ename dlx_ename = new Ename();
            // If editObj fails, this unopened pointer is what all later reads and the final close
            // are called on.
            DtaFilePointer dlx_item = new DtaFilePointer();
            string str = "";
            object[] tag;
            if (Main.editObj(ref dlx_ename, "FRONT"))
                dlx_item = DtaFilePointer.open(DtaType.kDlx, DtaFilePointer.kReadWrite, dlx_ename, null);
            dlx_item.lobjGet("CONS", ref str);

		    //--- mullion defaults ---
            bool is_equal = false;
            tag = new object[] { "MULLION", "EQUAL" };
            int equal = 0;
            // Equal spacing needs a stored value of exactly 1; a missing key or any other number
            // leaves it false.
            if (dlx_item.lobjGet(tag, ref equal) && equal == 1)
                is_equal = true;

            DataItem profile_types = null;
            profile_types = cpl_front_mullion_types(dlx_item);
            tag = new object[] { "*FRONT*", "MULLION", "TYPE" };
            string profile_type = "";
            Main.cfgGet(tag, ref profile_type);
            object[] profiles = new object[] { };
            if (profile_types != null)
                profile_types.getKeyList(ref profiles);
            // A configured type not among the available keys falls back to the first key, e.g.
            // keys {"A","B"} with config "C" gives "A"; with no keys the configured value is kept
            // as is.
            if (profiles.Length > 0 && Array.IndexOf(profiles, profile_type) == -1)
                profile_type = profiles[0].ToString();

            //--- get axis distances/dlo distances ---
            DataItem outerIntDist = new DataItem();
            DataKey distKey = new DataKey();
            distKey.set(new object[] { "MULLION", "INT", "DIST" });
            if (dlx_item != null)
                dlx_item.get(distKey);

            int[] axis = new int[] { };
            tag = new object[] { "*FRONT*", "MULLION", "ACT" };
            double[] act = new double[] { };
            // Configured axes are stored as doubles and converted to ints, e.g. {2.0} becomes {2};
            // an absent or empty entry ends up as {0}.
            if (Main.cfgGet(tag, ref act))
                for (int i = 0; i < act.Length; ++i)
                    axis = CplArray.Append(axis, Convert.ToInt32(act[i]));
            if (axis.Length == 0)
                axis = new int[] { 0 };

            string dim_rel = "";
            tag = new object[] { "*FRONT*", "MULLION", "REL" };
            Main.cfgGet(tag, ref dim_rel);
            int[] axis_locked = new int[] { };
            axis_locked = cpl_front_axis_locked(dlx_item, "MULLION");
            int[] dist_locked = new int[] { };
            dist_locked = cpl_front_dist_locked(dlx_item, "MULLION");
            int[] dlo_locked = new int[] { };
            dlo_locked = cpl_front_dlo_locked(dlx_item, "MULLION");
            // Any single lock, whether on axis, distance or DLO, counts as a locked mullion
            // layout.
            bool is_locked = (axis_locked.Length != 0 || dist_locked.Length != 0 || dlo_locked.Length != 0) ? true : false;

            //--- get glazing system type ---
            string glz_type = "";
            dlx_item.lobjGet(new object[] { "GLAZING", "TYPE" }, ref glz_type);
            // Cover glazing disables and clears both SSG options.
            if (glz_type == "COVER") {
                chk_is_ssg1.Enabled = false;
                chk_is_ssg1.Checked = false;
                chk_is_ssg3.Enabled = false;
                chk_is_ssg3.Checked = false;
            }
            else {
                chk_is_ssg1.Enabled = true;
                // SSG1 is checked when the current profile type has no "SSG" entry.
                chk_is_ssg1.Checked = (dlx_item.get(new DataKey(new object[] { "MULLION", profile_type, "SSG" })) == null);

                if (axis.Length == 0)
                    axis = new int[] { 0 };
                int test_axis = axis[0];
                int intMullionCnt = 0;
                dlx_item.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref intMullionCnt);
                // Adding one makes intMullionCnt the index of the last outer axis, e.g. with NBR
                // 3, axes 0 and 4 are outer and 1 to 3 are interior.
                intMullionCnt += 1;

                bool hasParam = false;
                bool param = true;
                // hasParam becomes true only when the looked-up SSG entry is not found; with equal
                // spacing every axis uses the outer entry.
                if (is_equal) {
                    param = true;
                    if (!dlx_item.lobjGet(new object[] { "MULLION", "OUT", "SSG" }, ref param))
                        hasParam = true;
                }
                else if (test_axis == 0 || test_axis == intMullionCnt) {
                    param = true;
                    if (!dlx_item.lobjGet(new object[] { "MULLION", "OUT", "SSG" }, ref param))
                        hasParam = true;
                }
                else {
                    param = true;
                    if (!dlx_item.lobjGet(new object[] { "MULLION", "INT", "SSG" }, ref param))
                        hasParam = true;
                }

                if (hasParam) {
                    DataItem axisDistance = null;
                    distKey = new DataKey();
                    distKey.set(new object[] { "MULLION", "DIFFER", test_axis });
                    if (dlx_item != null)
                        axisDistance = dlx_item.get(distKey);
                    // SSG3 can only be edited when a DIFFER entry exists for the tested axis, and
                    // it is checked when that axis has no SSG value.
                    chk_is_ssg3.Enabled = (axisDistance != null);

                    param = true;
                    tag = new object[] { "MULLION", "DIFFER", test_axis, "SSG" };
                    chk_is_ssg3.Checked = !dlx_item.lobjGet(tag, ref param);
                }
                else {
                    chk_is_ssg3.Enabled = false;
                    chk_is_ssg3.Checked = false;
                }
            }

            //--- store mullion data ---
            tag = new object[] { "*FRONT*", "MULLION", "TYPE" };
            // Writing back keeps the fallback type and the default axis {0} in the configuration.
            Main.cfgSet(tag, profile_type);
            tag = new object[] { "*FRONT*", "MULLION", "ACT" };
            Main.cfgSet(tag, axis);

            chk_mullion_equal.Checked = is_equal;
            // The equal-spacing box stays editable when it is already set or when nothing is
            // locked.
            chk_mullion_equal.Enabled = (is_equal || !is_locked);

            //--- set check box list for mullion types ---
            int act_type = -1;
            cb_mullion_type.Items.Clear();
            profiles = new object[] { };
            if (profile_types != null)
                profile_types.getKeyList(ref profiles);
            // Only string keys are listed, and act_type records the index of the key matching the
            // resolved profile type.
            for (int i = 0; i < profiles.Length; ++i) {
                if (profiles[i].GetType() == typeof(string)) {
                    string mullion = "";
                    profile_types.get(profiles[i], ref mullion);
                    cb_mullion_type.Items.Insert(i, mullion);
                    if (profile_type == profiles[i].ToString())
                        act_type = i;
                }
            }
            if (act_type != -1)
                cb_mullion_type.SelectedIndex = act_type;

		    //--- set distances ---
            ath_front_mullion_dist_defaults();

            double double_value = 0.0;
            tag = new object[] { "MULLION", profile_type, "WIDTH" };
            // Each size field is set only when a value is stored for the profile type; otherwise
            // it keeps its current content.
            if (dlx_item.lobjGet(tag, ref double_value))
                tb_mullion_width.setVal(double_value);
            // Width is read-only whenever any lock is present.
            tb_mullion_width.Enabled = (is_locked) ? false : true;

            double_value = 0.0;
            tag = new object[] { "MULLION", profile_type, "DEPTH" };
            if (dlx_item.lobjGet(tag, ref double_value))
                tb_mullion_depth.setVal(double_value);

            double_value = 0.0;
            tag = new object[] { "MULLION", profile_type, "GAP" };
            if (dlx_item.lobjGet(tag, ref double_value))
                tb_mullion_gap.setVal(double_value);

            double_value = 0.0;
            tag = new object[] { "MULLION", profile_type, "STOCK" };
            if (dlx_item.lobjGet(tag, ref double_value))
                tb_mullion_stock.setVal(double_value);        

            // The data item is closed before the running flag is cleared.
            DtaFilePointer.close(ref dlx_item);
            m_defaults_is_running = false;
        }
    }
}
