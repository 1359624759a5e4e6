using System;
using System.Collections;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Ath_Net;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge;

public partial class PanelEditDlg : CplForm
{
    /// <summary>
    /// Central handler for every control in the dialog; key names the control that fired ("sn_lst",
    /// "sn_add", "d", "dx", "mat_tree", "sw_t", ...). Each call opens its own file pointers and
    /// closes both at the end, so no branch may return early without closing them.
    /// </summary>
    public void part_action(string key)
    {
        // part_defaults sets this flag while it refills the grid and check boxes; those
        // assignments raise the control events again, and without this guard they would write
        // half-refreshed values back into the layer data.
        if (m_defaults_is_running)
        {
            return;
        }
        Ename e = new Ename();
        DtaFilePointer dtaFilePointer = new DtaFilePointer();
        if (Main.editObj(ref e, "PANEL"))
        {
            // When no PANEL object is being edited, dtaFilePointer stays the empty pointer created
            // above, and the reads below return false and leave their defaults.
            dtaFilePointer = DtaFilePointer.open(DtaType.Obj, DtaFilePointer.kReadWrite, e, null);
        }
        DtaFilePointer baseNode = DtaFilePointer.open(DtaType.BaseNode, DtaFilePointer.kReadWrite, e);
        lUnit unit = lUnit.PAPER;
        // The panel's own INSUNIT wins; only when it is absent does the current drawing unit
        // apply. The unit is used when converting a sheet thickness from model units in the "edit"
        // branch.
        if (!dtaFilePointer.lobjGet(new object[] { "", "INSUNIT" }, ref unit))
        {
            unit = Main.acadUnitGet();
        }
        DataItem dataItem = dtaFilePointer.get("SN") ?? new DataItem();
        object[] keyList = new object[0];
        dataItem?.getKeyList(ref keyList);
        // The empty key is removed before sorting, so keyList holds only the numeric layer keys;
        // the (int) casts below depend on that.
        keyList = CplArray.Remove(keyList, "");
        Array.Sort(keyList);
        int @int = -1;
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref @int);
        // The remembered layer number SNR can point at a layer that no longer exists, for example
        // after a removal or when another panel is opened; it then falls back to the lowest layer
        // key. With no layers at all it stays -1.
        if (keyList.Length != 0 && !CplArray.Contains(keyList, @int))
        {
            @int = (int)keyList[0];
        }
        string[] arr = new string[0];
        new MatMgr().matDrawAll(ref arr, all: true);
        string val = "";
        // Default material for a new first layer: GLASS when the material list offers it,
        // otherwise AL. An existing current layer keeps its own material.
        if (@int != -1)
        {
            dtaFilePointer.get(new object[] { "SN", @int, "MAT" }, ref val);
        }
        else if (CplArray.Contains(arr, "GLASS"))
        {
            val = "GLASS";
        }
        else
        {
            val = "AL";
        }
        double val2 = 0.0;
        // val2 is the current layer thickness before any change; the "d" branch compares against
        // it to detect an actual edit, and the sandwich branches use it as a lower bound.
        dataItem.get(new object[] { @int, "D" }, ref val2);
        double val3 = 0.0;
        bool flag = dtaFilePointer.get(new object[] { "SN", @int, "SW_T" }, ref val3);
        double val4 = 0.0;
        bool flag2 = dtaFilePointer.get(new object[] { "SN", @int, "SW_D" }, ref val4);
        double val5 = 0.0;
        bool flag3 = dtaFilePointer.get(new object[] { "SN", @int, "SW_ANG" }, ref val5);
        // A layer counts as a sandwich edge only when all three values SW_T, SW_D and SW_ANG are
        // present; any missing one means no sandwich.
        bool flag4 = flag && flag2 && flag3;
        double val6 = 0.0;
        dataItem.get(new object[] { @int, "DX" }, ref val6);
        if (key == "sn_lst")
        {
            int num = m_curRow;
            // m_curRow is the selected grid row, and rows follow the sorted keyList, so the row
            // index maps to the layer key. Row -1 selects the first layer; a row past the end
            // keeps the previous layer.
            if (keyList.Length > num && keyList.Length != 0)
            {
                @int = ((num != -1) ? ((int)keyList[num]) : ((int)keyList[0]));
            }
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, @int);
            part_defaults();
        }
        else if (key == "sn_add")
        {
            // Inserts a new layer right after the current one by copying every layer into
            // dataItem2 under new keys. Example with keys 0,1,2 and current layer 1: layer 0 goes
            // to 0, layer 1 to 1, the copy of layer 1 to 2, and layer 2 to 3. The copy becomes the
            // new current layer.
            if (keyList.Length != 0)
            {
                int num2 = 0;
                DataItem dataItem2 = new DataItem();
                int newSnr = -1;
                for (int i = 0; i < keyList.Length; i++)
                {
                    // Layers are fetched by loop index rather than by key, so this relies on the
                    // keys already running 0..n-1 without gaps.
                    DataItem dataItem3 = dataItem.get(i);
                    if (dataItem3 != null)
                    {
                        dataItem2.set(num2, dataItem3);
                    }
                    num2++;
                    if (@int != i)
                    {
                        continue;
                    }
                    // Sandwich edges are only allowed on the outer layers. When the first layer is
                    // duplicated, the copy is no longer outermost, so its sandwich values are
                    // cleared.
                    if (i == 0 && flag4)
                    {
                        dataItem3.set("SW_T", null);
                        dataItem3.set("SW_D", null);
                        dataItem3.set("SW_ANG", null);
                    }
                    if (dataItem3 != null)
                    {
                        dataItem2.set(num2, dataItem3);
                        // With one layer before the insert there will be two, so the edge setting
                        // of the new outer layer is put on side 1.
                        if (keyList.Length == 1 && dataItem3.get("EASY") != null)
                        {
                            dataItem2.set(new object[] { num2, "EASY", "SIDE" }, 1);
                        }
                    }
                    // When the last layer is duplicated, the layer at num2 - 1 is no longer
                    // outermost, so its sandwich values are cleared instead.
                    if (i == keyList.Length - 1 && flag4)
                    {
                        dataItem2.set(new object[] { num2 - 1, "SW_T" }, null);
                        dataItem2.set(new object[] { num2 - 1, "SW_D" }, null);
                        dataItem2.set(new object[] { num2 - 1, "SW_ANG" }, null);
                    }
                    newSnr = num2;
                    num2++;
                }
                // Re-sorts the keys after the renumbering and replaces the whole SN node in one
                // step.
                dataItem2.sort();
                baseNode.set("SN", dataItem2);
                if (newSnr != -1)
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, newSnr);
                }
                defaults0();
                part_defaults();
            }
            else
            {
                // The first layer of an empty build-up gets key 1, the default material and
                // thickness 0, and any edge side stored on key 0 is dropped.
                @int = 1;
                dataItem = new DataItem();
                dataItem.set(new object[] { @int, "MAT" }, val);
                double val7 = 0.0;
                dataItem.set(new object[] { @int, "D" }, val7);
                dataItem.set(new object[] { 0, "EASY", "SIDE" }, null);
                baseNode.set("SN", dataItem);
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, @int);
                defaults0();
                part_defaults();
                // Puts the new row straight into edit mode; the cell is cleared and then set to
                // NaN so that the thickness field shows no value instead of 0.
                if (sn_lst_dgv.Rows.Count > 0)
                {
                    sn_lst_dgv.CurrentCell = sn_lst_dgv.Rows[0].Cells[0];
                    sn_lst_dgv.CurrentCell.Value = null;
                    sn_lst_dgv.BeginEdit(selectAll: true);
                    sn_lst_dgv.CurrentCell.Value = double.NaN;
                }
            }
        }
        else if (key == "sn_rem")
        {
            // Before removing a layer, the neighbouring seal layer is found (or else the layer
            // below, @int - 1) so that its seal can be kept consistent with the remaining
            // build-up.
            int num3 = ath_panel_seal_top(dtaFilePointer, @int);
            string val8 = "";
            DataItem dataItem4 = PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");
            if (num3 != -1)
            {
                dataItem.get(new object[] { num3, "SEAL", "NAME" }, ref val8);
            }
            else
            {
                num3 = @int - 1;
                dataItem.get(new object[] { @int - 1, "SEAL", "NAME" }, ref val8);
            }
            int val9 = 0;
            dataItem4.get(new object[] { val8, "SZR" }, ref val9);
            // An SZR value of 2 marks a seal tied to two layers; once one of them is removed the
            // seal is replaced by its associated ASSOC type.
            if (val9 == 2)
            {
                string val10 = "";
                dataItem4.get(new object[] { val8, "ASSOC" }, ref val10);
                dataItem.set(new object[] { num3, "SEAL", "NAME" }, val10);
            }
            dataItem.set(@int, null);
            // Renumbering closes the gap left by the removed key, which the "sn_add" branch relies
            // on, since it indexes layers by position.
            dataItem = ath_panel_sn_renumber(dataItem);
            int num4 = @int - 1;
            // After removal, key 0 and the new last key are the outer layers: the first layer
            // loses its edge side and the last one gets side 1. With only one layer remaining,
            // just the side on key 0 is cleared.
            if (keyList.Length > 2)
            {
                if (dataItem.get(new object[] { 0, "EASY" }) != null)
                {
                    dataItem.set(new object[] { 0, "EASY", "SIDE" }, null);
                }
                if (dataItem.get(new object[] { keyList.Length - 2, "EASY" }) != null)
                {
                    dataItem.set(new object[] { keyList.Length - 2, "EASY", "SIDE" }, 1);
                }
            }
            else if (keyList.Length == 2)
            {
                dataItem.set(new object[] { 0, "EASY", "SIDE" }, null);
            }
            baseNode.set("SN", dataItem);
            string val11 = "";
            dtaFilePointer.get(new object[] { "SN", num4, "MAT" }, ref val11);
            string val12 = "";
            dtaFilePointer.get(new object[] { "SN", num4, "SEAL", "TYPE" }, ref val12);
            ath_panel_seal_upd(dtaFilePointer, num4);
            defaults0();
            part_defaults();
        }
        else if (key == "edit")
        {
            DataItem dataItem5 = null;
            if (dataItem != null)
            {
                dataItem5 = dataItem.get(new object[] { @int, "GEN" });
            }
            if (dataItem5 == null)
            {
                dataItem5 = new DataItem();
            }
            string val13 = "";
            dataItem5.get("TYPE", ref val13);
            // Foil layers are always edited as a single ply, so SN is forced to 1 both before and
            // after the object editor runs.
            if (val13 == "FOLIE")
            {
                dataItem5.set("SN", 1);
            }
            DataItem dataItem6 = LspFcn.athObjEdit(dataItem5, 1);
            // An empty TYPE or a cancelled editor, which returns null, leaves the layer unchanged.
            if (val13.Length > 0 && dataItem6 != null)
            {
                if (val13 == "BLECH")
                {
                    Main.sheetCsGenRed(ref dataItem6);
                    val = Main.sheetCsMat0(dataItem6);
                    double val14 = 0.0;
                    // When no stored thickness exists yet, the sheet thickness comes in model
                    // units and is converted to the panel unit. When one exists it is overwritten
                    // with the converted value as well.
                    if (!baseNode.get(new object[] { "SN", @int, "D" }, ref val14))
                    {
                        Main.sheetCsD0(ref val14, dataItem6);
                        Main.acad_unit_cv(ref val14, lUnit.MODEL, unit);
                        baseNode.set(new object[] { "SN", @int, "D" }, val14);
                    }
                    else
                    {
                        Main.sheetCsD0(ref val14, dataItem6);
                        Main.acad_unit_cv(ref val14, lUnit.MODEL, unit);
                        baseNode.set(new object[] { "SN", @int, "D" }, val14);
                    }
                    baseNode.set(new object[] { "SN", @int, "MAT" }, val);
                    string val15 = "";
                    if (dataItem5.get("SUFFIX", ref val15))
                    {
                        dataItem6.set("SUFFIX", val15);
                    }
                }
                if (val13 == "FOLIE")
                {
                    if (dataItem6.get("D", ref val2))
                    {
                        baseNode.set(new object[] { "SN", @int, "D" }, val2);
                    }
                    if (dataItem6.get("MAT", ref val))
                    {
                        baseNode.set(new object[] { "SN", @int, "MAT" }, val);
                    }
                    string val16 = "";
                    if (dataItem5.get("SUFFIX", ref val16))
                    {
                        dataItem6.set("SUFFIX", val16);
                    }
                    else
                    {
                        dataItem6.set("SUFFIX", null);
                    }
                    dataItem6.set("SN", 1);
                }
                baseNode.set(new object[] { "SN", @int, "GEN" }, dataItem6);
                part_defaults();
            }
        }
        else if (key == "d")
        {
            double val17 = 0.0;
            int y = sn_lst_dgv.CurrentCellAddress.Y;
            sn_lst_dgv.getVal(y, 0, ref val17);
            // A thickness of 0 is rejected. Without a current layer, a nonzero thickness on a
            // valid panel (both Ename parts set) creates layer 1 instead.
            if (val17 != 0.0 && @int != -1)
            {
                dataItem.set(new object[] { @int, "D" }, val17);
                baseNode.set("SN", dataItem);
                if (val17 != val2)
                {
                    string val18 = "";
                    dtaFilePointer.get(new object[] { "SN", @int, "MAT" }, ref val18);
                    string val19 = "";
                    dtaFilePointer.get(new object[] { "SN", @int, "SEAL", "TYPE" }, ref val19);
                    int num5 = ath_panel_seal_top(dtaFilePointer, @int);
                    string val20 = "";
                    dtaFilePointer.get(new object[] { "SN", num5, "MAT" }, ref val20);
                    string val21 = "";
                    dtaFilePointer.get(new object[] { "SN", num5, "SEAL", "TYPE" }, ref val21);
                    // A changed thickness shifts the neighbouring seal. The first matching case
                    // applies: the layer itself if it is a sealed space, otherwise the seal above
                    // it, otherwise the seal of the next layer. The third test repeats the
                    // conditions of the second and so is never reached.
                    if (val18 == "SPACE" && val19 == "SEAL")
                    {
                        ath_panel_seal_upd(dtaFilePointer, @int);
                    }
                    else if (val18 == "SPACE" && num5 != -1)
                    {
                        ath_panel_seal_upd(dtaFilePointer, num5);
                    }
                    else if (val18 == "SPACE" && num5 != -1 && val20 == "SPACE" && val21 == "SEAL")
                    {
                        ath_panel_seal_upd(dtaFilePointer, num5);
                    }
                    else if (keyList.Length > @int)
                    {
                        int num6 = @int + 1;
                        num5 = ath_panel_seal_top(dtaFilePointer, num6);
                        if (num5 != -1)
                        {
                            ath_panel_seal_upd(dtaFilePointer, num5);
                        }
                    }
                    part_defaults();
                }
            }
            else if (val17 != 0.0 && e.e0 != 0L && e.e1 != 0L)
            {
                @int = 1;
                dataItem.set(new object[] { @int, "MAT" }, val);
                dataItem.set(new object[] { @int, "D" }, val17);
                baseNode.set("SN", dataItem);
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, @int);
                defaults0();
                part_defaults();
            }
        }
        else if (key == "dx")
        {
            double x = val6;
            int y2 = sn_lst_dgv.CurrentCellAddress.Y;
            int x2 = sn_lst_dgv.CurrentCellAddress.X;
            sn_lst_dgv.getVal(y2, x2, ref x);
            int num7 = @int - 1;
            // The value is written back so the cell shows the parsed, normalised number even when
            // nothing changed.
            sn_lst_dgv.setVal(y2, x2, x);
            if (x != val6)
            {
                baseNode.set(new object[] { "SN", @int, "DX" }, x);
                string val22 = "";
                dtaFilePointer.get(new object[] { "SN", num7, "MAT" }, ref val22);
                string val23 = "";
                dtaFilePointer.get(new object[] { "SN", num7, "SEAL", "TYPE" }, ref val23);
                if (val22 == "SPACE" && val23 == "SEAL")
                {
                    ath_panel_seal_upd(dtaFilePointer, num7);
                }
                part_defaults();
            }
        }
        else if (key == "dxe")
        {
            double val24 = 0.0;
            // DXE falls back to DX, so the end overhang equals the start overhang until it is set
            // on its own.
            if (!dataItem.get(new object[] { @int, "DXE" }, ref val24))
            {
                dataItem.get(new object[] { @int, "DX" }, ref val24);
            }
            double x3 = val24;
            int y3 = sn_lst_dgv.CurrentCellAddress.Y;
            int x4 = sn_lst_dgv.CurrentCellAddress.X;
            sn_lst_dgv.getVal(y3, x4, ref x3);
            if (val24 != x3)
            {
                baseNode.set(new object[] { "SN", @int, "DXE" }, x3);
                part_defaults();
            }
        }
        else if (key == "mat_tree")
        {
            if (keyList.Length != 0)
            {
                DlgEnvMatTree dlgEnvMatTree = new DlgEnvMatTree();
                string pString = "";
                Dlg.helpFind("~", ref pString);
                dlgEnvMatTree.helpFile = pString;
                dlgEnvMatTree.helpTopic = "~_MAT_SELECT";
                dlgEnvMatTree.filter = new string[0];
                dlgEnvMatTree.bFull = false;
                dlgEnvMatTree.bAll = true;
                int num8 = ath_panel_seal_top(dtaFilePointer, @int);
                string val25 = val;
                if (Dlg.MatTree(dlgEnvMatTree, ref val25) == 1 && val25 != val)
                {
                    // A sealed space layer that gets a different material has its SEAL data reset
                    // to a block generated from its thickness.
                    if (val == "SPACE")
                    {
                        string val26 = "";
                        dataItem.get(new object[] { @int, "SEAL", "TYPE" }, ref val26);
                        if (val26 == "SEAL")
                        {
                            DataItem value = ath_panel_klotz_gen(val2, null);
                            dataItem.set(new object[] { @int, "SEAL" }, value);
                        }
                    }
                    string val27 = "";
                    dataItem.get(new object[] { @int, "GEN", "SCONS" }, ref val27);
                    // A bonded edge (BOND) becomes SHEET once the new material supports edge
                    // processing.
                    if (val27 == "BOND" && Main.matEdgeEnable(val25))
                    {
                        dataItem.set(new object[] { @int, "GEN", "SCONS" }, "SHEET");
                    }
                    int val28 = -1;
                    // Space layers are stored as not evaluated (EVAL 0). For every other material
                    // EVAL is removed, which reads as evaluated by default.
                    if (val25 == "SPACE")
                    {
                        val28 = 0;
                    }
                    dataItem.set(new object[] { @int, "MAT" }, val25);
                    dataItem.set(new object[] { @int, "EVAL" }, (val28 != -1) ? val28 : ((int?)null));
                    dtaFilePointer.set("SN", dataItem);
                    // Materials without edge processing lose their EASY edge data.
                    if (!Main.matEdgeEnable(val25))
                    {
                        dtaFilePointer.set(new object[] { "SN", @int, "EASY" }, null);
                    }
                    if (num8 != -1)
                    {
                        ath_panel_seal_upd(dtaFilePointer, num8);
                    }
                    part_defaults();
                }
            }
        }
        else if (key == "is_sandwich")
        {
            if (is_sandwich_chk.Checked)
            {
                ath_panel_sandwich_sn_init(e, @int);
            }
            else
            {
                string[] array = new string[3] { "SW_D", "SW_T", "SW_ANG" };
                foreach (string key2 in array)
                {
                    baseNode.set(new object[] { "SN", @int, key2 }, null);
                }
            }
            part_defaults();
        }
        else if (key == "sw_t")
        {
            DataItem dataItem7 = null;
            if (dataItem != null)
            {
                dataItem7 = dataItem.get(new object[] { @int, "GEN" });
            }
            double val30 = 0.0;
            Main.sheetCsR0(ref val30, dataItem7);
            double val31 = 0.0;
            sw_t_tb.getVal(ref val31);
            // The sandwich edge height must be at least the layer thickness plus the sheet's R0
            // value. Example: thickness 3 and R0 2 raise an input of 4 to 5.
            val31 = Math.Max(val31, val2 + val30);
            sw_t_tb.setVal(val31);
            if (val31 != val3)
            {
                baseNode.set(new object[] { "SN", @int, "SW_T" }, val31);
                part_defaults();
            }
        }
        else if (key == "sw_d")
        {
            DataItem dataItem8 = null;
            if (dataItem != null)
            {
                dataItem8 = dataItem.get(new object[] { @int, "GEN" });
            }
            double val32 = 0.0;
            Main.sheetCsR0(ref val32, dataItem8);
            double val33 = 0.0;
            sw_d_tb.getVal(ref val33);
            // The sandwich depth must cover twice the thickness plus twice R0. Example: thickness
            // 3 and R0 2 give a minimum of 10.
            val33 = Math.Max(val33, val2 + val2 + val32 + val32);
            sw_d_tb.setVal(val33);
            if (val33 != val4)
            {
                baseNode.set(new object[] { "SN", @int, "SW_D" }, val33);
                part_defaults();
            }
        }
        else if (key == "sw_ang")
        {
            val5 = 0.0;
            dtaFilePointer.get(new object[] { "SN", @int, "SW_ANG" }, ref val5);
            double val34 = val5;
            sw_ang_tb.getVal(ref val34);
            // The sandwich angle is capped at pi/4, which is 45 degrees in radians; there is no
            // lower bound.
            val34 = Math.Min(Math.PI / 4.0, val34);
            sw_ang_tb.setVal(val34);
            if (val34 != val5)
            {
                baseNode.set(new object[] { "SN", @int, "SW_ANG" }, val34);
                part_defaults();
            }
        }
        else if (key == "eval")
        {
            int val35 = 1;
            dataItem.get(new object[] { @int, "EVAL" }, ref val35);
            dtaFilePointer.set(new object[] { "SN", @int, "EVAL" }, eval_chk.Checked ? 1 : 0);
            part_defaults();
        }
        DtaFilePointer.close(ref baseNode);
        DtaFilePointer.close(ref dtaFilePointer);
    }

    public void part_defaults()
    {
        part_defaults(dgv_updated: false);
    }

    public void part_defaults(bool dgv_updated)
    {
        // Must be reset at the end; every path through this method reaches the last line, since it
        // has no early return.
        m_defaults_is_running = true;
        Ename e = new Ename();
        DtaFilePointer dtaFilePointer = new DtaFilePointer();
        if (Main.editObj(ref e, "PANEL"))
        {
            dtaFilePointer = DtaFilePointer.open(DtaType.Obj, DtaFilePointer.kReadWrite, e, null);
        }
        DtaFilePointer baseNode = DtaFilePointer.open(DtaType.BaseNode, DtaFilePointer.kReadWrite, e);
        // Regenerates the layer data before it is read, so the list shows the current state.
        ath_panel_sn_gen(e);
        DataItem dataItem = dtaFilePointer.get("SN") ?? new DataItem();
        ath_panel_resin_enable_chk(dataItem);
        dtaFilePointer.set("SN", dataItem);
        object[] keyList = new object[0];
        dataItem?.getKeyList(ref keyList);
        keyList = CplArray.Remove(keyList, "");
        Array.Sort(keyList);
        int @int = -1;
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref @int);
        if (keyList.Length != 0 && !CplArray.Contains(keyList, @int))
        {
            @int = (int)keyList[0];
        }
        string val = "AL";
        if (@int != -1)
        {
            dataItem.get(new object[] { @int, "MAT" }, ref val);
        }
        double val2 = 0.0;
        dtaFilePointer?.get("REF", ref val2);
        double val3 = 0.0;
        bool flag = false;
        if (@int != -1)
        {
            flag = dataItem.get(new object[] { @int, "DX" }, ref val3);
        }
        double val4 = val3;
        // A missing DXE is filled in from DX and saved, so a stored end overhang exists from then
        // on.
        if (@int != -1 && !dataItem.get(new object[] { @int, "DXE" }, ref val4) && flag)
        {
            dataItem.set(new object[] { @int, "DXE" }, val3);
            dtaFilePointer.set(new object[] { "SN", @int, "DXE" }, val3);
        }
        double val5 = 0.0;
        if (@int != -1 && dataItem != null && !dataItem.get(new object[] { @int, "D" }, ref val5))
        {
            DataKey key = new DataKey();
            key.set(new object[] { @int, "GEN" });
            DataItem value = dataItem.get(key);
            Main.sheetCsD0(ref val5, value);
        }
        bool val6 = false;
        bool val7 = false;
        bool val8 = false;
        double val9 = 0.0;
        double val10 = 0.0;
        double val11 = 0.0;
        if (@int != -1)
        {
            val6 = dtaFilePointer.get(new object[] { "SN", @int, "SW_T" }, ref val9);
            val7 = dtaFilePointer.get(new object[] { "SN", @int, "SW_D" }, ref val10);
            val8 = dtaFilePointer.get(new object[] { "SN", @int, "SW_ANG" }, ref val11);
        }
        bool flag2 = val6 && val7 && val8;
        bool val12 = false;
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "IS_GLPK" }, ref val12);
        Ename val13 = new Ename();
        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "E" }, ref val13))
        {
            val12 = true;
        }
        int val14 = 0;
        if (@int != -1 && !dataItem.get(new object[] { @int, "EVAL" }, ref val14))
        {
            // A layer without an EVAL entry counts as evaluated (1).
            val14 = ((@int != -1) ? 1 : 0);
        }
        bool val15 = false;
        bool flag3 = @int != -1;
        bool flag4 = ath_panel_sandwich_enable(e).Length != 0;
        bool val16 = Main.matEdgeEnable(val);
        bool flag5 = false;
        if (keyList.Length != 0)
        {
            flag5 = @int == (int)keyList[0] || @int == (int)keyList[keyList.Length - 1];
        }
        // The sandwich box is enabled only for an outer layer (the first or last key) of a panel
        // that allows sandwich edges and whose material supports edge processing.
        val15 = flag3 && flag4 && val16 && flag5;
        lUnit val17 = Main.acadUnitGet();
        Main.lobjUnit(dtaFilePointer.get(null), ref val17);
        if (@int != -1)
        {
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, @int);
        }
        string arg = "";
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "CNS" }, ref arg);
        ArrayList arrayList = new ArrayList();
        // The CNS setting decides which overhang columns are shown: V shows left and right, L only
        // left, R only right. Any other value shows a single overhang column. The number passed to
        // ath_panel_sn_lst selects the matching row layout.
        if (val12 && arg == "V")
        {
            arrayList = ath_panel_sn_lst(dtaFilePointer.get(null), ges: false, 13);
        }
        else if (val12 && arg == "L")
        {
            arrayList = ath_panel_sn_lst(dtaFilePointer.get(null), ges: false, 5);
        }
        else if (val12 && arg == "R")
        {
            arrayList = ath_panel_sn_lst(dtaFilePointer.get(null), ges: false, 9);
        }
        else
        {
            arrayList = ath_panel_sn_lst(dtaFilePointer.get(null), ges: false, 5);
        }
        // Columns are rebuilt only when asked for; otherwise the existing rows are updated in
        // place and the rows beyond the list are removed.
        if (dgv_updated)
        {
            CplColumnProp cplColumnProp = new CplColumnProp();
            cplColumnProp.baseUnits = val17;
            cplColumnProp.format = Main.lunits();
            cplColumnProp.type = CplDataGridView.DataType.kFloat;
            cplColumnProp.prec = 2;
            cplColumnProp.flag = 79;
            cplColumnProp.align = CplColumnProp.ColumnAlign.A_MiddleCenter;
            sn_lst_dgv.Clear();
            sn_lst_dgv.InsertColumn(Main.msgGet("ATH_DCL_ST3D_081", "Schicht"), 70, CplDataGridView.ColumnType.kTextbox, null, cplColumnProp);
            if (val12 && arg == "V")
            {
                cplColumnProp.flag = 73;
                sn_lst_dgv.InsertColumn(Main.msgGet("ATH_PANEL_015", "Überstand links"), new object[3]
                {
                    DataGridViewAutoSizeColumnMode.Fill,
                    50,
                    70
                }, CplDataGridView.ColumnType.kTextbox, null, cplColumnProp);
                sn_lst_dgv.InsertColumn(Main.msgGet("ATH_PANEL_016", "Überstand rechts"), new object[3]
                {
                    DataGridViewAutoSizeColumnMode.Fill,
                    50,
                    70
                }, CplDataGridView.ColumnType.kTextbox, null, cplColumnProp);
            }
            else if (val12 && arg == "L")
            {
                cplColumnProp.flag = 73;
                sn_lst_dgv.InsertColumn(Main.msgGet("ATH_PANEL_015", "Überstand links"), new object[3]
                {
                    DataGridViewAutoSizeColumnMode.Fill,
                    50,
                    70
                }, CplDataGridView.ColumnType.kTextbox, null, cplColumnProp);
            }
            else if (val12 && arg == "R")
            {
                cplColumnProp.flag = 73;
                sn_lst_dgv.InsertColumn(Main.msgGet("ATH_PANEL_016", "Überstand rechts"), new object[3]
                {
                    DataGridViewAutoSizeColumnMode.Fill,
                    50,
                    70
                }, CplDataGridView.ColumnType.kTextbox, null, cplColumnProp);
            }
            else
            {
                cplColumnProp.flag = 73;
                sn_lst_dgv.InsertColumn(Main.msgGet("ATH_PANEL_017", "Überstand"), new object[3]
                {
                    DataGridViewAutoSizeColumnMode.Fill,
                    50,
                    70
                }, CplDataGridView.ColumnType.kTextbox, null, cplColumnProp);
            }
            cplColumnProp.flag = 0;
            cplColumnProp.type = CplDataGridView.DataType.kString;
            cplColumnProp.align = CplColumnProp.ColumnAlign.A_MiddleLeft;
            sn_lst_dgv.InsertColumn(Main.msgGet("ATH_DCL_ST3D_036", "Material"), new object[3]
            {
                DataGridViewAutoSizeColumnMode.Fill,
                50,
                120
            }, CplDataGridView.ColumnType.kTextbox, null, cplColumnProp);
        }
        for (int row = 0; row < arrayList.Count; row++)
        {
            sn_lst_dgv.UpdateLine(row, (object[])arrayList[row]);
        }
        sn_lst_dgv.RemoveLinesFrom(arrayList.Count);
        int num = (CplArray.Contains(keyList, @int) ? CplArray.IndexOf(keyList, @int) : (-1));
        if (num != -1 && !rowChanged)
        {
            sn_lst_dgv.CurrentCell = sn_lst_dgv.Rows[num].Cells[0];
            sn_lst_dgv.Rows[num].Selected = true;
        }
        double num2 = 0.0;
        double num3 = 0.0;
        // num2 is the pure layer thickness; num3 adds the sandwich depths. The second label is
        // shown only when the two differ.
        foreach (object obj in keyList)
        {
            double val18 = 0.0;
            dataItem.get(new object[] { obj, "D" }, ref val18);
            num2 += val18;
            num3 += val18;
            double val19 = 0.0;
            dataItem.get(new object[] { obj, "SW_D" }, ref val19);
            num3 += val19;
        }
        baseNode?.set("D", num2);
        string text = "";
        double val20 = num2;
        Main.acad_unit_cv(ref val20, val17);
        Methods.LabelFormatVal(ref text, val20, "kFloat", 1, Main.lunits(), false);
        gd_lbl.Text = text;
        if (num2 != num3)
        {
            text = "";
            double val21 = num3;
            Main.acad_unit_cv(ref val21, val17);
            Methods.LabelFormatVal(ref text, val21, "kFloat", 1, Main.lunits(), false);
            gds_lbl.Text = text;
        }
        else
        {
            gds_lbl.Text = "";
        }
        if (keyList.Length != 0)
        {
            sn_rem_context_item.Enabled = true;
            edit_context_item.Enabled = true;
            mat_tree_context_item.Enabled = true;
            for (int j = 0; j < sn_lst_dgv.RowCount; j++)
            {
                sn_lst_dgv.setReadOnly(j, 1, @int == -1);
            }
            eval_chk.Checked = val14 == 1;
            defaults0();
            is_sandwich_chk.Enabled = val15;
            string val22 = "";
            dataItem.get(new object[] { @int, "GEN", "SCONS" }, ref val22);
            for (int k = 0; k < sn_lst_dgv.RowCount; k++)
            {
                // The thickness column is locked for a bonded layer (BOND).
                sn_lst_dgv.setReadOnly(k, 0, @int != -1 && val22 == "BOND");
            }
            if (flag2)
            {
                is_sandwich_chk.Checked = true;
                sw_t_tb.setVal(val9);
                sw_t_tb.Enabled = true;
                sw_d_tb.setVal(val10);
                sw_d_tb.Enabled = true;
                sw_ang_tb.setVal(val11);
                sw_ang_tb.Enabled = true;
            }
            else
            {
                is_sandwich_chk.Checked = false;
                sw_t_tb.Text = "";
                sw_t_tb.Enabled = false;
                sw_d_tb.Text = "";
                sw_d_tb.Enabled = false;
                sw_ang_tb.Text = "";
                sw_ang_tb.Enabled = false;
            }
            eval_chk.Enabled = true;
        }
        else
        {
            sn_rem_context_item.Enabled = false;
            edit_context_item.Enabled = false;
            mat_tree_context_item.Enabled = false;
            for (int l = 0; l < sn_lst_dgv.RowCount; l++)
            {
                sn_lst_dgv.setReadOnly(l, 0, readOnly: true);
            }
            for (int m = 0; m < sn_lst_dgv.RowCount; m++)
            {
                sn_lst_dgv.setReadOnly(m, 1, readOnly: true);
            }
            for (int n = 0; n < sn_lst_dgv.RowCount; n++)
            {
                sn_lst_dgv.setReadOnly(n, 2, readOnly: true);
            }
            is_sandwich_chk.Checked = false;
            is_sandwich_chk.Enabled = false;
            sw_t_tb.Text = "";
            sw_t_tb.Enabled = false;
            sw_d_tb.Text = "";
            sw_d_tb.Enabled = false;
            sw_ang_tb.Text = "";
            sw_ang_tb.Enabled = false;
            eval_chk.Enabled = false;
        }
        bool flag6 = false;
        // Bit 1 of this result means a space layer on the outside, bit 2 means two neighbouring
        // space layers. The messages below are checked in order of importance, and only the first
        // one is shown.
        int num4 = ath_panel_space_chk(dtaFilePointer);
        foreach (int num5 in keyList)
        {
            int val23 = -1;
            dataItem.get(new object[] { num5, "EVAL" }, ref val23);
            // A missing EVAL reads as -1 here, which also counts as evaluated.
            if (val23 != 0)
            {
                flag6 = true;
            }
        }
        string val24 = "";
        MatMgr matMgr = new MatMgr();
        if (keyList.Length == 0)
        {
            msg_lbl.Text = Main.msgGet("ATH_PANEL_010", "Keine Schichten definiert");
            error_pb.Visible = true;
        }
        else if (1 == (num4 & 1))
        {
            val24 = matMgr.matLabel(mat: "SPACE") + " " + Main.msgGet("ATH_PANEL_011", "als äußere Schicht");
            msg_lbl.Text = val24;
            error_pb.Visible = true;
        }
        else if (2 == (num4 & 2))
        {
            val24 = matMgr.matLabel(mat: "SPACE") + " " + Main.msgGet("ATH_PANEL_012", "als benachbarte Schicht");
            msg_lbl.Text = val24;
            error_pb.Visible = true;
        }
        else if (!flag6)
        {
            msg_lbl.Text = Main.msgGet("ATH_PANEL_013", "Keine auswertbare Schicht");
            error_pb.Visible = true;
        }
        else if (Main.acadUnitGet() != val17)
        {
            msg_lbl.Text = Main.msgGet("ATH_PANEL_018", "Einheit Baugruppe") + ": " + Main.acadUnits()[(int)val17];
            error_pb.Visible = true;
        }
        else
        {
            msg_lbl.Text = "";
            error_pb.Visible = false;
        }
        image();
        DtaFilePointer.close(ref baseNode);
        DtaFilePointer.close(ref dtaFilePointer);
        m_defaults_is_running = false;
    }
}
