/*
 * Applies one edit from the panel dialog to the selected panel's layer list, stored under "SN",
 * and redraws the dialog from the stored data. part_action resolves the current layer number, runs
 * the branch named by its key and writes the result back. part_defaults then rebuilds the layer
 * grid, the thickness totals, the sandwich and evaluation controls and the status message. The two
 * methods share the current layer number through the "*PANEL_EDIT*"/"SNR" config entry. They also
 * share m_defaults_is_running, which part_defaults sets while it runs so that control events it
 * raises are ignored by part_action. Each method opens an object pointer and a base-node pointer
 * on the edited panel and closes both before returning.
 */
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
    /// Handles the key of the control or context-menu item that fired: sn_lst, sn_add, sn_rem,
    /// edit, d, dx, dxe, mat_tree, is_sandwich, sw_t, sw_d, sw_ang or eval. Any other key only
    /// reads the data and closes the pointers.
    /// </summary>
    public void part_action(string key)
    {
        // part_defaults sets grid cells and checkboxes, which raises their change events.
        // Returning here keeps those updates from being handled as user edits. This return comes
        // before any pointer is opened, so nothing needs closing.
        if (m_defaults_is_running)
        {
            return;
        }
        // When editObj finds no panel, e keeps its default value and dtaFilePointer stays the
        // unopened instance created here.
        Ename e = new Ename();
        DtaFilePointer dtaFilePointer = new DtaFilePointer();
        if (Main.editObj(ref e, "PANEL"))
        {
            dtaFilePointer = DtaFilePointer.open(DtaType.Obj, DtaFilePointer.kReadWrite, e, null);
        }
        // The base node is opened on the same object e, and most branches below write through it.
        DtaFilePointer baseNode = DtaFilePointer.open(DtaType.BaseNode, DtaFilePointer.kReadWrite, e);
        // The unit starts as PAPER and falls back to the drawing unit when the object stores no
        // INSUNIT. It is used only by the BLECH case of "edit" to convert the sheet thickness.
        lUnit unit = lUnit.PAPER;
        if (!dtaFilePointer.lobjGet(new object[] { "", "INSUNIT" }, ref unit))
        {
            unit = Main.acadUnitGet();
        }
        // A missing SN entry gives an empty DataItem, so keyList stays empty and "sn_add" takes
        // its first-layer path.
        DataItem snData = dtaFilePointer.get("SN") ?? new DataItem();
        object[] keyList = new object[0];
        snData?.getKeyList(ref keyList);
        // Dropping the empty key leaves only layer numbers. Sorting puts the lowest first, so
        // keyList[0] is the first layer. The (int) casts below rely on these keys being ints.
        keyList = CplArray.Remove(keyList, "");
        Array.Sort(keyList);
        int snr = -1;
        // The stored number is replaced by the lowest key when it is not a present layer. Example:
        // keys 0, 1, 2 with a stored 5 give snr 0. With no layers, snr keeps the config value, or
        // -1 when none is stored.
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);
        if (keyList.Length != 0 && !CplArray.Contains(keyList, snr))
        {
            snr = (int)keyList[0];
        }
        string[] matNames = new string[0];
        // matNames receives every material name. It is only used to choose the default material
        // below.
        new MatMgr().matDrawAll(ref matNames, all: true);
        // curMat is the current layer's material. Without a current layer it is GLASS when that
        // material exists, otherwise AL, and it becomes the material of a newly created first
        // layer.
        string curMat = "";
        if (snr != -1)
        {
            dtaFilePointer.get(new object[] { "SN", snr, "MAT" }, ref curMat);
        }
        else if (CplArray.Contains(matNames, "GLASS"))
        {
            curMat = "GLASS";
        }
        else
        {
            curMat = "AL";
        }
        double thickness = 0.0;
        // thickness is the current layer thickness before any change; the "d" branch compares against
        // it to detect an actual edit, and the sandwich branches use it as a lower bound.
        snData.get(new object[] { snr, "D" }, ref thickness);
        // The layer counts as sandwich only when all three values SW_T, SW_D and SW_ANG are stored
        // on it. A partial set is treated as no sandwich.
        double swT = 0.0;
        bool hasSwT = dtaFilePointer.get(new object[] { "SN", snr, "SW_T" }, ref swT);
        double swD = 0.0;
        bool hasSwD = dtaFilePointer.get(new object[] { "SN", snr, "SW_D" }, ref swD);
        double swAng = 0.0;
        bool hasSwAng = dtaFilePointer.get(new object[] { "SN", snr, "SW_ANG" }, ref swAng);
        bool isSandwich = hasSwT && hasSwD && hasSwAng;
        // dx is the overhang before the edit; the "dx" branch writes only when the new value
        // differs.
        double dx = 0.0;
        snData.get(new object[] { snr, "DX" }, ref dx);
        if (key == "sn_lst")
        {
            // Grid rows follow the sorted keyList, so a row index maps directly to a layer key.
            // Row -1 selects the first key. A row beyond the key count leaves snr unchanged.
            int row = m_curRow;
            if (keyList.Length > row && keyList.Length != 0)
            {
                snr = ((row != -1) ? ((int)keyList[row]) : ((int)keyList[0]));
            }
            // Storing the number in config is how part_defaults learns the new selection, because
            // it reads SNR rather than taking a parameter.
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, snr);
            part_defaults();
        }
        else if (key == "sn_add")
        {
            // Inserts a new layer right after the current one by copying every layer into
            // newSnData under new keys. Example with keys 0,1,2 and current layer 1: layer 0 goes
            // to 0, layer 1 to 1, the copy of layer 1 to 2, and layer 2 to 3. The copy becomes the
            // new current layer.
            if (keyList.Length != 0)
            {
                // newKey is the next free key in the rebuilt list. Once the current layer has been
                // stored twice, it runs one ahead of i.
                int newKey = 0;
                DataItem newSnData = new DataItem();
                int newSnr = -1;
                for (int i = 0; i < keyList.Length; i++)
                {
                    DataItem layer = snData.get(i);
                    if (layer != null)
                    {
                        newSnData.set(newKey, layer);
                    }
                    newKey++;
                    if (snr != i)
                    {
                        continue;
                    }
                    // The first layer is stored at its own key first; its SW_T, SW_D and SW_ANG
                    // entries are then cleared before the same layer is stored again at newKey as
                    // the copy.
                    if (i == 0 && isSandwich)
                    {
                        layer.set("SW_T", null);
                        layer.set("SW_D", null);
                        layer.set("SW_ANG", null);
                    }
                    if (layer != null)
                    {
                        newSnData.set(newKey, layer);
                        // With a single layer that has an EASY entry, the copy becomes the last
                        // layer and gets EASY SIDE 1. "sn_rem" gives side 1 to the last layer in
                        // the same way.
                        if (keyList.Length == 1 && layer.get("EASY") != null)
                        {
                            newSnData.set(new object[] { newKey, "EASY", "SIDE" }, 1);
                        }
                    }
                    // When the last layer is duplicated, the layer at newKey - 1 is no longer
                    // outermost, so its sandwich values are cleared instead.
                    if (i == keyList.Length - 1 && isSandwich)
                    {
                        newSnData.set(new object[] { newKey - 1, "SW_T" }, null);
                        newSnData.set(new object[] { newKey - 1, "SW_D" }, null);
                        newSnData.set(new object[] { newKey - 1, "SW_ANG" }, null);
                    }
                    // newSnr holds the copy's key so that the config selection moves to the new
                    // layer.
                    newSnr = newKey;
                    newKey++;
                }
                newSnData.sort();
                // The whole SN list on the base node is replaced by the rebuilt one.
                baseNode.set("SN", newSnData);
                if (newSnr != -1)
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, newSnr);
                }
                // As in the other branches that create or remove layers, defaults0 runs before
                // part_defaults.
                defaults0();
                part_defaults();
            }
            else
            {
                // With no layers, the first layer gets key 1, material curMat and thickness 0, and
                // no EASY SIDE is kept on key 0.
                snr = 1;
                snData = new DataItem();
                snData.set(new object[] { snr, "MAT" }, curMat);
                double newThickness = 0.0;
                snData.set(new object[] { snr, "D" }, newThickness);
                snData.set(new object[] { 0, "EASY", "SIDE" }, null);
                baseNode.set("SN", snData);
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, snr);
                defaults0();
                part_defaults();
                // The first thickness cell is opened for editing with its text selected, so a
                // value can be typed at once. The cell is cleared and then set to NaN while in
                // edit mode.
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
            // below, snr - 1) so that its seal can be kept consistent with the remaining
            // build-up.
            int sealLayer = ath_panel_seal_top(dtaFilePointer, snr);
            string sealName = "";
            // sealList is the seal table looked up by seal name. Its SZR and ASSOC entries drive
            // the replacement below.
            DataItem sealList = PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");
            if (sealLayer != -1)
            {
                snData.get(new object[] { sealLayer, "SEAL", "NAME" }, ref sealName);
            }
            else
            {
                sealLayer = snr - 1;
                snData.get(new object[] { snr - 1, "SEAL", "NAME" }, ref sealName);
            }
            // A seal whose SZR entry is 2 is swapped for the seal named in its ASSOC entry. Any
            // other SZR, including 0 for an unknown name, keeps the current seal name.
            int szr = 0;
            sealList.get(new object[] { sealName, "SZR" }, ref szr);
            if (szr == 2)
            {
                string assocSeal = "";
                sealList.get(new object[] { sealName, "ASSOC" }, ref assocSeal);
                snData.set(new object[] { sealLayer, "SEAL", "NAME" }, assocSeal);
            }
            // Setting the key to null removes the layer, and ath_panel_sn_renumber closes the gap
            // in the numbering.
            snData.set(snr, null);
            snData = ath_panel_sn_renumber(snData);
            // belowSnr is taken from the removed layer's old number. The later MAT and SEAL reads
            // and the seal update use this key in the renumbered list.
            int belowSnr = snr - 1;
            // After removal, key 0 and the new last key are the outer layers: the first layer
            // loses its edge side and the last one gets side 1. With only one layer remaining,
            // just the side on key 0 is cleared.
            if (keyList.Length > 2)
            {
                if (snData.get(new object[] { 0, "EASY" }) != null)
                {
                    snData.set(new object[] { 0, "EASY", "SIDE" }, null);
                }
                if (snData.get(new object[] { keyList.Length - 2, "EASY" }) != null)
                {
                    snData.set(new object[] { keyList.Length - 2, "EASY", "SIDE" }, 1);
                }
            }
            else if (keyList.Length == 2)
            {
                snData.set(new object[] { 0, "EASY", "SIDE" }, null);
            }
            baseNode.set("SN", snData);
            string belowMat = "";
            dtaFilePointer.get(new object[] { "SN", belowSnr, "MAT" }, ref belowMat);
            string belowSealType = "";
            dtaFilePointer.get(new object[] { "SN", belowSnr, "SEAL", "TYPE" }, ref belowSealType);
            // The seal update runs after the new list has been written to baseNode.
            ath_panel_seal_upd(dtaFilePointer, belowSnr);
            defaults0();
            part_defaults();
        }
        else if (key == "edit")
        {
            // gen is the current layer's generator data. An empty DataItem stands in when there is
            // none, so TYPE reads as empty and no change is saved.
            DataItem gen = null;
            if (snData != null)
            {
                gen = snData.get(new object[] { snr, "GEN" });
            }
            if (gen == null)
            {
                gen = new DataItem();
            }
            string genType = "";
            gen.get("TYPE", ref genType);
            // For FOLIE, SN is set to 1 before editing, and it is set to 1 again on the result
            // below.
            if (genType == "FOLIE")
            {
                gen.set("SN", 1);
            }
            // Data changes only when gen has a TYPE and the edit returns a non-null result.
            DataItem editedGen = LspFcn.athObjEdit(gen, 1);
            if (genType.Length > 0 && editedGen != null)
            {
                if (genType == "BLECH")
                {
                    // For BLECH the edited generator is first reduced by sheetCsGenRed, and the
                    // layer material is then derived from the reduced data.
                    Main.sheetCsGenRed(ref editedGen);
                    curMat = Main.sheetCsMat0(editedGen);
                    double sheetD = 0.0;
                    // When no stored thickness exists yet, the sheet thickness comes in model
                    // units and is converted to the panel unit. When one exists it is overwritten
                    // with the converted value as well.
                    if (!baseNode.get(new object[] { "SN", snr, "D" }, ref sheetD))
                    {
                        Main.sheetCsD0(ref sheetD, editedGen);
                        Main.acad_unit_cv(ref sheetD, lUnit.MODEL, unit);
                        baseNode.set(new object[] { "SN", snr, "D" }, sheetD);
                    }
                    else
                    {
                        Main.sheetCsD0(ref sheetD, editedGen);
                        Main.acad_unit_cv(ref sheetD, lUnit.MODEL, unit);
                        baseNode.set(new object[] { "SN", snr, "D" }, sheetD);
                    }
                    baseNode.set(new object[] { "SN", snr, "MAT" }, curMat);
                    // The suffix of the generator before editing is carried over to the edited one
                    // when present.
                    string suffix = "";
                    if (gen.get("SUFFIX", ref suffix))
                    {
                        editedGen.set("SUFFIX", suffix);
                    }
                }
                if (genType == "FOLIE")
                {
                    // Thickness and material are copied to the layer only when the edited foil
                    // data contains them. Otherwise the stored values stay.
                    if (editedGen.get("D", ref thickness))
                    {
                        baseNode.set(new object[] { "SN", snr, "D" }, thickness);
                    }
                    if (editedGen.get("MAT", ref curMat))
                    {
                        baseNode.set(new object[] { "SN", snr, "MAT" }, curMat);
                    }
                    // For FOLIE a missing suffix on the original generator also removes any suffix
                    // on the edited one.
                    string suffix = "";
                    if (gen.get("SUFFIX", ref suffix))
                    {
                        editedGen.set("SUFFIX", suffix);
                    }
                    else
                    {
                        editedGen.set("SUFFIX", null);
                    }
                    editedGen.set("SN", 1);
                }
                // The edited generator is stored for every non-empty TYPE, not only BLECH and
                // FOLIE, and the grid is redrawn.
                baseNode.set(new object[] { "SN", snr, "GEN" }, editedGen);
                part_defaults();
            }
        }
        else if (key == "d")
        {
            double newThickness = 0.0;
            // The thickness comes from column 0 of the current grid row. A value of 0 is ignored.
            int row = sn_lst_dgv.CurrentCellAddress.Y;
            sn_lst_dgv.getVal(row, 0, ref newThickness);
            // snr is -1 only when there are no layers and no valid stored selection; that case
            // falls to the branch that creates the first layer.
            if (newThickness != 0.0 && snr != -1)
            {
                snData.set(new object[] { snr, "D" }, newThickness);
                baseNode.set("SN", snData);
                // Seals are recomputed only when the thickness really changed. The checks run in
                // order, and the first one that matches does the update.
                if (newThickness != thickness)
                {
                    string layerMat = "";
                    dtaFilePointer.get(new object[] { "SN", snr, "MAT" }, ref layerMat);
                    string layerSealType = "";
                    dtaFilePointer.get(new object[] { "SN", snr, "SEAL", "TYPE" }, ref layerSealType);
                    int sealLayer = ath_panel_seal_top(dtaFilePointer, snr);
                    string sealLayerMat = "";
                    dtaFilePointer.get(new object[] { "SN", sealLayer, "MAT" }, ref sealLayerMat);
                    string sealLayerSealType = "";
                    dtaFilePointer.get(new object[] { "SN", sealLayer, "SEAL", "TYPE" }, ref sealLayerSealType);
                    if (layerMat == "SPACE" && layerSealType == "SEAL")
                    {
                        ath_panel_seal_upd(dtaFilePointer, snr);
                    }
                    else if (layerMat == "SPACE" && sealLayer != -1)
                    {
                        ath_panel_seal_upd(dtaFilePointer, sealLayer);
                    }
                    else if (layerMat == "SPACE" && sealLayer != -1 && sealLayerMat == "SPACE" && sealLayerSealType == "SEAL")
                    {
                        ath_panel_seal_upd(dtaFilePointer, sealLayer);
                    }
                    else if (keyList.Length > snr)
                    {
                        int nextSnr = snr + 1;
                        sealLayer = ath_panel_seal_top(dtaFilePointer, nextSnr);
                        if (sealLayer != -1)
                        {
                            ath_panel_seal_upd(dtaFilePointer, sealLayer);
                        }
                    }
                    part_defaults();
                }
            }
            else if (newThickness != 0.0 && e.e0 != 0L && e.e1 != 0L)
            {
                snr = 1;
                snData.set(new object[] { snr, "MAT" }, curMat);
                snData.set(new object[] { snr, "D" }, newThickness);
                baseNode.set("SN", snData);
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, snr);
                defaults0();
                part_defaults();
            }
        }
        else if (key == "dx")
        {
            // newDx starts at the stored value, so an unchanged cell compares equal and nothing is
            // written. The value read is set back into the same cell.
            double newDx = dx;
            int row = sn_lst_dgv.CurrentCellAddress.Y;
            int col = sn_lst_dgv.CurrentCellAddress.X;
            sn_lst_dgv.getVal(row, col, ref newDx);
            int belowSnr = snr - 1;
            sn_lst_dgv.setVal(row, col, newDx);
            if (newDx != dx)
            {
                baseNode.set(new object[] { "SN", snr, "DX" }, newDx);
                string belowMat = "";
                dtaFilePointer.get(new object[] { "SN", belowSnr, "MAT" }, ref belowMat);
                string belowSealType = "";
                dtaFilePointer.get(new object[] { "SN", belowSnr, "SEAL", "TYPE" }, ref belowSealType);
                // A change in overhang updates the seal of the layer below only when that layer is
                // SPACE with seal type SEAL.
                if (belowMat == "SPACE" && belowSealType == "SEAL")
                {
                    ath_panel_seal_upd(dtaFilePointer, belowSnr);
                }
                part_defaults();
            }
        }
        else if (key == "dxe")
        {
            double dxe = 0.0;
            // Without a stored DXE, the end overhang falls back to DX, so the first edit compares
            // against the overhang shown. part_defaults seeds DXE from DX in the same way.
            if (!snData.get(new object[] { snr, "DXE" }, ref dxe))
            {
                snData.get(new object[] { snr, "DX" }, ref dxe);
            }
            double newDxe = dxe;
            int row = sn_lst_dgv.CurrentCellAddress.Y;
            int col = sn_lst_dgv.CurrentCellAddress.X;
            sn_lst_dgv.getVal(row, col, ref newDxe);
            if (dxe != newDxe)
            {
                baseNode.set(new object[] { "SN", snr, "DXE" }, newDxe);
                part_defaults();
            }
        }
        else if (key == "mat_tree")
        {
            // The material dialog opens only when at least one layer exists.
            if (keyList.Length != 0)
            {
                DlgEnvMatTree dlgEnvMatTree = new DlgEnvMatTree();
                string pString = "";
                // The help file for "~" and the "~_MAT_SELECT" topic are passed to the material
                // tree dialog.
                Dlg.helpFind("~", ref pString);
                dlgEnvMatTree.helpFile = pString;
                dlgEnvMatTree.helpTopic = "~_MAT_SELECT";
                dlgEnvMatTree.filter = new string[0];
                dlgEnvMatTree.bFull = false;
                dlgEnvMatTree.bAll = true;
                // The seal layer is found before the material changes, so its seal can be updated
                // afterwards.
                int sealLayer = ath_panel_seal_top(dtaFilePointer, snr);
                string newMat = curMat;
                // Data changes only when MatTree returns 1 and a different material was chosen.
                if (Dlg.MatTree(dlgEnvMatTree, ref newMat) == 1 && newMat != curMat)
                {
                    // When a SPACE layer with seal type SEAL gets another material, its SEAL entry
                    // is replaced by the one built by ath_panel_klotz_gen from the current
                    // thickness.
                    if (curMat == "SPACE")
                    {
                        string sealType = "";
                        snData.get(new object[] { snr, "SEAL", "TYPE" }, ref sealType);
                        if (sealType == "SEAL")
                        {
                            DataItem seal = ath_panel_klotz_gen(thickness, null);
                            snData.set(new object[] { snr, "SEAL" }, seal);
                        }
                    }
                    string scons = "";
                    snData.get(new object[] { snr, "GEN", "SCONS" }, ref scons);
                    // A BOND construction is switched to SHEET when the new material allows edges.
                    if (scons == "BOND" && Main.matEdgeEnable(newMat))
                    {
                        snData.set(new object[] { snr, "GEN", "SCONS" }, "SHEET");
                    }
                    // SPACE layers get EVAL 0. For other materials EVAL is removed, and
                    // part_defaults then treats the layer as evaluated because its defaults are 1
                    // and -1.
                    int eval = -1;
                    if (newMat == "SPACE")
                    {
                        eval = 0;
                    }
                    snData.set(new object[] { snr, "MAT" }, newMat);
                    snData.set(new object[] { snr, "EVAL" }, (eval != -1) ? eval : ((int?)null));
                    // In this branch the list is written through dtaFilePointer rather than
                    // baseNode.
                    dtaFilePointer.set("SN", snData);
                    // The EASY entry is removed when the new material does not allow edges.
                    if (!Main.matEdgeEnable(newMat))
                    {
                        dtaFilePointer.set(new object[] { "SN", snr, "EASY" }, null);
                    }
                    if (sealLayer != -1)
                    {
                        ath_panel_seal_upd(dtaFilePointer, sealLayer);
                    }
                    part_defaults();
                }
            }
        }
        else if (key == "is_sandwich")
        {
            // Ticking the box lets ath_panel_sandwich_sn_init create the sandwich values.
            // Unticking removes all three, so isSandwich is false on the next read.
            if (is_sandwich_chk.Checked)
            {
                ath_panel_sandwich_sn_init(e, snr);
            }
            else
            {
                string[] swKeys = new string[3] { "SW_D", "SW_T", "SW_ANG" };
                foreach (string swKey in swKeys)
                {
                    baseNode.set(new object[] { "SN", snr, swKey }, null);
                }
            }
            part_defaults();
        }
        else if (key == "sw_t")
        {
            DataItem gen = null;
            if (snData != null)
            {
                gen = snData.get(new object[] { snr, "GEN" });
            }
            // The face thickness cannot be smaller than the layer thickness plus the sheet value
            // r0 from sheetCsR0. Example: thickness 1.5 and r0 2 raise an input of 3 to 3.5, and
            // 3.5 is written back into the box.
            double r0 = 0.0;
            Main.sheetCsR0(ref r0, gen);
            double newSwT = 0.0;
            sw_t_tb.getVal(ref newSwT);
            newSwT = Math.Max(newSwT, thickness + r0);
            sw_t_tb.setVal(newSwT);
            if (newSwT != swT)
            {
                baseNode.set(new object[] { "SN", snr, "SW_T" }, newSwT);
                part_defaults();
            }
        }
        else if (key == "sw_d")
        {
            DataItem gen = null;
            if (snData != null)
            {
                gen = snData.get(new object[] { snr, "GEN" });
            }
            double r0 = 0.0;
            Main.sheetCsR0(ref r0, gen);
            double newSwD = 0.0;
            sw_d_tb.getVal(ref newSwD);
            // The depth cannot be smaller than twice the layer thickness plus twice r0. Example:
            // thickness 1.5 and r0 2 give a minimum of 7.
            newSwD = Math.Max(newSwD, thickness + thickness + r0 + r0);
            sw_d_tb.setVal(newSwD);
            if (newSwD != swD)
            {
                baseNode.set(new object[] { "SN", snr, "SW_D" }, newSwD);
                part_defaults();
            }
        }
        else if (key == "sw_ang")
        {
            // The angle is read from the object again, not from the value read at the top. It is
            // capped at Math.PI / 4, about 0.785, with no lower bound.
            swAng = 0.0;
            dtaFilePointer.get(new object[] { "SN", snr, "SW_ANG" }, ref swAng);
            double newSwAng = swAng;
            sw_ang_tb.getVal(ref newSwAng);
            newSwAng = Math.Min(Math.PI / 4.0, newSwAng);
            sw_ang_tb.setVal(newSwAng);
            if (newSwAng != swAng)
            {
                baseNode.set(new object[] { "SN", snr, "SW_ANG" }, newSwAng);
                part_defaults();
            }
        }
        else if (key == "eval")
        {
            int eval = 1;
            snData.get(new object[] { snr, "EVAL" }, ref eval);
            // EVAL is stored as 1 when the box is ticked and as 0 when it is not.
            dtaFilePointer.set(new object[] { "SN", snr, "EVAL" }, eval_chk.Checked ? 1 : 0);
            part_defaults();
        }
        // Both pointers are closed after every key that gets past the guard at the top.
        DtaFilePointer.close(ref baseNode);
        DtaFilePointer.close(ref dtaFilePointer);
    }

    /// <summary>
    /// Refreshes rows, totals and control states while keeping the existing grid columns.
    /// </summary>
    public void part_defaults()
    {
        part_defaults(dgv_updated: false);
    }

    /// <summary>
    /// When dgv_updated is true, the grid columns are also rebuilt before the rows are filled.
    /// </summary>
    public void part_defaults(bool dgv_updated)
    {
        // The flag is set first so that events raised by the control updates below return early in
        // part_action. It is cleared as the last step.
        m_defaults_is_running = true;
        Ename e = new Ename();
        DtaFilePointer dtaFilePointer = new DtaFilePointer();
        if (Main.editObj(ref e, "PANEL"))
        {
            dtaFilePointer = DtaFilePointer.open(DtaType.Obj, DtaFilePointer.kReadWrite, e, null);
        }
        DtaFilePointer baseNode = DtaFilePointer.open(DtaType.BaseNode, DtaFilePointer.kReadWrite, e);
        // ath_panel_sn_gen runs before SN is read, so the list below reflects its result.
        ath_panel_sn_gen(e);
        DataItem snData = dtaFilePointer.get("SN") ?? new DataItem();
        // The resin check runs on the list, and the list is then written back to the object.
        ath_panel_resin_enable_chk(snData);
        dtaFilePointer.set("SN", snData);
        object[] keyList = new object[0];
        snData?.getKeyList(ref keyList);
        keyList = CplArray.Remove(keyList, "");
        Array.Sort(keyList);
        // The current layer is resolved the same way as in part_action, with a fallback to the
        // lowest key.
        int snr = -1;
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);
        if (keyList.Length != 0 && !CplArray.Contains(keyList, snr))
        {
            snr = (int)keyList[0];
        }
        // Unlike part_action, the material here defaults to AL with no GLASS lookup.
        string curMat = "AL";
        if (snr != -1)
        {
            snData.get(new object[] { snr, "MAT" }, ref curMat);
        }
        double panelRef = 0.0;
        dtaFilePointer?.get("REF", ref panelRef);
        double dx = 0.0;
        bool hasDx = false;
        if (snr != -1)
        {
            hasDx = snData.get(new object[] { snr, "DX" }, ref dx);
        }
        // A layer with DX but no DXE gets DXE = DX, both in memory and in the stored data.
        double dxe = dx;
        if (snr != -1 && !snData.get(new object[] { snr, "DXE" }, ref dxe) && hasDx)
        {
            snData.set(new object[] { snr, "DXE" }, dx);
            dtaFilePointer.set(new object[] { "SN", snr, "DXE" }, dx);
        }
        double thickness = 0.0;
        // When no D is stored, the thickness is derived from the layer's GEN data through
        // sheetCsD0.
        if (snr != -1 && snData != null && !snData.get(new object[] { snr, "D" }, ref thickness))
        {
            DataKey key = new DataKey();
            key.set(new object[] { snr, "GEN" });
            DataItem gen = snData.get(key);
            Main.sheetCsD0(ref thickness, gen);
        }
        bool hasSwT = false;
        bool hasSwD = false;
        bool hasSwAng = false;
        double swT = 0.0;
        double swD = 0.0;
        double swAng = 0.0;
        if (snr != -1)
        {
            hasSwT = dtaFilePointer.get(new object[] { "SN", snr, "SW_T" }, ref swT);
            hasSwD = dtaFilePointer.get(new object[] { "SN", snr, "SW_D" }, ref swD);
            hasSwAng = dtaFilePointer.get(new object[] { "SN", snr, "SW_ANG" }, ref swAng);
        }
        bool isSandwich = hasSwT && hasSwD && hasSwAng;
        bool isGlpk = false;
        // The GLPK mode is on when the config flag says so, or whenever an "E" entry exists in the
        // config.
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "IS_GLPK" }, ref isGlpk);
        Ename cfgEname = new Ename();
        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "E" }, ref cfgEname))
        {
            isGlpk = true;
        }
        int eval = 0;
        // A layer without a stored EVAL is shown as evaluated, with eval set to 1.
        if (snr != -1 && !snData.get(new object[] { snr, "EVAL" }, ref eval))
        {
            eval = ((snr != -1) ? 1 : 0);
        }
        bool sandwichEnabled = false;
        bool hasLayer = snr != -1;
        // The sandwich box is enabled only for an existing layer on a panel where
        // ath_panel_sandwich_enable returns a non-empty result, with an edge-capable material, on
        // an outer layer. Example: with keys 0, 1, 2 only layers 0 and 2 qualify. A single layer
        // counts as both first and last.
        bool panelAllowsSandwich = ath_panel_sandwich_enable(e).Length != 0;
        bool matEdgeEnabled = Main.matEdgeEnable(curMat);
        bool isOuterLayer = false;
        if (keyList.Length != 0)
        {
            isOuterLayer = snr == (int)keyList[0] || snr == (int)keyList[keyList.Length - 1];
        }
        sandwichEnabled = hasLayer && panelAllowsSandwich && matEdgeEnabled && isOuterLayer;
        // The panel unit starts as the drawing unit and is replaced by the object's own unit
        // through lobjUnit. It drives the grid column units, the total labels and the unit
        // warning.
        lUnit panelUnit = Main.acadUnitGet();
        Main.lobjUnit(dtaFilePointer.get(null), ref panelUnit);
        if (snr != -1)
        {
            // Writing back the resolved number makes the fallback choice stick for later calls.
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, snr);
        }
        string cns = "";
        Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "CNS" }, ref cns);
        ArrayList snRows = new ArrayList();
        // The CNS setting chooses the last argument of ath_panel_sn_lst: 13 for V, 9 for R, and 5
        // for L or any other value. The column layout below must match it: two overhang columns
        // for V, one for L, one for R, and one general overhang column otherwise.
        if (isGlpk && cns == "V")
        {
            snRows = ath_panel_sn_lst(dtaFilePointer.get(null), ges: false, 13);
        }
        else if (isGlpk && cns == "L")
        {
            snRows = ath_panel_sn_lst(dtaFilePointer.get(null), ges: false, 5);
        }
        else if (isGlpk && cns == "R")
        {
            snRows = ath_panel_sn_lst(dtaFilePointer.get(null), ges: false, 9);
        }
        else
        {
            snRows = ath_panel_sn_lst(dtaFilePointer.get(null), ges: false, 5);
        }
        if (dgv_updated)
        {
            CplColumnProp cplColumnProp = new CplColumnProp();
            cplColumnProp.baseUnits = panelUnit;
            cplColumnProp.format = Main.lunits();
            cplColumnProp.type = CplDataGridView.DataType.kFloat;
            cplColumnProp.prec = 2;
            cplColumnProp.flag = 79;
            cplColumnProp.align = CplColumnProp.ColumnAlign.A_MiddleCenter;
            // Clear empties the grid before the layer column, the overhang column or columns and
            // the material column are inserted in that order.
            sn_lst_dgv.Clear();
            sn_lst_dgv.InsertColumn(Main.msgGet("ATH_DCL_ST3D_081", "Schicht"), 70, CplDataGridView.ColumnType.kTextbox, null, cplColumnProp);
            if (isGlpk && cns == "V")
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
            else if (isGlpk && cns == "L")
            {
                cplColumnProp.flag = 73;
                sn_lst_dgv.InsertColumn(Main.msgGet("ATH_PANEL_015", "Überstand links"), new object[3]
                {
                    DataGridViewAutoSizeColumnMode.Fill,
                    50,
                    70
                }, CplDataGridView.ColumnType.kTextbox, null, cplColumnProp);
            }
            else if (isGlpk && cns == "R")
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
            // The material column is a left-aligned string column with flag 0, unlike the centred
            // float columns before it.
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
        // Existing rows are updated in place and any rows beyond the new count are removed, so the
        // grid shrinks after a layer is removed.
        for (int row = 0; row < snRows.Count; row++)
        {
            sn_lst_dgv.UpdateLine(row, (object[])snRows[row]);
        }
        sn_lst_dgv.RemoveLinesFrom(snRows.Count);
        // The selected row is the position of snr in the sorted keyList, the same mapping "sn_lst"
        // uses. Selection is left alone while rowChanged is set.
        int currentRow = (CplArray.Contains(keyList, snr) ? CplArray.IndexOf(keyList, snr) : (-1));
        if (currentRow != -1 && !rowChanged)
        {
            sn_lst_dgv.CurrentCell = sn_lst_dgv.Rows[currentRow].Cells[0];
            sn_lst_dgv.Rows[currentRow].Selected = true;
        }
        double totalD = 0.0;
        double totalDWithSandwich = 0.0;
        // totalD is the pure layer thickness; totalDWithSandwich adds the sandwich depths. The
        // second label is shown only when the two differ.
        foreach (object obj in keyList)
        {
            double layerD = 0.0;
            snData.get(new object[] { obj, "D" }, ref layerD);
            totalD += layerD;
            totalDWithSandwich += layerD;
            double layerSwD = 0.0;
            snData.get(new object[] { obj, "SW_D" }, ref layerSwD);
            totalDWithSandwich += layerSwD;
        }
        // The plain layer total is stored as the panel's D, and only the displayed copies are
        // converted to the panel unit.
        baseNode?.set("D", totalD);
        string text = "";
        double shownTotalD = totalD;
        Main.acad_unit_cv(ref shownTotalD, panelUnit);
        Methods.LabelFormatVal(ref text, shownTotalD, "kFloat", 1, Main.lunits(), false);
        gd_lbl.Text = text;
        if (totalD != totalDWithSandwich)
        {
            text = "";
            double shownTotalDWithSandwich = totalDWithSandwich;
            Main.acad_unit_cv(ref shownTotalDWithSandwich, panelUnit);
            Methods.LabelFormatVal(ref text, shownTotalDWithSandwich, "kFloat", 1, Main.lunits(), false);
            gds_lbl.Text = text;
        }
        else
        {
            gds_lbl.Text = "";
        }
        // With layers present, the context actions are enabled. Column 1 is read-only only when
        // snr is -1, and column 0 is read-only for a BOND construction.
        if (keyList.Length != 0)
        {
            sn_rem_context_item.Enabled = true;
            edit_context_item.Enabled = true;
            mat_tree_context_item.Enabled = true;
            for (int j = 0; j < sn_lst_dgv.RowCount; j++)
            {
                sn_lst_dgv.setReadOnly(j, 1, snr == -1);
            }
            eval_chk.Checked = eval == 1;
            defaults0();
            is_sandwich_chk.Enabled = sandwichEnabled;
            string scons = "";
            snData.get(new object[] { snr, "GEN", "SCONS" }, ref scons);
            for (int k = 0; k < sn_lst_dgv.RowCount; k++)
            {
                sn_lst_dgv.setReadOnly(k, 0, snr != -1 && scons == "BOND");
            }
            // The sandwich fields are filled and enabled only when all three values are stored.
            // Otherwise they are emptied and disabled.
            if (isSandwich)
            {
                is_sandwich_chk.Checked = true;
                sw_t_tb.setVal(swT);
                sw_t_tb.Enabled = true;
                sw_d_tb.setVal(swD);
                sw_d_tb.Enabled = true;
                sw_ang_tb.setVal(swAng);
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
        // Any layer whose EVAL is not 0 counts as evaluated, including a layer without EVAL, which
        // reads as -1.
        bool hasEvaluatedLayer = false;
        // Bit 1 of the result selects the "outer layer" message for SPACE, and bit 2 selects the
        // "adjacent layer" message.
        int spaceCheck = ath_panel_space_chk(dtaFilePointer);
        foreach (int layerKey in keyList)
        {
            int layerEval = -1;
            snData.get(new object[] { layerKey, "EVAL" }, ref layerEval);
            if (layerEval != 0)
            {
                hasEvaluatedLayer = true;
            }
        }
        string msg = "";
        MatMgr matMgr = new MatMgr();
        // Only one status message is shown, in this priority: no layers, SPACE as outer layer,
        // SPACE as neighbouring layer, no evaluable layer, unit mismatch. Each case also shows the
        // error image, and the last branch clears both.
        if (keyList.Length == 0)
        {
            msg_lbl.Text = Main.msgGet("ATH_PANEL_010", "Keine Schichten definiert");
            error_pb.Visible = true;
        }
        else if (1 == (spaceCheck & 1))
        {
            msg = matMgr.matLabel(mat: "SPACE") + " " + Main.msgGet("ATH_PANEL_011", "als äußere Schicht");
            msg_lbl.Text = msg;
            error_pb.Visible = true;
        }
        else if (2 == (spaceCheck & 2))
        {
            msg = matMgr.matLabel(mat: "SPACE") + " " + Main.msgGet("ATH_PANEL_012", "als benachbarte Schicht");
            msg_lbl.Text = msg;
            error_pb.Visible = true;
        }
        else if (!hasEvaluatedLayer)
        {
            msg_lbl.Text = Main.msgGet("ATH_PANEL_013", "Keine auswertbare Schicht");
            error_pb.Visible = true;
        }
        else if (Main.acadUnitGet() != panelUnit)
        {
            // The unit name is looked up by using panelUnit as an index into the acadUnits list.
            msg_lbl.Text = Main.msgGet("ATH_PANEL_018", "Einheit Baugruppe") + ": " + Main.acadUnits()[(int)panelUnit];
            error_pb.Visible = true;
        }
        else
        {
            msg_lbl.Text = "";
            error_pb.Visible = false;
        }
        // image() runs after the status is set. Both pointers are closed before the running flag
        // is cleared.
        image();
        DtaFilePointer.close(ref baseNode);
        DtaFilePointer.close(ref dtaFilePointer);
        m_defaults_is_running = false;
    }
}
