using System;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    // Pieces of the front dialog that its callers use and no piece holds: adding and removing an
    // axis in the distance list with the tables keyed by axis or cell (the counterparts of
    // cpl_front_axis_rem_field/_headwall/_knewall), the main tab's division section, and the
    // dialog's start.
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// The texts of the controls (setRscMAP) and the help topic, as FrontPlusDlg names its own
        /// ("~_FRONT+", "FRONT+"). The tabs are filled as they are chosen (TabCtrl_SelectedIndexChanged).
        /// </summary>
        public override void DlgInit()
        {
            m_helpTopic = "~_FRONT";
            m_bez = "FRONT";
            setRscMAP();
        }

        /// <summary>
        /// Splits the spacing act of the mullion or transom distances (typ INT DIST) into two equal
        /// ones, so a new axis stands in its middle; the spacings after it move up by one. mode
        /// (DIST or DLO) gives the same halves, as both sides of the new axis keep the width.
        /// </summary>
        public static bool cpl_front_axis_add(DtaFilePointer obj, string typ, string mode, int act)
        {
            DataItem dist = cpl_front_dist_to_mode(obj, typ, "DIST");
            object[] kl = new object[0];
            dist.getKeyList(ref kl);
            double d = 0.0;
            if (act < 0 || !dist.get(act, ref d))
                return false;
            DataItem rdata = new DataItem();
            foreach (object k in kl)
            {
                int i = Convert.ToInt32(k);
                double v = 0.0;
                dist.get(k, ref v);
                if (i < act) rdata.set(i, v);
                else if (i == act) { rdata.set(i, d / 2.0); rdata.set(i + 1, d / 2.0); }
                else rdata.set(i + 1, v);
            }
            obj.set(new object[] { typ, "INT", "DIST" }, rdata);
            int nbr = 0;
            obj.lobjGet(new object[] { typ, "INT", "NBR" }, ref nbr);
            obj.lobjSet(new object[] { typ, "INT", "NBR" }, nbr + 1);
            return true;
        }

        /// <summary>
        /// Removes the axis after spacing act: that spacing and the next become one, the spacings
        /// after them move down by one. Nothing changes for the last spacing.
        /// </summary>
        public static bool cpl_front_axis_rem(DtaFilePointer obj, string typ, int act)
        {
            DataItem dist = cpl_front_dist_to_mode(obj, typ, "DIST");
            object[] kl = new object[0];
            dist.getKeyList(ref kl);
            double d0 = 0.0, d1 = 0.0;
            if (act < 0 || !dist.get(act, ref d0) || !dist.get(act + 1, ref d1))
                return false;
            DataItem rdata = new DataItem();
            foreach (object k in kl)
            {
                int i = Convert.ToInt32(k);
                double v = 0.0;
                dist.get(k, ref v);
                if (i < act) rdata.set(i, v);
                else if (i == act) rdata.set(i, d0 + d1);
                else if (i > act + 1) rdata.set(i - 1, v);
            }
            obj.set(new object[] { typ, "INT", "DIST" }, rdata);
            int nbr = 0;
            if (obj.lobjGet(new object[] { typ, "INT", "NBR" }, ref nbr) && nbr > 0)
                obj.lobjSet(new object[] { typ, "INT", "NBR" }, nbr - 1);
            return true;
        }

        /// <summary>
        /// The per-axis overrides (typ DIFFER) renumbered for nbr axes added after axis act: the
        /// entries after act move up by nbr.
        /// </summary>
        public static DataItem cpl_front_axis_add_differ(DtaFilePointer obj, string typ, int act, int nbr)
        {
            return cpl_front_axis_shift_differ(obj, typ, act, nbr, false);
        }

        /// <summary>
        /// The per-axis overrides renumbered for nbr axes removed at act: act's entries go, the
        /// ones after them move down by nbr.
        /// </summary>
        public static DataItem cpl_front_axis_rem_differ(DtaFilePointer obj, string typ, int act, int nbr)
        {
            return cpl_front_axis_shift_differ(obj, typ, act, nbr, true);
        }

        private static DataItem cpl_front_axis_shift_differ(DtaFilePointer obj, string typ, int act, int nbr, bool rem)
        {
            DataItem rdata = new DataItem();
            DataItem differ = obj == null ? null : obj.get(new DataKey(new object[] { typ, "DIFFER" }));
            if (differ == null)
                return rdata;
            object[] kl = new object[0];
            differ.getKeyList(ref kl);
            foreach (object k in kl)
            {
                int i = Convert.ToInt32(k);
                DataItem dat = differ.get(k);
                if (i < act || (!rem && i == act)) rdata.set(i, dat);
                else if (rem && i < act + nbr) continue;
                else rdata.set(rem ? i - nbr : i + nbr, dat);
            }
            return rdata;
        }

        /// <summary>
        /// The field cells renumbered for nbr axes added in column (MULLION) or row (TRANSOM) act:
        /// the cell at act is split, so its data stands at act and the nbr new places after it;
        /// the cells after it move up by nbr.
        /// </summary>
        public static DataItem cpl_front_axis_add_field(DtaFilePointer obj, string typ, int act, int nbr)
        {
            return cpl_front_axis_add_cells(obj, "FIELD", typ, act, nbr);
        }

        public static DataItem cpl_front_axis_add_headwall(DtaFilePointer obj, string typ, int act, int nbr)
        {
            return cpl_front_axis_add_cells(obj, "HEADWALL", typ, act, nbr);
        }

        public static DataItem cpl_front_axis_add_knewall(DtaFilePointer obj, string typ, int act, int nbr)
        {
            return cpl_front_axis_add_cells(obj, "KNEWALL", typ, act, nbr);
        }

        private static DataItem cpl_front_axis_add_cells(DtaFilePointer obj, string cls, string typ, int act, int nbr)
        {
            DataItem rdata = new DataItem();
            DataItem temp = obj == null ? null : obj.get(new DataKey(new object[] { cls }));
            object[] cl = Main.lobjDir(obj, new DataKey(new object[] { cls }));
            if (temp == null || cl == null)
                return rdata;
            foreach (int c in cl)
            {
                object[] rl = Main.lobjDir(obj, new DataKey(new object[] { cls, c }));
                if (rl == null)
                    continue;
                foreach (int r in rl)
                {
                    DataItem dat = temp.get(new object[] { c, r });
                    int at = typ == "MULLION" ? c : r;
                    if (at < act)
                        rdata.set(new object[] { c, r }, dat);
                    else if (at == act)
                        for (int n = 0; n <= nbr; n++)
                            rdata.set(typ == "MULLION" ? new object[] { c + n, r } : new object[] { c, r + n }, dat);
                    else
                        rdata.set(typ == "MULLION" ? new object[] { c + nbr, r } : new object[] { c, r + nbr }, dat);
                }
            }
            return rdata;
        }

        /// <summary>
        /// The division section of the main tab: the numbers of mullions and transoms, and the
        /// head and sill transoms (there or not, continuous, inset, mitred ends), as the front
        /// object holds them.
        /// </summary>
        private void peldetro_front_main_div_defaults()
        {
            m_defaults_is_running = true;
            Ename ent = new Ename();
            DtaFilePointer dfp = new DtaFilePointer();
            if (Main.editObj(ref ent, "FRONT"))
                dfp = DtaFilePointer.open(DtaType.tIdx, DtaFilePointer.kReadWrite, ent, null);

            int nbr = 0;
            dfp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref nbr);
            tb_hor_nbr.setVal(nbr);
            nbr = 0;
            dfp.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref nbr);
            tb_ver_nbr.setVal(nbr);
            foreach (string side in new[] { "HEAD", "SILL" })
            {
                bool head = side == "HEAD";
                int there = 0, cont = 0, left = 0, right = 0;
                double inset = 0.0;
                dfp.lobjGet(new object[] { "TRANSOM", side, "NBR" }, ref there);
                dfp.lobjGet(new object[] { "TRANSOM", side, "CONTINUOUS" }, ref cont);
                dfp.lobjGet(new object[] { "TRANSOM", side, "INSET" }, ref inset);
                dfp.lobjGet(new object[] { "TRANSOM", side, "MITRE", "LEFT" }, ref left);
                dfp.lobjGet(new object[] { "TRANSOM", side, "MITRE", "RIGHT" }, ref right);
                (head ? chk_head_transom : chk_sill_transom).Checked = there == 1;
                (head ? chk_head_continuous : chk_sill_continuous).Checked = cont == 1;
                (head ? chk_head_mitre_left : chk_sill_mitre_left).Checked = left == 1;
                (head ? chk_head_mitre_right : chk_sill_mitre_right).Checked = right == 1;
                (head ? tb_head_inset : tb_sill_inset).setVal(inset);
                // continuity, inset and mitres belong to a transom that is there
                (head ? chk_head_continuous : chk_sill_continuous).Enabled = there == 1;
                (head ? chk_head_mitre_left : chk_sill_mitre_left).Enabled = there == 1;
                (head ? chk_head_mitre_right : chk_sill_mitre_right).Enabled = there == 1;
                (head ? tb_head_inset : tb_sill_inset).Enabled = there == 1;
                (head ? btn_head_inset_pick : btn_sill_inset_pick).Enabled = there == 1;
            }
            DtaFilePointer.close(ref dfp);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// An edit in the division section: the value goes to the front object, which is then
        /// recalculated, and the section is shown again. The inset picks close the dialog with
        /// their pick code (113 head, 114 sill) for the pick in the drawing.
        /// </summary>
        private void ath_front_main_div_action(string key)
        {
            if (m_defaults_is_running) return;
            if (key == "head_inset_pick" || key == "sill_inset_pick")
            {
                m_ret = key == "head_inset_pick" ? 113 : 114;
                Close();
                return;
            }
            Ename ent = new Ename();
            DtaFilePointer dfp = new DtaFilePointer();
            if (Main.editObj(ref ent, "FRONT"))
                dfp = DtaFilePointer.open(DtaType.tIdx, DtaFilePointer.kReadWrite, ent, null);
            double val = 0.0;
            switch (key)
            {
                case "hor_nbr":
                    if (tb_hor_nbr.getVal(ref val) && val >= 0) dfp.lobjSet(new object[] { "MULLION", "INT", "NBR" }, (int)val);
                    break;
                case "ver_nbr":
                    if (tb_ver_nbr.getVal(ref val) && val >= 0) dfp.lobjSet(new object[] { "TRANSOM", "INT", "NBR" }, (int)val);
                    break;
                case "head_transom": dfp.lobjSet(new object[] { "TRANSOM", "HEAD", "NBR" }, chk_head_transom.Checked ? 1 : 0); break;
                case "sill_transom": dfp.lobjSet(new object[] { "TRANSOM", "SILL", "NBR" }, chk_sill_transom.Checked ? 1 : 0); break;
                case "head_continuous": dfp.lobjSet(new object[] { "TRANSOM", "HEAD", "CONTINUOUS" }, chk_head_continuous.Checked ? 1 : 0); break;
                case "sill_continuous": dfp.lobjSet(new object[] { "TRANSOM", "SILL", "CONTINUOUS" }, chk_sill_continuous.Checked ? 1 : 0); break;
                case "head_mitre_left": dfp.lobjSet(new object[] { "TRANSOM", "HEAD", "MITRE", "LEFT" }, chk_head_mitre_left.Checked ? 1 : 0); break;
                case "head_mitre_right": dfp.lobjSet(new object[] { "TRANSOM", "HEAD", "MITRE", "RIGHT" }, chk_head_mitre_right.Checked ? 1 : 0); break;
                case "sill_mitre_left": dfp.lobjSet(new object[] { "TRANSOM", "SILL", "MITRE", "LEFT" }, chk_sill_mitre_left.Checked ? 1 : 0); break;
                case "sill_mitre_right": dfp.lobjSet(new object[] { "TRANSOM", "SILL", "MITRE", "RIGHT" }, chk_sill_mitre_right.Checked ? 1 : 0); break;
                case "head_inset":
                    if (tb_head_inset.getVal(ref val)) dfp.lobjSet(new object[] { "TRANSOM", "HEAD", "INSET" }, val);
                    break;
                case "sill_inset":
                    if (tb_sill_inset.getVal(ref val)) dfp.lobjSet(new object[] { "TRANSOM", "SILL", "INSET" }, val);
                    break;
            }
            cpl_front_recalc(dfp);
            DtaFilePointer.close(ref dfp);
            ath_front_defaults0();
            ath_front_main_defaults0();
            peldetro_front_main_div_defaults();
        }
    }
}
