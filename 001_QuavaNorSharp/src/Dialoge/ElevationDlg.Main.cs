using System;
using System.Windows.Forms;
using Cpl_Net;

using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// The main tab of the elevation dialog and the handlers its designer wires that the other
    /// pieces do not hold: worked out from the controls (ElevationDlg.Designer.cs), the data the other
    /// tabs read (an elevation's BUILD lots with NBR and CPOS, its BIM objects, each with its
    /// BUILD) and the insert choices of the element input dialog (SOLID, VIEW).
    /// Actions done in the drawing close the dialog with a code the caller acts on, as convert (2),
    /// remove (3), object (11), apply (21) and the lists (41..47) do: 1 insert, 4 copy, 5 move,
    /// 6 edit, 7 tag, 8 purge, 12 multiple insert.
    /// </summary>
    public partial class ElevationDlg : CplForm
    {
        /// <summary>
        /// The tree entry stored as ACT (clamped into the tree), empty where the tree is empty.
        /// </summary>
        private Ename actEntry()
        {
            int iInd = 0;
            Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);

            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            if (es_treeNode.Length > iInd) oEname = es_treeNode[iInd];
            return oEname;
        }

        /// <summary>
        /// Refills the main tab: the tree selection, the insert choices and, for an elevation, the
        /// pieces its lots order (NBR) beside the CAD-positions (BIM) placed of it.
        /// </summary>
        private void mainDefaults()
        {
            m_defaults_is_running = true;

            lstTv.defaults();

            Ename kid = actEntry();
            DtaFilePointer o_wc = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(kid))
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, kid);

            string type = "";
            o_wc.get(new object[] { "", "TYPE" }, ref type);
            bool isElevation = type == "ELEVATION";

            // SOLID 1 inserts CAD-positions, which are seen from outside: the inside view is locked
            // and VIEW is stored as 1, as in the element input dialog.
            int solid = 0;
            Main.cfgGet(new object[] { "*ELEVATION*", "SOLID" }, ref solid);
            int view = 0;
            Main.cfgGet(new object[] { "*ELEVATION*", "VIEW" }, ref view);
            if (solid == 1 && view != 1)
            {
                view = 1;
                Main.cfgSet(new object[] { "*ELEVATION*", "VIEW" }, view);
            }
            drawRadio.Checked = solid != 1;
            bimRadio.Checked = solid == 1;
            view0Radio.Checked = view == 0;
            view1Radio.Checked = view == 1;
            view0Radio.Enabled = isElevation && solid != 1;
            view1Radio.Enabled = drawRadio.Enabled = bimRadio.Enabled = isElevation;

            // The pieces ordered are the NBR of all lots; a lot holding more BIMs than its NBR is
            // a conflict that "=" mends.
            object[] o_builds = new object[0];
            o_wc.dir("BUILD", ref o_builds);
            int ordered = 0;
            foreach (object oBuild in o_builds)
            {
                int nbr = 0;
                o_wc.get(new object[] { "BUILD", oBuild, "NBR" }, ref nbr);
                ordered += nbr;
            }
            Ename[] o_bims = new Ename[0];
            o_wc.get("BIM", ref o_bims);
            bool conflict = lotsBelowBims(o_wc, o_bims).Length > 0;

            string objTxt = " " + Main.msgGet("ATH_BIM_028", "Objekt");
            drawObjectsLbl.Text = isElevation ? ordered + objTxt : "";
            bimObjectsLbl.Text = isElevation ? o_bims.Length + objTxt : "";

            errorMsg.Visible = isElevation && conflict;
            errorMsg.Text = errorMsg.Visible ? Main.msgGet("", "Stückzahl kleiner als CAD-Positionen") : "";
            nbrBtn.Enabled = isElevation && conflict;

            // A CAD-position is inserted only while pieces of the order are left to place.
            bool canInsert = isElevation && (solid != 1 || o_bims.Length < ordered);
            btn_OK.Enabled = mInsertBtn.Enabled = canInsert;
            editBtn.Enabled = isElevation;
            purgeBtn.Enabled = lstTv._treeMap.Count > 0;

            errorMsg2.Visible = lstTv._treeMap.Count == 0;
            errorMsg2.Text = errorMsg2.Visible ? Main.msgGet("", "Keine Objekte") : "";

            DtaFilePointer.close(ref o_wc);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// The lots of the elevation whose NBR is below the BIMs placed in them, with the number
        /// of those BIMs: { lot, count, lot, count, ... }.
        /// </summary>
        private static object[] lotsBelowBims(DtaFilePointer o_wc, Ename[] o_bims)
        {
            DataItem o_bim_lots = new DataItem();
            foreach (Ename o_bim in o_bims)
            {
                DtaFilePointer o_dw_bim = DtaFilePointer.open(DtaType.BIM, DtaFilePointer.kReadWrite, o_bim);
                if (o_dw_bim == null)
                    continue;
                Ename o_bim_lot = new Ename();
                o_dw_bim.get("BUILD", ref o_bim_lot);
                DtaFilePointer.close(ref o_dw_bim);

                int n = 0;
                o_bim_lots.get(o_bim_lot, ref n);
                o_bim_lots.set(o_bim_lot, n + 1);
            }

            object[] ret = new object[0];
            object[] lots = new object[0];
            o_bim_lots.getKeyList(ref lots);
            foreach (object lot in lots)
            {
                int n = 0, nbr = 0;
                o_bim_lots.get(lot, ref n);
                o_wc.get(new object[] { "BUILD", lot, "NBR" }, ref nbr);
                if (nbr < n)
                    ret = CplArray.Append(CplArray.Append(ret, lot), (object)n);
            }
            return ret;
        }

        private void drawRadio_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            Main.cfgSet(new object[] { "*ELEVATION*", "SOLID" }, 0);
            mainDefaults();
        }

        private void bimRadio_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            Main.cfgSet(new object[] { "*ELEVATION*", "SOLID" }, 1);
            mainDefaults();
        }

        private void view0Radio_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            Main.cfgSet(new object[] { "*ELEVATION*", "VIEW" }, 0);
        }

        private void view1Radio_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            Main.cfgSet(new object[] { "*ELEVATION*", "VIEW" }, 1);
        }

        /// <summary>
        /// "=": raises the NBR of each lot to the BIMs placed in it (the count may not be below
        /// them, as in nbrTb_Validating) and rechecks the elevation's builds.
        /// </summary>
        private void nbrBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            Ename kid = actEntry();
            if (Ename.isNullOrEmpty(kid)) return;
            DtaFilePointer o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, kid);

            Ename[] o_bims = new Ename[0];
            o_wc.get("BIM", ref o_bims);
            object[] lots = lotsBelowBims(o_wc, o_bims);
            for (int i = 0; i + 1 < lots.Length; i += 2)
                o_wc.set(new object[] { "BUILD", lots[i], "NBR" }, (int)lots[i + 1]);

            DtaFilePointer.close(ref o_wc);
            Main.elevationBuildChk(kid);
            mainDefaults();
        }

        private void mInsertBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            m_ret = 12;
            Close();
        }

        private void purgeBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            m_ret = 8;
            Close();
        }

        private void editBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            m_ret = 6;
            Close();
        }

        private void copyMnu_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            m_ret = 4;
            Close();
        }

        private void moveMnu_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            m_ret = 5;
            Close();
        }

        private void editMnu_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            m_ret = 6;
            Close();
        }

        private void tagMnu_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            m_ret = 7;
            Close();
        }

        /// <summary>
        /// Makes the lot picked in the list the active lot (ACT_LOT), in the order projectDefaults
        /// lists the elevation's builds.
        /// </summary>
        private void bindsLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            Ename kid = actEntry();
            if (Ename.isNullOrEmpty(kid)) return;
            DtaFilePointer o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, kid);
            object[] o_builds = new object[0];
            o_wc.dir("BUILD", ref o_builds);
            DtaFilePointer.close(ref o_wc);

            int i = bindsLb.SelectedIndex;
            if (i >= 0 && i < o_builds.Length)
                Main.cfgSet(new object[] { "*ELEVATION*", "ACT_LOT" }, o_builds[i]);
            projectDefaults();
        }

        /// <summary>
        /// Adds a lot picked in the build tree to the elevation: a BUILD entry with one piece at a
        /// new position of the project, and the elevation in the lot's EL list (what remBtn2
        /// takes away again). A lot it has already is only made the active one.
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            Ename kid = actEntry();
            if (Ename.isNullOrEmpty(kid)) return;

            Ename o_lot = BuildSelectDlg.ath_build_select_menu();
            if (Ename.isNullOrEmpty(o_lot)) return;

            DtaFilePointer o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, kid);
            object[] o_builds = new object[0];
            o_wc.dir("BUILD", ref o_builds);
            if (!CplArray.Contains(o_builds, o_lot))
            {
                Ename o_project = new Ename();
                o_wc.get("PROJECT", ref o_project);
                string cpos = "";
                Main.buildPositionNew(ref cpos, o_project, "ELEVATION");
                o_wc.set(new object[] { "BUILD", o_lot, "NBR" }, 1);
                o_wc.set(new object[] { "BUILD", o_lot, "CPOS" }, cpos);

                DtaFilePointer o_dw_lot = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, o_lot);
                Ename[] o_els = new Ename[0];
                o_dw_lot.get("EL", ref o_els);
                if (!CplArray.Contains(o_els, kid))
                    o_dw_lot.lobjSet("EL", CplArray.Append(o_els, kid));
                DtaFilePointer.close(ref o_dw_lot);
            }
            DtaFilePointer.close(ref o_wc);

            Main.cfgSet(new object[] { "*ELEVATION*", "ACT_LOT" }, o_lot);
            Main.elevationBuildChk(kid);
            projectDefaults();
        }
    }
}
