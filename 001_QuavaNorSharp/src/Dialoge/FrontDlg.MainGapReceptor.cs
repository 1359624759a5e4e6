/*
 * Handles the gap and receptor controls of the front dialog. Each action method looks up the FRONT
 * object and opens its data read-write through a DtaFilePointer. It reads the current values,
 * checks a requested change with cpl_front_chk_input and related checks, writes accepted values
 * back, and then calls a defaults method to reload the controls from the stored data.
 * ath_front_main_gap_defaults sets m_defaults_is_running while it refreshes controls, and both
 * action methods return at once while that flag is set. Gap edits trigger transom and mullion
 * recalculation. Receptor edits call cpl_front_chk_receptor once as a gate and once more to apply
 * adjusted per-side values. Pick keys store a code in m_ret and close the dialog without editing
 * data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;

using Ath_Net;

using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        #region Global Functions

        /// <summary>
        /// Action of Dialog Front Gap Items.
        /// </summary>
        /// <param name="key">Action Key.</param>
        private void ath_front_main_gap_action(string key)
        {
            // If this method is invoked while ath_front_main_gap_defaults is refreshing the
            // controls, it does nothing, so control values set during a refresh are not treated as
            // new input.
            if (m_defaults_is_running)
                return;

            object[] tmpObjs;
            // The data pointer is opened only when editObj finds a FRONT object. Otherwise every
            // later get and set goes to the default-constructed pointer.
            Cpl_Net.Ename ent = new Ename();
            DtaFilePointer dfp = new DtaFilePointer();

            if (Cpl_Net.Main.editObj(ref ent, "FRONT"))
                dfp = DtaFilePointer.open(DtaType.tIdx, DtaFilePointer.kReadWrite, ent, null);

            // Equal mode is read once, before any branch writes, so flgEqual reflects the state
            // before this action.
            bool flgEqual = false;
            int nVal = 0;
            tmpObjs = new Object[] { "GAP", "EQUAL" };
            if (dfp.lobjGet(tmpObjs, ref nVal) && nVal == 1)
                flgEqual = true;

            // Toggling equal mode on copies the head gap to the other three sides. Toggling it off
            // only unlocks their fields.
            if (key == "gap_equal")
            {
                if (chk_gap_equal.Checked)
                {
                    // Defaults to 0.0 when no head gap is stored, so sill, left and right would
                    // all be set to 0.
                    double headVal = 0.0;

                    tmpObjs = new Object[] { "GAP", "HEAD" };
                    dfp.lobjGet(tmpObjs, ref headVal);

                    // EQUAL is written before validation, so cpl_front_chk_input checks the data
                    // as it would be with equal mode on. The else branch below undoes the write if
                    // the check fails.
                    tmpObjs = new Object[] { "GAP", "EQUAL" };
                    dfp.lobjSet(tmpObjs, 1);
                    if (cpl_front_chk_input(dfp, tmpObjs, 1))
                    {
                        // Example: with a head gap of 12, sill, left and right each become 12.
                        tmpObjs = new Object[] { "GAP", "SILL" };
                        dfp.lobjSet(tmpObjs, headVal);
                        tmpObjs = new Object[] { "GAP", "LEFT" };
                        dfp.lobjSet(tmpObjs, headVal);
                        tmpObjs = new Object[] { "GAP", "RIGHT" };
                        dfp.lobjSet(tmpObjs, headVal);

                        // Recalculates with the new gaps in place, then the refresh disables the
                        // three follower fields because EQUAL is now 1.
                        cpl_front_recalc(dfp);

                        ath_front_main_gap_defaults();
                    }
                    else
                    {
                        // Rejected: EQUAL is restored to 0 and the checkbox is cleared so the
                        // control matches the data.
                        tmpObjs = new Object[] { "GAP", "EQUAL" };
                        dfp.lobjSet(tmpObjs, 0);
                        chk_gap_equal.Checked = false;
                    }
                }
                else
                {
                    // No refresh is called on this path, so the controls are re-enabled directly
                    // here. The head field is not touched because it stays editable in both modes.
                    tmpObjs = new Object[] { "GAP", "EQUAL" };
                    dfp.lobjSet(tmpObjs, 0);

                    tb_gap_sill.Enabled = true;
                    btn_sill_pick.Enabled = true;

                    tb_gap_left.Enabled = true;
                    btn_left_pick2.Enabled = true;

                    tb_gap_right.Enabled = true;
                    btn_right_pick2.Enabled = true;
                }
            }
            else if (key == "head_pick")
            {
                // m_ret records which pick was requested (103 head, 104 sill, 105 left, 106
                // right). Execution continues after Close() to the DtaFilePointer.close at the
                // end.
                m_ret = 103;
                Close();
            }
            else if (key == "gap_head")
            {
                // double.MaxValue stands in for a missing stored value. If no head gap is stored,
                // any value read from the text box counts as a change.
                double oldVal = double.MaxValue;
                tmpObjs = new Object[] { "GAP", "HEAD" };
                dfp.lobjGet(tmpObjs, ref oldVal);

                double newVal = oldVal;
                // newVal keeps oldVal when the text box yields no value, so an empty entry leads
                // to no write.
                tb_gap_head.getVal(ref newVal);

                bool isSet_locked = false;
                bool isMullion_locked = false;
                // The four-argument form also reports two lock flags. The fourth one, named
                // isMullion_locked here, decides below whether mullions are recalculated.
                if (!cpl_front_chk_input(dfp, tmpObjs, newVal, ref isSet_locked, ref isMullion_locked))
                    newVal = oldVal;

                // Writes the final value back in every case, so a rejected entry is replaced in
                // the box by the stored value.
                tb_gap_head.setVal(newVal);

                // Exact double comparison: data is written and recalculation runs only when the
                // accepted value differs from the stored one.
                if (newVal != oldVal)
                {
                    // In equal mode the head value drives all four sides. Example: head 10 changed
                    // to 12 sets head, sill, left and right to 12.
                    if (flgEqual)
                    {
                        tmpObjs = new Object[] { "GAP", "HEAD" };
                        dfp.lobjSet(tmpObjs, newVal);
                        tmpObjs = new Object[] { "GAP", "SILL" };
                        dfp.lobjSet(tmpObjs, newVal);
                        tmpObjs = new Object[] { "GAP", "LEFT" };
                        dfp.lobjSet(tmpObjs, newVal);
                        tmpObjs = new Object[] { "GAP", "RIGHT" };
                        dfp.lobjSet(tmpObjs, newVal);
                    }
                    else
                    {
                        tmpObjs = new Object[] { "GAP", "HEAD" };
                        dfp.lobjSet(tmpObjs, newVal);
                    }

                    // Transoms are recalculated after every head change. Mullions are recalculated
                    // only when the left and right gaps changed too (equal mode) or when the check
                    // reported the fourth flag.
                    cpl_front_recalc_transom(dfp);

                    if (flgEqual || isMullion_locked)
                        cpl_front_recalc_mullion(dfp);

                    // Reloads all gap controls from the data just written.
                    ath_front_main_gap_defaults();
                }
            }
            else if (key == "sill_pick")
            {
                m_ret = 104;
                Close();
            }
            else if (key == "gap_sill")
            {
                // Same flow as the head gap, but the three-argument check returns no lock flags,
                // and only the sill value is written even in equal mode.
                double oldVal = double.MaxValue;
                tmpObjs = new Object[] { "GAP", "SILL" };
                dfp.lobjGet(tmpObjs, ref oldVal);

                double newVal = oldVal;
                tb_gap_sill.getVal(ref newVal);
                if (!cpl_front_chk_input(dfp, tmpObjs, newVal))
                    newVal = oldVal;

                tb_gap_sill.setVal(newVal);

                if (newVal != oldVal)
                {
                    tmpObjs = new Object[] { "GAP", "SILL" };
                    dfp.lobjSet(tmpObjs, newVal);

                    // A sill change affects transoms only, so mullions are not recalculated here.
                    cpl_front_recalc_transom(dfp);

                    ath_front_main_gap_defaults();
                }
            }
            else if (key == "left_pick")
            {
                m_ret = 105;
                Close();
            }
            else if (key == "gap_left")
            {
                // Left gap edit. The fourth flag is named isTransom_locked here but is not used
                // afterwards; only isSet_locked is read below.
                double oldVal = double.MaxValue;
                tmpObjs = new Object[] { "GAP", "LEFT" };
                dfp.lobjGet(tmpObjs, ref oldVal);

                double newVal = oldVal;
                tb_gap_left.getVal(ref newVal);

                bool isSet_locked = false;
                bool isTransom_locked = false;
                if (!cpl_front_chk_input(dfp, tmpObjs, newVal, ref isSet_locked, ref isTransom_locked))
                    newVal = oldVal;

                tb_gap_left.setVal(newVal);

                if (newVal != oldVal)
                {
                    tmpObjs = new Object[] { "GAP", "LEFT" };
                    dfp.lobjSet(tmpObjs, newVal);

                    // A side gap always needs the mullion recalculation. The transom one follows
                    // only when the check reported isSet_locked.
                    cpl_front_recalc_mullion(dfp);

                    if (isSet_locked)
                        cpl_front_recalc_transom(dfp);

                    ath_front_main_gap_defaults();
                }
            }
            else if (key == "right_pick")
            {
                m_ret = 106;
                Close();
            }
            else if (key == "gap_right")
            {
                // Mirror of the left gap branch for the right side, with the same recalculation
                // order.
                double oldVal = double.MaxValue;
                tmpObjs = new Object[] { "GAP", "RIGHT" };
                dfp.lobjGet(tmpObjs, ref oldVal);

                double newVal = oldVal;
                tb_gap_right.getVal(ref newVal);

                bool isSet_locked = false;
                bool isTransom_locked = false;
                if (!cpl_front_chk_input(dfp, tmpObjs, newVal, ref isSet_locked, ref isTransom_locked))
                    newVal = oldVal;

                tb_gap_right.setVal(newVal);

                if (newVal != oldVal)
                {
                    tmpObjs = new Object[] { "GAP", "RIGHT" };
                    dfp.lobjSet(tmpObjs, newVal);

                    cpl_front_recalc_mullion(dfp);

                    if (isSet_locked)
                        cpl_front_recalc_transom(dfp);

                    ath_front_main_gap_defaults();
                }
            }

            // Reached by every key, including the pick keys after Close(), so the pointer is
            // closed on every path that gets this far.
            DtaFilePointer.close(ref dfp);
        }

        /// <summary>
        /// Defaults of Front Gap Diaog Items.
        /// </summary>
        private void ath_front_main_gap_defaults()
        {
            // Set for the whole refresh. Both action methods return at once while it is true, so
            // setting checkbox and text box values below is ignored by them.
            m_defaults_is_running = true;

            object[] tmpObjs;
            Cpl_Net.Ename ent = new Ename();
            DtaFilePointer dfp = new DtaFilePointer();

            // Opens the same FRONT data read-write, because the locked path below may write EQUAL.
            if (Cpl_Net.Main.editObj(ref ent, "FRONT"))
                dfp = DtaFilePointer.open(DtaType.tIdx, DtaFilePointer.kReadWrite, ent, null);

            bool flgEqual = false;
            int nVal = 0;
            tmpObjs = new Object[] { "GAP", "EQUAL" };
            if (dfp.lobjGet(tmpObjs, ref nVal) && nVal == 1)
                flgEqual = true;

            // Gaps default to 0.00 when missing, and the text boxes then show zero.
            double headVal = 0.00;
            tmpObjs = new Object[] { "GAP", "HEAD" };
            dfp.lobjGet(tmpObjs, ref headVal);

            double sillVal = 0.00;
            tmpObjs = new Object[] { "GAP", "SILL" };
            dfp.lobjGet(tmpObjs, ref sillVal);

            double leftVal = 0.00;
            tmpObjs = new Object[] { "GAP", "LEFT" };
            dfp.lobjGet(tmpObjs, ref leftVal);

            double rightVal = 0.00;
            tmpObjs = new Object[] { "GAP", "RIGHT" };
            dfp.lobjGet(tmpObjs, ref rightVal);

            // True when at least one of the four stored gaps is nonzero. Example: head 0, sill 0,
            // left 5, right 0 gives true.
            bool hasEquelGap = false;

            if (headVal != 0.00 ||
                sillVal != 0.00 ||
                leftVal != 0.00 ||
                rightVal != 0.00)
                hasEquelGap = true;

            // Transoms count as locked when any of the axis, distance or DLO lock queries returns
            // a non-empty array.
            int[] axisLockeds = new int[0];
            axisLockeds = cpl_front_axis_locked(dfp, "TRANSOM");

            int[] distLockeds = new int[0];
            distLockeds = cpl_front_dist_locked(dfp, "TRANSOM");

            int[] dloLockeds = new int[0];
            dloLockeds = cpl_front_dlo_locked(dfp, "TRANSOM");

            bool hasTransomLocked =
                (axisLockeds.Length == 0 &&
                distLockeds.Length == 0 &&
                dloLockeds.Length == 0) ? false : true;

            // The same three queries for mullions.
            int[] axisLockeds2 = new int[0];
            axisLockeds2 = cpl_front_axis_locked(dfp, "MULLION");

            int[] distLockeds2 = new int[0];
            distLockeds2 = cpl_front_dist_locked(dfp, "MULLION");

            int[] dloLockeds2 = new int[0];
            dloLockeds2 = cpl_front_dlo_locked(dfp, "MULLION");

            bool hasMullionLocked =
                (axisLockeds2.Length == 0 &&
                distLockeds2.Length == 0 &&
                dloLockeds2.Length == 0) ? false : true;

            // The text boxes always get the stored values, whether or not their fields end up
            // enabled.
            tb_gap_head.setVal(headVal);
            tb_gap_sill.setVal(sillVal);
            tb_gap_left.setVal(leftVal);
            tb_gap_right.setVal(rightVal);

            // Overwritten with false on the locked path below.
            athModalPopup_Check1.InternalCheckBox.Checked = hasEquelGap;
            
            // Any lock disables equal mode entirely. Transom locks freeze head and sill, and
            // mullion locks freeze left and right. Example: transom locked, mullion free leaves
            // only left and right editable.
            if (hasTransomLocked || hasMullionLocked)
            {
                athModalPopup_Check1.InternalCheckBox.Checked = false;
                // The refresh itself writes EQUAL = 0 to the data, so opening the defaults with a
                // lock present turns equal mode off in the stored data.
                tmpObjs = new Object[] { "GAP", "EQUAL" };
                dfp.lobjSet(tmpObjs, 0);

                chk_gap_equal.Checked = false;
                chk_gap_equal.Enabled = false;

                tb_gap_sill.Enabled = (hasTransomLocked ? false : true);
                // Each pick button follows its text box's enabled state.
                btn_sill_pick.Enabled = tb_gap_sill.Enabled;

                tb_gap_head.Enabled = (hasTransomLocked ? false : true);
                btn_head_pick.Enabled = tb_gap_head.Enabled;


                tb_gap_left.Enabled = (hasMullionLocked ? false : true);
                btn_left_pick2.Enabled = tb_gap_left.Enabled;

                tb_gap_right.Enabled = (hasMullionLocked ? false : true);
                btn_right_pick2.Enabled = tb_gap_right.Enabled;
            }
            else
            {
                //CheckBox
                athModalPopup_Check1.InternalCheckBox.Enabled = true;
                // Without locks the equal checkbox and the head field are always editable, because
                // head is the driving value in equal mode.
                chk_gap_equal.Enabled = true;

                tb_gap_head.Enabled = true;
                btn_head_pick.Enabled = true;

                // In equal mode sill, left and right follow head, so their fields and pick buttons
                // are disabled.
                if (flgEqual)
                {
                    chk_gap_equal.Checked = true;
                    tb_gap_sill.Enabled = false;
                    btn_sill_pick.Enabled = false;
                    tb_gap_left.Enabled = false;
                    btn_left_pick2.Enabled = false;
                    tb_gap_right.Enabled = false;
                    btn_right_pick2.Enabled = false;
                }
                else
                {
                    // The checkbox is set from the stored flag so the control matches the data.
                    chk_gap_equal.Checked = false;
                    tb_gap_sill.Enabled = true;
                    btn_sill_pick.Enabled = true;
                    tb_gap_left.Enabled = true;
                    btn_left_pick2.Enabled = true;
                    tb_gap_right.Enabled = true;
                    btn_right_pick2.Enabled = true;
                }
            }
            
            // draw dialog image
            cpl_dcl_image_front1(dfp, Cpl_Net.Main.cfgGet("*FRONT*"));

            // Closed before the flag is cleared. The dialog image above is drawn while the pointer
            // is still open.
            DtaFilePointer.close(ref dfp);

            // From here on, action calls are processed again.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Action of Dialog Front Receptor Items.
        /// </summary>
        /// <param name="key">Action Key.</param>
        private void ath_front_main_receptor_action(string key)
        {
            // Same guard as the gap action, tied to the shared m_defaults_is_running flag.
            if (m_defaults_is_running)
                return;

            object[] tmpObjs;
            Cpl_Net.Ename ent = new Ename();
            DtaFilePointer dfp = new DtaFilePointer();

            if (Cpl_Net.Main.editObj(ref ent, "FRONT"))
                dfp = DtaFilePointer.open(DtaType.tIdx, DtaFilePointer.kReadWrite, ent, null);

            // Receptor type keys; their order is the row order that m_curRow indexes into below.
            DataItem typeItems = new DataItem();
            typeItems = cpl_front_receptor_types();

            Object[] keys = new Object[0];
            String curType = "";

            // The current type comes from configuration "*FRONT*"/"RECEPTOR". If that lookup
            // fails, the first type key is used, and curType stays "" when there are no keys.
            tmpObjs = new Object[] { "*FRONT*", "RECEPTOR" };
            if (!Cpl_Net.Main.cfgGet(tmpObjs, ref curType))
            {
                if (typeItems != null)
                    typeItems.getKeyList(ref keys);

                if (keys.Length > 0)
                    curType = (String)keys[0];
            }

            // Each side counts as carrying a receptor only when its NBR is exactly 1. A missing
            // entry or any other value reads as false.
            tmpObjs = new Object[] { "RECEPTOR", "HEAD", "NBR" };
            int nbr = 0;
            bool isHead = false;
            if (dfp.lobjGet(tmpObjs, ref nbr) && nbr == 1)
                isHead = true;

            tmpObjs = new Object[] { "RECEPTOR", "SILL", "NBR" };
            nbr = 0;
            bool isSill = false;
            if (dfp.lobjGet(tmpObjs, ref nbr) && nbr == 1)
                isSill = true;

            tmpObjs = new Object[] { "RECEPTOR", "LEFT", "NBR" };
            nbr = 0;
            bool isLeft = false;
            if (dfp.lobjGet(tmpObjs, ref nbr) && nbr == 1)
                isLeft = true;

            tmpObjs = new Object[] { "RECEPTOR", "RIGHT", "NBR" };
            nbr = 0;
            bool isRight = false;
            if (dfp.lobjGet(tmpObjs, ref nbr) && nbr == 1)
                isRight = true;

            // The four dimensions of the current type are read before dispatch. double.MaxValue
            // marks a missing value, so a missing value never compares equal to a typed one.
            double widthVal = double.MaxValue;
            tmpObjs = new Object[] { "RECEPTOR", curType, "WIDTH" };
            dfp.lobjGet(tmpObjs, ref widthVal);

            double deductionVal = double.MaxValue;
            tmpObjs = new Object[] { "RECEPTOR", curType, "DEDUCTION" };
            dfp.lobjGet(tmpObjs, ref deductionVal);

            double depthVal = double.MaxValue;
            tmpObjs = new Object[] { "RECEPTOR", curType, "DEPTH" };
            dfp.lobjGet(tmpObjs, ref depthVal);

            double overVal = double.MaxValue;
            tmpObjs = new Object[] { "RECEPTOR", curType, "OVER" };
            dfp.lobjGet(tmpObjs, ref overVal);

            // Head receptor toggle, with m_chkState as the requested state.
            if (key == "is_head")
            {
                // The row's type is saved to configuration straight away. curType still holds the
                // type read above, and the deduction values below belong to it.
                int row = m_curRow;

                keys = new Object[0];
                typeItems.getKeyList(ref keys);
                // Example: with type keys in row order HEAD, SILL, LEFT, RIGHT and m_curRow 2, the
                // configured type becomes the third key.
                String tmp_cur_rec_type = (String)keys[row];

                tmpObjs = new Object[] { "*FRONT*", "RECEPTOR" };
                Cpl_Net.Main.cfgSet(tmpObjs, tmp_cur_rec_type);

                // Acts only when the requested state differs from the stored NBR, so repeating the
                // same state does nothing but the configuration update.
                if (isHead != m_chkState)
                {
                    CplMap<String, double> recs = new CplMap<string, double>();
                    // recs maps a key to a deduction. Turning on uses the type's deduction, and
                    // turning off uses 0.00.
                    recs[curType] = m_chkState ? deductionVal : 0.00;

                    // hasLeft and hasRight come from tangency tests on outline vertices 2 to 3 and
                    // 1 to 2. An empty outline gives false for both.
                    VertexArray outls = cpl_front_calc_outl(dfp, false);

                    bool hasLeft =
                        (outls.len() > 0 &&
                        Cpl_Net.Main.gVxIsTang(outls.getVertex(2), outls.getVertex(3), outls.getVertex(2).p2)) ? true : false;

                    bool hasRight =
                        (outls.len() > 0 &&
                        Cpl_Net.Main.gVxIsTang(outls.getVertex(1), outls.getVertex(2), outls.getVertex(1).p2)) ? true : false;

                    // Adjacent sides found by the outline test get the same value as the current
                    // type for the gate check.
                    if (hasLeft)
                        recs["LEFT"] = recs[curType];

                    if (hasRight)
                        recs["RIGHT"] = recs[curType];

                    // The call with true is the gate: only if it passes is the NBR change
                    // validated and applied.
                    if (cpl_front_chk_receptor(dfp, recs, true))
                    {
                        tmpObjs = new Object[] { "RECEPTOR", "HEAD", "NBR" };

                        if (cpl_front_chk_input(dfp, tmpObjs, (m_chkState ? 1 : 0)))
                        {
                            // After validation the adjacent entries are shifted by plus or minus
                            // the deduction. Example: deduction 5, turning on: LEFT goes 5 to 10.
                            // Turning off: LEFT goes 0 to -5.
                            if (hasLeft)
                                recs["LEFT"] += (m_chkState ? deductionVal : -deductionVal);

                            if (hasRight)
                                recs["RIGHT"] += (m_chkState ? deductionVal : -deductionVal);

                            // The second call, with false, is made only after both checks pass,
                            // and its result is ignored.
                            cpl_front_chk_receptor(dfp, recs, false);

                            // NBR is stored last, after the receptor adjustment.
                            dfp.lobjSet(tmpObjs, m_chkState ? 1 : 0);
                        }
                    }

                    // Refreshes the receptor controls even when a check failed, so the checkbox
                    // shows the stored state again.
                    ath_front_main_receptor_defaults();
                }
            }
            else if (key == "is_sill")
            {
                // Sill toggle: no outline test, so only the current type's entry is checked and
                // applied.
                int row = m_curRow;

                keys = new Object[0];
                typeItems.getKeyList(ref keys);
                String tmp_cur_rec_type = (String)keys[row];

                tmpObjs = new Object[] { "*FRONT*", "RECEPTOR" };
                Cpl_Net.Main.cfgSet(tmpObjs, tmp_cur_rec_type);

                if (isSill != m_chkState)
                {
                    CplMap<String, double> recs = new CplMap<string, double>();
                    recs[curType] = m_chkState ? deductionVal : 0.00;

                    if (cpl_front_chk_receptor(dfp, recs, true))
                    {
                        tmpObjs = new Object[] { "RECEPTOR", "SILL", "NBR" };

                        if (cpl_front_chk_input(dfp, tmpObjs, (m_chkState ? 1 : 0)))
                        {
                            cpl_front_chk_receptor(dfp, recs, false);

                            dfp.lobjSet(tmpObjs, m_chkState ? 1 : 0);

                            // When the sill transom has style "STORE", its INSET entry is set to
                            // null after the sill receptor changes.
                            String attrobj_style = "";
                            tmpObjs = new Object[] { "TRANSOM", "SILL", "STYLE" };
                            dfp.lobjGet(tmpObjs, ref attrobj_style);

                            if (attrobj_style == "STORE")
                            {
                                tmpObjs = new Object[] { "TRANSOM", "SILL", "INSET" };
                                dfp.lobjSet(tmpObjs, null);
                            }
                        }
                    }

                    ath_front_main_receptor_defaults();
                }
            }
            else if (key == "is_left")
            {
                // Left toggle: same flow as the head toggle, with the adjacent sides chosen
                // differently.
                int row = m_curRow;

                keys = new Object[0];
                typeItems.getKeyList(ref keys);
                String tmp_cur_rec_type = (String)keys[row];

                tmpObjs = new Object[] { "*FRONT*", "RECEPTOR" };
                Cpl_Net.Main.cfgSet(tmpObjs, tmp_cur_rec_type);

                if (isLeft != m_chkState)
                {
                    CplMap<String, double> recs = new CplMap<string, double>();
                    recs[curType] = m_chkState ? deductionVal : 0.00;

                    VertexArray outls = cpl_front_calc_outl(dfp, false);

                    bool hasLeft =
                        (outls.len() > 0 &&
                        Cpl_Net.Main.gVxIsTang(outls.getVertex(2), outls.getVertex(3), outls.getVertex(2).p2)) ? true : false;

                    bool hasRight =
                        (outls.len() > 0 &&
                        Cpl_Net.Main.gVxIsTang(outls.getVertex(1), outls.getVertex(2), outls.getVertex(1).p2)) ? true : false;

                    // Neighbours are added only when the left outline test holds. RIGHT is added
                    // only when both tests hold, so a right-only outline changes just the current
                    // type.
                    if (hasLeft)
                    {
                        recs["HEAD"] = recs[curType];

                        if (hasRight)
                            recs["RIGHT"] = recs[curType];
                    }

                    if (cpl_front_chk_receptor(dfp, recs, true))
                    {
                        tmpObjs = new Object[] { "RECEPTOR", "LEFT", "NBR" };

                        if (cpl_front_chk_input(dfp, tmpObjs, (m_chkState ? 1 : 0)))
                        {
                            if (hasLeft)
                            {
                                recs["HEAD"] += m_chkState ? deductionVal : -deductionVal;

                                if (hasRight)
                                    recs["RIGHT"] += m_chkState ? deductionVal : -deductionVal;
                            }

                            cpl_front_chk_receptor(dfp, recs, false);

                            dfp.lobjSet(tmpObjs, m_chkState ? 1 : 0);
                        }
                    }

                    ath_front_main_receptor_defaults();
                }
            }
            else if (key == "is_right")
            {
                // Right toggle, the mirror of the left toggle.
                int row = m_curRow;

                keys = new Object[0];
                typeItems.getKeyList(ref keys);
                String tmp_cur_rec_type = (String)keys[row];

                tmpObjs = new Object[] { "*FRONT*", "RECEPTOR" };
                Cpl_Net.Main.cfgSet(tmpObjs, tmp_cur_rec_type);

                if (isRight != m_chkState)
                {
                    CplMap<String, double> recs = new CplMap<string, double>();
                    recs[curType] = m_chkState ? deductionVal : 0.00;

                    VertexArray outls = cpl_front_calc_outl(dfp, false);

                    bool hasLeft =
                        (outls.len() > 0 &&
                        Cpl_Net.Main.gVxIsTang(outls.getVertex(2), outls.getVertex(3), outls.getVertex(2).p2)) ? true : false;

                    bool hasRight =
                        (outls.len() > 0 &&
                        Cpl_Net.Main.gVxIsTang(outls.getVertex(1), outls.getVertex(2), outls.getVertex(1).p2)) ? true : false;

                    // HEAD joins when the right test holds, and LEFT joins only when both tests
                    // hold.
                    if (hasRight)
                    {
                        recs["HEAD"] = recs[curType];

                        if (hasLeft)
                            recs["LEFT"] = recs[curType];
                    }

                    if (cpl_front_chk_receptor(dfp, recs, true))
                    {
                        tmpObjs = new Object[] { "RECEPTOR", "RIGHT", "NBR" };

                        if (cpl_front_chk_input(dfp, tmpObjs, (m_chkState ? 1 : 0)))
                        {
                            if (hasRight)
                            {
                                recs["HEAD"] += m_chkState ? deductionVal : -deductionVal;

                                if (hasLeft)
                                    recs["LEFT"] += m_chkState ? deductionVal : -deductionVal;
                            }

                            cpl_front_chk_receptor(dfp, recs, false);

                            dfp.lobjSet(tmpObjs, m_chkState ? 1 : 0);
                        }
                    }

                    ath_front_main_receptor_defaults();
                }
            }
            else if (key == "types")
            {
                // Switches the configured receptor type to the selected row and reloads the
                // controls. No data is written.
                String tmp_cur_rec_type = "";

                var n_row = m_curRow;
                int row = -1; // -1 = No Selection

                row = n_row;

                keys = new Object[0];
                typeItems.getKeyList(ref keys);
                // A row of -1 falls back to the first key. A row at or past the end of the list
                // leaves the type as "", and "" is then stored.
                if (keys.Length > row)
                    tmp_cur_rec_type = row != -1 ? (String)keys[row] : (String)keys[0];

                tmpObjs = new Object[] { "*FRONT*", "RECEPTOR" };
                Cpl_Net.Main.cfgSet(tmpObjs, tmp_cur_rec_type);

                ath_front_main_receptor_defaults();
            }
            else if (key == "main_equal")
            {
                // The flag is written from the checkbox before validation. A failed check below
                // resets both the checkbox and the stored value to 0.
                tmpObjs = new Object[] { "RECEPTOR", "EQUAL" };
                dfp.lobjSet(tmpObjs, chk_main_equal.Checked ? 1 : 0);

                if (chk_main_equal.Checked)
                {
                    CplMap<String, double> recs = new CplMap<string, double>();
                    // Each active side gets the current type's deduction. The entry whose key
                    // equals curType is then removed, so the type being edited is not checked
                    // against itself.
                    if (isHead)
                        recs["HEAD"] = deductionVal;

                    if (isSill)
                        recs["SILL"] = deductionVal;

                    if (isLeft)
                        recs["LEFT"] = deductionVal;

                    if (isRight)
                        recs["RIGHT"] = deductionVal;

                    recs.Remove(curType);

                    // Equal mode needs both the receptor gate and the input check to pass.
                    if (!cpl_front_chk_receptor(dfp, recs, true) ||
                        !cpl_front_chk_input(dfp, tmpObjs, 1))
                    {
                        chk_main_equal.Checked = false;
                        dfp.lobjSet(tmpObjs, 0);
                    }

                    // Re-tested because the block above may have cleared the checkbox.
                    if (chk_main_equal.Checked)
                    {
                        cpl_front_chk_receptor(dfp, recs, false);

                        //Width
                        double width = double.MaxValue;
                        tmpObjs = new Object[] { "RECEPTOR", curType, "WIDTH" };
                        dfp.lobjGet(tmpObjs, ref width);

                        // For each of the four dimensions the text box value wins over the stored
                        // one, and each box is rewritten with the value that will be used.
                        double newWidth = width;
                        tb_width.getVal(ref newWidth);
                        tb_width.setVal(newWidth);

                        //Deduction
                        double deduction = double.MaxValue;
                        tmpObjs = new Object[] { "RECEPTOR", curType, "DEDUCTION" };
                        dfp.lobjGet(tmpObjs, ref deduction);

                        double newDeduction = deduction;
                        tb_deduction.getVal(ref newDeduction);
                        tb_deduction.setVal(newDeduction);

                        //Depth
                        double depth = double.MaxValue;
                        tmpObjs = new Object[] { "RECEPTOR", curType, "DEPTH" };
                        dfp.lobjGet(tmpObjs, ref depth);

                        double newDepth = depth;
                        tb_depth.getVal(ref newDepth);
                        tb_depth.setVal(newDepth);

                        //Over
                        double over = double.MaxValue;
                        tmpObjs = new Object[] { "RECEPTOR", curType, "OVER" };
                        dfp.lobjGet(tmpObjs, ref over);

                        double newOver = over;
                        tb_over.getVal(ref newOver);
                        tb_over.setVal(newOver);

                        // The checkbox is known to be checked here, so all type keys are used
                        // whenever typeItems is not null.
                        keys = new Object[0];
                        if (chk_main_equal.Checked && typeItems != null)
                            typeItems.getKeyList(ref keys);
                        else
                            keys = new Object[] { curType };

                        foreach (String recType in keys)
                        {
                            double val = 0.00;

                            tmpObjs = new Object[] { "RECEPTOR", recType, "WIDTH" };
                            // A dimension is overwritten only where it already exists for that
                            // type and differs, so entries missing for a type are not created.
                            // Example: widths 40 and 50 with the text box at 45 both become 45.
                            if (dfp.lobjGet(tmpObjs, ref val) && val != newWidth)
                            {
                                tmpObjs = new Object[] { "RECEPTOR", recType, "WIDTH" };
                                dfp.lobjSet(tmpObjs, newWidth);
                            }

                            val = 0.00;
                            tmpObjs = new Object[] { "RECEPTOR", recType, "DEDUCTION" };
                            if (dfp.lobjGet(tmpObjs, ref val) && val != newDeduction)
                            {
                                tmpObjs = new Object[] { "RECEPTOR", recType, "DEDUCTION" };
                                dfp.lobjSet(tmpObjs, newDeduction);
                            }

                            val = 0.00;
                            tmpObjs = new Object[] { "RECEPTOR", recType, "DEPTH" };
                            if (dfp.lobjGet(tmpObjs, ref val) && val != newDepth)
                            {
                                tmpObjs = new Object[] { "RECEPTOR", recType, "DEPTH" };
                                dfp.lobjSet(tmpObjs, newDepth);
                            }

                            val = 0.00;
                            tmpObjs = new Object[] { "RECEPTOR", recType, "OVER" };
                            if (dfp.lobjGet(tmpObjs, ref val) && val != newOver)
                            {
                                tmpObjs = new Object[] { "RECEPTOR", recType, "OVER" };
                                dfp.lobjSet(tmpObjs, newOver);
                            }
                        }
                    }
                }

                // Runs whether equal mode was turned on, rejected or turned off.
                ath_front_main_receptor_defaults();
            }
            else if (key == "width")
            {
                // Width edit: the candidate is checked together with the other three current
                // dimensions by cpl_front_chk_rec and then by cpl_front_chk_input. Failing either
                // restores the stored width.
                double newVal = widthVal;
                tb_width.getVal(ref newVal);
                tmpObjs = new Object[] { "RECEPTOR", curType, "WIDTH" };
                if (!cpl_front_chk_rec(newVal, deductionVal, depthVal, overVal) ||
                    !cpl_front_chk_input(dfp, tmpObjs, newVal))
                    newVal = widthVal;

                tb_width.setVal(newVal);

                if (newVal != widthVal)
                {
                    keys = new Object[0];
                    // In equal mode the new width is written to every receptor type. Otherwise it
                    // is written only to the current one.
                    if (chk_main_equal.Checked && typeItems != null)
                        typeItems.getKeyList(ref keys);
                    else
                        keys = new Object[] { curType };

                    foreach (String recType in keys)
                    {
                        tmpObjs = new Object[] { "RECEPTOR", recType, "WIDTH" };
                        dfp.lobjSet(tmpObjs, newVal);
                    }

                    ath_front_main_receptor_defaults();
                }
            }
            else if (key == "deduction")
            {
                // Deduction edit: the value is shared with neighbouring sides, so the receptor
                // gate decides along with the usual checks.
                double newVal = deductionVal;
                tb_deduction.getVal(ref newVal);

                // The outline is computed before validation because which sides share the
                // deduction depends on it.
                VertexArray outls = cpl_front_calc_outl(dfp, false);

                bool hasLeft =
                    (outls.len() > 0 &&
                    Cpl_Net.Main.gVxIsTang(outls.getVertex(2), outls.getVertex(3), outls.getVertex(2).p2)) ? true : false;

                bool hasRight =
                    (outls.len() > 0 &&
                    Cpl_Net.Main.gVxIsTang(outls.getVertex(1), outls.getVertex(2), outls.getVertex(1).p2)) ? true : false;

                CplMap<String, double> recs = new CplMap<string, double>();
                // A failed dimension check restores the old value, and recs stays empty.
                if (!cpl_front_chk_rec(widthVal, newVal, depthVal, overVal))
                {
                    newVal = deductionVal;
                }
                else
                {
                    double val;
                    // Side selection: equal mode takes all four sides. A left and right outline
                    // takes head, left and right unless the type is SILL. A one-sided outline
                    // pairs head with that side when the type is on it. Anything else takes only
                    // the current type.
                    if (chk_main_equal.Checked)
                    {
                        recs["HEAD"] =
                            recs["SILL"] =
                            recs["LEFT"] =
                            recs["RIGHT"] = val = newVal;
                    }
                    else if (hasLeft && hasRight && curType != "SILL")
                    {
                        recs["HEAD"] =
                            recs["LEFT"] =
                            recs["RIGHT"] = val = newVal;
                    }
                    else
                    {
                        if (hasLeft && (curType == "HEAD" || curType == "LEFT"))
                        {
                            recs["HEAD"] =
                                recs["LEFT"] = val = newVal;
                        }
                        else if (hasRight && (curType == "HEAD" || curType == "RIGHT"))
                        {
                            recs["HEAD"] =
                                recs["RIGHT"] = val = newVal;
                        }
                        else
                        {
                            // Fallback: only the current type's side is checked.
                            recs[curType] = newVal;
                        }
                    }

                    // Sides without an active receptor are removed, so only sides with NBR 1 reach
                    // the check. This can also remove the current type's own entry.
                    if (!isHead)
                        recs.Remove("HEAD");

                    if (!isSill)
                        recs.Remove("SILL");

                    if (!isLeft)
                        recs.Remove("LEFT");

                    if (!isRight)
                        recs.Remove("RIGHT");

                    // A failed gate restores the old value before the input check is reached.
                    if (!cpl_front_chk_receptor(dfp, recs, true))
                    {
                        newVal = deductionVal;
                    }
                    else
                    {
                        tmpObjs = new Object[] { "RECEPTOR", curType, "DEDUCTION" };

                        bool isSet_locked = false;
                        bool isAdjacent_locked = false;

                        // Only the pass or fail result of this check is used; the two lock flags
                        // are not read afterwards.
                        if (!cpl_front_chk_input(dfp, tmpObjs, newVal, ref isSet_locked, ref isAdjacent_locked))
                            newVal = deductionVal;
                    }
                }

                // The text box always ends up showing the accepted or restored value.
                tb_deduction.setVal(newVal);

                if (newVal != deductionVal)
                {
                    // The extra shift applies only outside equal mode and for types other than
                    // SILL. The step is the change in deduction, and its sign depends on
                    // m_chkState.
                    if (curType != "SILL" && !chk_main_equal.Checked)
                    {
                        // Example with both sides present and curType HEAD: going from 5 to 8 with
                        // m_chkState true makes LEFT and RIGHT 11 while HEAD stays 8.
                        if (hasLeft && hasRight && isLeft)
                        {
                            if (curType != "LEFT")
                                recs["LEFT"] += (m_chkState ? newVal - deductionVal : -(newVal - deductionVal));

                            if (curType != "HEAD")
                                recs["HEAD"] += (m_chkState ? newVal - deductionVal : -(newVal - deductionVal));

                            if (curType != "RIGHT")
                                recs["RIGHT"] += (m_chkState ? newVal - deductionVal : -(newVal - deductionVal));
                        }
                        else
                        {
                            // One-sided case: the shift goes to the partner of the current type.
                            // For the current type LEFT the partner is HEAD, and otherwise it is
                            // LEFT; the right side mirrors this.
                            if (hasLeft && isLeft && (curType != "RIGHT"))
                            {
                                var tmpKey = (curType == "LEFT") ? "HEAD" : "LEFT";
                                recs[tmpKey] += (m_chkState ? newVal - deductionVal : -(newVal - deductionVal));
                            }
                            else if (hasRight && isRight && (curType != "LEFT"))
                            {
                                var tmpKey = (curType == "RIGHT") ? "HEAD" : "RIGHT";
                                recs[tmpKey] += (m_chkState ? newVal - deductionVal : -(newVal - deductionVal));
                            }
                        }
                    }

                    // Applies the adjusted per-side values after all checks have passed; the
                    // result is not used.
                    cpl_front_chk_receptor(dfp, recs, false);

                    // The new deduction is stored for every type in equal mode and otherwise only
                    // for the current type.
                    keys = new Object[0];
                    if (chk_main_equal.Checked && typeItems != null)
                        typeItems.getKeyList(ref keys);
                    else
                        keys = new Object[] { curType };

                    foreach (String recType in keys)
                    {
                        tmpObjs = new Object[] { "RECEPTOR", recType, "DEDUCTION" };
                        dfp.lobjSet(tmpObjs, newVal);
                    }

                    ath_front_main_receptor_defaults();
                }
            }
            else if (key == "depth")
            {
                // Depth edit, the same pattern as width: validate with the other three dimensions,
                // restore on failure, and spread the value in equal mode.
                double newVal = depthVal;
                tb_depth.getVal(ref newVal);
                tmpObjs = new Object[] { "RECEPTOR", curType, "DEPTH" };
                if (!cpl_front_chk_rec(widthVal, deductionVal, newVal, overVal) ||
                    !cpl_front_chk_input(dfp, tmpObjs, newVal))
                    newVal = depthVal;

                tb_depth.setVal(newVal);

                if (newVal != depthVal)
                {
                    keys = new Object[0];
                    if (chk_main_equal.Checked && typeItems != null)
                        typeItems.getKeyList(ref keys);
                    else
                        keys = new Object[] { curType };

                    foreach (String recType in keys)
                    {
                        tmpObjs = new Object[] { "RECEPTOR", recType, "DEPTH" };
                        dfp.lobjSet(tmpObjs, newVal);
                    }

                    ath_front_main_receptor_defaults();
                }
            }
            else if (key == "over")
            {
                // Over edit, the same pattern as width and depth.
                double newVal = overVal;
                tb_over.getVal(ref newVal);
                tmpObjs = new Object[] { "RECEPTOR", curType, "OVER" };
                if (!cpl_front_chk_rec(widthVal, deductionVal, depthVal, newVal) ||
                    !cpl_front_chk_input(dfp, tmpObjs, newVal))
                    newVal = overVal;

                tb_over.setVal(newVal);

                if (newVal != overVal)
                {
                    keys = new Object[0];
                    if (chk_main_equal.Checked && typeItems != null)
                        typeItems.getKeyList(ref keys);
                    else
                        keys = new Object[] { curType };

                    foreach (String recType in keys)
                    {
                        tmpObjs = new Object[] { "RECEPTOR", recType, "OVER" };
                        dfp.lobjSet(tmpObjs, newVal);
                    }

                    ath_front_main_receptor_defaults();
                }
            }

            // Every key, including ones that match no branch, reaches this close.
            DtaFilePointer.close(ref dfp);
        }

        #endregion
    }
}
