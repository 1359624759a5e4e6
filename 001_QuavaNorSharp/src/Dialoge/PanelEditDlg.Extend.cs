/*
 * Handles a change made in one control of the panel edit dialog, named by a string key, and writes
 * the result into the panel data of the edited object. Each call opens the object's model-space
 * data and its panel data, reads the sorted layer numbers under "SN" and the current layer number
 * SNR from the "*PANEL_EDIT*" configuration, then runs the one branch that matches the key.
 * Selection lists for edge, coating, fill, seal and resin come from the
 * "*ATH_OBJ_PROP*"/"*ATH_PANEL*" configuration. Sub-dialogs exchange names and values with this
 * code through "*PANEL_EDIT*" configuration entries. Branches that store a change then call
 * extend_defaults, except the easy-side toggle, which calls image, and both data pointers are
 * closed at the end of the handler.
 */
using System;
using System.Collections.Generic;
using Cpl_Net;
using Ath_Net;
using SolriNia.Dialoge;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    unsafe public partial class PanelEditDlg
    {
        /// <summary>
        /// Dispatches on the control key through one if/else chain, so at most one branch runs per
        /// call. An unknown key only opens and closes the data. Every branch addresses the layer
        /// SNR that is selected in the configuration, not the row the key came from. The "sn_lst"
        /// branch is the one that changes SNR.
        /// </summary>
        void extend_action(string key)
        {
            // Nothing happens while m_defaults_is_running is set, so events raised by controls in
            // that state neither read nor write panel data.
            if (!m_defaults_is_running)
            {
                // status stays a freshly constructed pointer unless Main.editObj returns true for
                // "PANEL". Only then is the chosen object's model-space data opened read-write
                // through it.
                Ename obj = new Ename();
                DtaFilePointer status = new DtaFilePointer();
                if (Main.editObj(ref obj, "PANEL"))
                    status = DtaFilePointer.open(DtaType.MODELSPACE, DtaFilePointer.kReadWrite, obj, null);

                int insunit = 0;
                // INSUNIT is read from the model-space data under an empty first key. When lobjGet
                // reports failure, the value of Main.acadUnitGet is cast to int and used instead.
                if (!status.lobjGet(new object[] { "", "INSUNIT" }, ref insunit))
                    insunit = (int)Main.acadUnitGet();

                // panel_file is the read-write PANEL data of the same object, and most branches
                // write through it. The chamfer, easy-edge and KLOTZ seal-edit branches write
                // through status instead.
                DtaFilePointer panel_file = DtaFilePointer.open(DtaType.PANEL, DtaFilePointer.kReadWrite, obj);

                object[] panels = new object[0];
                // The layer numbers stored under "SN" are listed and then sorted ascending, so a
                // list row maps onto layers in order. For example, stored 2,0,1 becomes 0,1,2, and
                // row 1 then means layer 1.
                panel_file.dir("SN", ref panels);
                Array.Sort(panels);

                int SNR = -1;
                // SNR is the layer being edited, taken from the "*PANEL_EDIT*" configuration; -1
                // is its starting value before the lookup.
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref SNR);

                DataItem panel = null;
                // panel holds the whole "SN" tree, addressed as {SNR, attribute}. When there is no
                // tree, an empty DataItem is used, so the reads below keep their starting values
                // instead of failing on null.
                if (null != panel_file)
                    panel = panel_file.get("SN");
                if (null == panel)
                    panel = new DataItem();

                // Starting values for attributes a layer may lack: no material, zero thickness, an
                // edge angle of pi/2, no chamfer and a chamfer flag of 0.
                string panel_mat   = "";
                double panel_d     = 0.0;
                double panel_ea    = Math.PI / 2.0;
                double panel_ch    = 0.0;
                int    panel_ch_f  = 0;

                // These five values are read once and shared by the branches below. panel_mat and
                // panel_d drive the fill, insulation, seal and resin defaults. panel_ea, panel_ch
                // and panel_ch_f are the old values that get compared or toggled.
                panel.get(new object[] { SNR, "MAT" }, ref panel_mat);
                panel.get(new object[] { SNR, "D" }, ref panel_d);
                panel.get(new object[] { SNR, "EDGE_ANG" }, ref panel_ea);
                panel.get(new object[] { SNR, "CHAMFER" }, ref panel_ch);
                panel.get(new object[] { SNR, "CHAMFER_FLAG" }, ref panel_ch_f);


                if ("sn_lst" == key)
                {
                    // The list row m_curRow picks the new layer. A row of -1 picks the first
                    // sorted layer, and a row past the end keeps SNR. With layers 0,1,2 and row 2,
                    // SNR_n becomes 2.
                    int SNR_n = SNR;
                    int curRow = m_curRow;
                    // The length check also guards an empty layer list, where no index into panels
                    // is made and SNR_n stays equal to SNR.
                    if (panels.Length > curRow && 0 < panels.Length)
                    {
                        SNR_n = -1 == curRow ? (int)panels[0] : (int)panels[curRow];
                    }
                    // The configuration and the dialog are only updated when another layer is
                    // selected, so choosing the same row again does not reload the defaults.
                    if (SNR_n != SNR)
                    {
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, SNR_n);
                        extend_defaults();
                    }

                }


                // feld kante
                else if ("is_edge" == key)
                {
                    // Switching the edge on stores the first name in the EDGE configuration list,
                    // or an empty name when that list is empty, and resets the angle to pi/2.
                    if (is_edge_chk.Checked)
                    {
                        string key_item = "";
                        DataItem Items = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "EDGE" });

                        object[] keys = new object[0];
                        if (null != Items)
                            Items.getKeyList(ref keys);

                        if (0 != keys.Length)
                            key_item = (string)keys[0];

                        // panel is updated first and then stored as the whole "SN" item, so edge
                        // and angle arrive in one write.
                        panel.set(new object[] { SNR, "EDGE" }, key_item);
                        panel.set(new object[] { SNR, "EDGE_ANG" }, Math.PI / 2.0);
                        panel_file.set("SN", panel);

                        extend_defaults();
                    }
                    else
                    {
                        // Switching the edge off sets the edge, its angle and the chamfer value to
                        // null. CHAMFER_FLAG is not among these keys.
                        string[] keys = { "EDGE", "EDGE_ANG", "CHAMFER" };
                        foreach (string key_item in keys)
                            panel.set(new object[] { SNR, key_item }, null);

                        panel_file.set("SN", panel);
                        extend_defaults();
                    }
                }
                else if ("edge" == key)
                {
                    // SelectedIndex is read against the key list of the EDGE configuration, so the
                    // combo entries must follow the order that getKeyList returns.
                    DataItem Items = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "EDGE" });

                    object[] keys = new object[0];
                    if (null != Items)
                        Items.getKeyList(ref keys);

                    string key_item = "";
                    int index = -1;
                    index = edge_cb.SelectedIndex;

                    // An index of -1 or one outside the list leaves key_item empty. For example,
                    // index 3 with two keys gives "".
                    if (0 < keys.Length && -1 != index && index < keys.Length)
                        key_item = (string)keys[index];

                    string item_old = "";
                    panel.get(new object[] { SNR, "EDGE" }, ref item_old);

                    // Only a changed name is written, as a single path write under {"SN", SNR,
                    // "EDGE"}.
                    if (key_item != item_old)
                    {
                        panel_file.set(new object[] { "SN", SNR, "EDGE" }, key_item);
                        extend_defaults();
                    }
                }
                else if ("edge_edit" == key)
                {
                    // Feldkante editieren

                    string edge_old = "";
                    // The current edge name is handed to PanelItemEditDlg through the
                    // "*PANEL_EDIT*"/"ITEM"/"NAME" entry, but only when the layer has one.
                    if (panel.get(new object[] { SNR, "EDGE" }, ref edge_old))
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, edge_old);

                    // When the item dialog returns true, the name it left in the same entry is
                    // read back. edge_new starts as edge_old, so the comparison sees no change
                    // unless that entry holds another name.
                    if (PanelItemEditDlg.ath_panel_item_edit("EDGE"))
                    {
                        string edge_new = edge_old;
                        Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref edge_new);

                        if (edge_new != edge_old)
                        {
                            panel_file.set(new object[] { "SN", SNR, "EDGE" }, edge_new);
                            extend_defaults();
                        }
                    }
                }
                else if ("edge_ang" == key)
                {
                    // Kantenwinkel
                    double ang = panel_ea;
                    // getVal parses the text box into ang, which starts at the stored angle.
                    // setVal then writes that value back into the box.
                    edge_ang_tb.getVal(ref ang);

                    edge_ang_tb.setVal(ang);

                    // The new angle is stored only when it differs exactly from the stored one,
                    // which is pi/2 when none is stored.
                    if (ang != panel_ea)
                    {
                        panel_file.set(new object[] { "SN", SNR, "EDGE_ANG" }, ang);
                        extend_defaults();
                    }
                }


                // feld fase

                else if ("is_chamfer1" == key)
                {
                    // Toggles bit 1 of the chamfer flag: a clear bit is set with OR, and a set bit
                    // is removed by subtracting 1. Flag 2 becomes 3, flag 3 becomes 2, and flag 1
                    // becomes 0.
                    int chamfer_flag = ((panel_ch_f & 1) != 1) ? (panel_ch_f | 1) : panel_ch_f - 1;

                    // A flag of 0 removes both CHAMFER_FLAG and CHAMFER by storing null. Otherwise
                    // the old chamfer value panel_ch is kept next to the new flag. Both writes go
                    // through status.
                    status.set(new object[] { "SN", SNR, "CHAMFER_FLAG" }, (0 != chamfer_flag) ? (object)chamfer_flag : null);
                    status.set(new object[] { "SN", SNR, "CHAMFER" },      (0 != chamfer_flag) ? (object)panel_ch : null);

                    extend_defaults();
                }
                else if ("is_chamfer2" == key)
                {
                    // Same toggle for bit 2: flag 1 becomes 3, flag 3 becomes 1, and flag 2
                    // becomes 0, which is then stored as null.
                    int chamfer_flag = ((panel_ch_f & 2) != 2) ? (panel_ch_f | 2) : panel_ch_f - 2;

                    status.set(new object[] { "SN", SNR, "CHAMFER_FLAG" }, (0 != chamfer_flag) ? (object)chamfer_flag : null);
                    status.set(new object[] { "SN", SNR, "CHAMFER" },      (0 != chamfer_flag) ? (object)panel_ch : null);

                    extend_defaults();
                }
                else if ("chamfer" == key)
                {
                    double chamfer = 0.0;
                    // The old chamfer is read again from the layer here rather than taken from
                    // panel_ch. It is both the box's starting value and the base of the
                    // comparison.
                    panel.get(new object[] { SNR, "CHAMFER" }, ref chamfer);
                    double val = chamfer;
                    chamfer_tb.getVal(ref val);
                    chamfer_tb.setVal(val);

                    // Only an exact change of the chamfer value is written, as a single path
                    // write.
                    if (val != chamfer)
                    {
                        panel_file.set(new object[] { "SN", SNR, "CHAMFER" }, val);
                        extend_defaults();
                    }
                }


                // feld beschichtung waagenseite
                else if ("is_coat_w" == key)
                {
                    // Switching COAT_W on stores the first name of the COAT configuration list, or
                    // an empty name when the list is empty. Switching it off stores null. Both
                    // cases write the whole "SN" tree.
                    if (is_coat_w_chk.Checked)
                    {
                        string key_item = "";
                        DataItem Items = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

                        object[] keys = new object[0];
                        if (null != Items)
                            Items.getKeyList(ref keys);

                        if (0 != keys.Length)
                            key_item = (string)keys[0];

                        panel.set(new object[] { SNR, "COAT_W" }, key_item);
                        panel_file.set("SN", panel);

                        extend_defaults();
                    }
                    else
                    {
                        panel.set(new object[] { SNR, "COAT_W" }, null);
                        panel_file.set("SN", panel);

                        extend_defaults();
                    }
                }
                else if ("coat_w" == key)
                {
                    // COAT_W and COAT_R both index the COAT key list, each with its own combo box.
                    DataItem Items = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

                    object[] keys = new object[0];
                    if (null != Items)
                        Items.getKeyList(ref keys);

                    string key_item = "";
                    int index = -1;
                    index = coat_w_cb.SelectedIndex;

                    // Same range guard as for the edge: an invalid index gives an empty name,
                    // which is written only if it differs from the stored one.
                    if (0 < keys.Length && -1 != index && index < keys.Length)
                        key_item = (string)keys[index];

                    string item_old = "";
                    panel.get(new object[] { SNR, "COAT_W" }, ref item_old);

                    if (key_item != item_old)
                    {
                        panel_file.set(new object[] { "SN", SNR, "COAT_W" }, key_item);
                        extend_defaults();
                    }
                }
                else if ("coat_w_edit" == key)
                {
                    // Feldbeschichtung waagenseite

                    string item_old = "";
                    // Same configuration hand-off as for the edge, but PanelItemEditDlg is opened
                    // on "COAT" and the result goes to COAT_W.
                    if (panel.get(new object[] { SNR, "COAT_W" }, ref item_old))
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, item_old);

                    if (PanelItemEditDlg.ath_panel_item_edit("COAT"))
                    {
                        string item_new = item_old;
                        Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref item_new);

                        if (item_new != item_old)
                        {
                            panel_file.set(new object[] { "SN", SNR, "COAT_W" }, item_new);
                            extend_defaults();
                        }
                    }
                }


                // feld beschichtung reiterseite
                else if ("is_coat_r" == key)
                {
                    // Mirror of the COAT_W switch, writing COAT_R instead.
                    if (is_coat_r_chk.Checked)
                    {
                        string key_item = "";
                        DataItem Items = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

                        object[] keys = new object[0];
                        if (null != Items)
                            Items.getKeyList(ref keys);

                        if (0 != keys.Length)
                            key_item = (string)keys[0];

                        panel.set(new object[] { SNR, "COAT_R" }, key_item);
                        panel_file.set("SN", panel);

                        extend_defaults();
                    }
                    else
                    {
                        panel.set(new object[] { SNR, "COAT_R" }, null);
                        panel_file.set("SN", panel);

                        extend_defaults();
                    }
                }
                else if ("coat_r" == key)
                {
                    // Same selection pattern as COAT_W, applied to coat_r_cb and COAT_R.
                    DataItem Items = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

                    object[] keys = new object[0];
                    if (null != Items)
                        Items.getKeyList(ref keys);

                    string key_item = "";
                    int index = -1;
                    index = coat_r_cb.SelectedIndex;

                    if (0 < keys.Length && -1 != index && index < keys.Length)
                        key_item = (string)keys[index];

                    string item_old = "";
                    panel.get(new object[] { SNR, "COAT_R" }, ref item_old);

                    if (key_item != item_old)
                    {
                        panel_file.set(new object[] { "SN", SNR, "COAT_R" }, key_item);
                        extend_defaults();
                    }
                }
                else if ("coat_r_edit" == key)
                {
                    // Feldbeschichtung reiterseite

                    string item_old = "";
                    // Same hand-off through "*PANEL_EDIT*"/"ITEM"/"NAME", with the result stored
                    // as COAT_R.
                    if (panel.get(new object[] { SNR, "COAT_R" }, ref item_old))
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, item_old);

                    if (PanelItemEditDlg.ath_panel_item_edit("COAT"))
                    {
                        string item_new = item_old;
                        Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref item_new);

                        if (item_new != item_old)
                        {
                            panel_file.set(new object[] { "SN", SNR, "COAT_R" }, item_new);
                            extend_defaults();
                        }
                    }
                }


                // feld folie
                else if ("is_fill" == key)
                {
                    // Switching the fill on picks the first FILL configuration key and looks up
                    // its LABEL text. Main.bezGet derives from that label the suffix stored in
                    // GEN.
                    if (is_fill_chk.Checked)
                    {
                        string fill_key = "";
                        DataItem Items = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL" });

                        object[] keys = new object[0];
                        if (null != Items)
                            Items.getKeyList(ref keys);

                        if (0 != keys.Length)
                            fill_key = (string)keys[0];

                        string txt = "";
                        Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL", fill_key, "LABEL" }, ref txt);
                        string suff = Main.bezGet(txt);

                        // panel receives FILL and a GEN built by Main.panelFoGen from material,
                        // thickness and label. panel_file is written only at the FILL and
                        // GEN/SUFFIX paths.
                        panel.set(new object[] { SNR, "GEN" }, Main.panelFoGen(panel_mat, panel_d, txt));
                        panel.set(new object[] { SNR, "FILL" }, fill_key);
                        panel_file.set(new object[] { "SN", SNR, "FILL" }, fill_key);
                        panel_file.set(new object[] { "SN", SNR, "GEN", "SUFFIX" }, suff);
                        extend_defaults();
                    }
                    else
                    {
                        // Switching the fill off removes FILL and GEN/SUFFIX and leaves the other
                        // GEN entries in place.
                        panel_file.set(new object[] { "SN", SNR, "FILL" }, null);
                        panel_file.set(new object[] { "SN", SNR, "GEN", "SUFFIX" }, null);
                        extend_defaults();
                    }
                }
                else if ("fill" == key)
                {
                    DataItem Items = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL" });

                    object[] keys = new object[0];
                    if (null != Items)
                        Items.getKeyList(ref keys);

                    string fill_key = "";
                    int index = -1;
                    index = fill_cb.SelectedIndex;

                    if (0 < keys.Length && -1 != index && index < keys.Length)
                        fill_key = (string)keys[index];

                    // Label and suffix are derived for the selected key before the comparison.
                    // They are stored only when the key differs from the stored FILL.
                    string txt = "";
                    Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL", fill_key, "LABEL" }, ref txt);
                    string suff = Main.bezGet(txt);

                    string fill_key_old = "";
                    panel.get(new object[] { SNR, "FILL" }, ref fill_key_old);

                    if (fill_key != fill_key_old)
                    {
                        panel_file.set(new object[] { "SN", SNR, "FILL" }, fill_key);
                        panel_file.set(new object[] { "SN", SNR, "GEN", "SUFFIX" }, suff);
                        extend_defaults();
                    }
                }
                else if ("fill_edit" == key)
                {
                    // Feldfolie editieren
                    string fill_old = "";
                    // Same hand-off as the other item editors, opened on "FILL"; the suffix comes
                    // from the label of the name read back.
                    if (panel.get(new object[] { SNR, "FILL" }, ref fill_old))
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, fill_old);

                    if (PanelItemEditDlg.ath_panel_item_edit("FILL"))
                    {
                        string fill_new = fill_old;
                        Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref fill_new);

                        string txt = "";
                        Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL", fill_new, "LABEL" }, ref txt);
                        string suff = Main.bezGet(txt);

                        if (fill_new != fill_old)
                        {
                            panel_file.set(new object[] { "SN", SNR, "FILL" }, fill_new);
                            panel_file.set(new object[] { "SN", SNR, "GEN", "SUFFIX" }, suff);
                            extend_defaults();
                        }
                    }
                }


                // feld isolation
                else if ("is_ins" == key)
                {
                    // Switching insulation on builds a GEN with Main.panelDmGen for the layer
                    // thickness and "-1". A CONS of "R" or "P" is replaced by "G", and other
                    // values stay as they are.
                    if (is_ins_chk.Checked)
                    {
                        DataItem gen = Main.panelDmGen(panel_d, "-1");
                        string cons = "";
                        gen.get("CONS", ref cons);

                        if (("R" == cons) || ("P" == cons))
                            gen.set("CONS", "G");

                        panel.set(new object[] { SNR, "GEN" }, gen);
                        // FILL is cleared in both cases, and the layer is saved by writing the
                        // whole "SN" tree.
                        panel.set(new object[] { SNR, "FILL" }, null);
                        panel_file.set("SN", panel);
                        extend_defaults();
                    }
                    else
                    {
                        // Switching insulation off replaces GEN with the item from
                        // ath_panel_klotz_gen for the layer thickness.
                        DataItem gen = ath_panel_klotz_gen(panel_d, null);
                        panel.set(new object[] { SNR, "GEN" }, gen);
                        panel.set(new object[] { SNR, "FILL" }, null);
                        panel_file.set("SN", panel);
                        extend_defaults();
                    }
                }
                else if ("insulation" == key)
                {
                    // The layer's GEN is found with a DataKey path {SNR, "GEN"} and passed to
                    // LspFcn.athObjEdit with 1. A null result leaves the data untouched and skips
                    // the refresh.
                    DataKey key_gen = new DataKey();
                    key_gen.set(new object[] { SNR, "GEN" });

                    DataItem gen_old = null;
                    if (null != panel)
                        gen_old = panel.get(key_gen);

                    DataItem gen = LspFcn.athObjEdit(gen_old, 1);
                    if (null != gen)
                    {
                        panel.set(new object[] { SNR, "GEN" }, gen);
                        panel_file.set("SN", panel);
                        extend_defaults();
                    }
                }


                // feld fuellstreifen/distanzklotz
                else if ("is_seal" == key)
                {
                    // Switching the seal on picks the default by material: a "SPACE" layer gets a
                    // "SEAL" item, and any other material gets a "KLOTZ" item.
                    if (is_seal_chk.Checked)
                    {
                        // defaults einrichten
                        string seal = ("SPACE" == panel_mat) ? "SEAL" : "KLOTZ";

                        if ("KLOTZ" == seal)
                        {
                            // The KLOTZ item takes the INSUNIT of the layer's GEN when they
                            // differ, so KLOTZ 4 with GEN 1 gives 1. Without a GEN,
                            // panel_gen_insunit starts at the KLOTZ value and nothing is changed.
                            DataItem klotz = ath_panel_klotz_gen(panel_d, null);

                            int klotz_insunit = 0;
                            klotz.get("INSUNIT", ref klotz_insunit);

                            DataItem panel_gen = panel.get(new object[] { SNR, "GEN" });

                            int panel_gen_insunit = klotz_insunit;
                            if (null != panel_gen)
                                panel_gen.get("INSUNIT", ref panel_gen_insunit);

                            if (klotz_insunit != panel_gen_insunit)
                                klotz.set("INSUNIT", panel_gen_insunit);

                            panel_file.set(new object[] { "SN", SNR, "SEAL" }, klotz);
                            extend_defaults();
                        }
                        else if ("SEAL" == seal)
                        {
                            // Ath.panelSealInit prepares the seal of layer SNR in panel before its
                            // NAME is passed to PanelSealSelectDlg through
                            // "*PANEL_EDIT*"/"SEAL"/"NAME". An empty name is passed as null.
                            Ath.panelSealInit(SNR, panel);

                            string seal_name = "";
                            panel.get(new object[] { SNR, "SEAL", "NAME" }, ref seal_name);

                            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, 0 < seal_name.Length ? seal_name : null);

                            // After a confirmed selection, a new SEAL item is built with TYPE,
                            // VIEW 1 and VERS from cpl.version. It gets NAME, NBR, SZR, GE1, GD1
                            // and SZR2 only for entries whose cfgGet returns true, and it replaces
                            // the layer's whole SEAL item.
                            if (PanelSealSelectDlg.ath_panel_seal_select())
                            {
                                DataItem seal_item = new DataItem();
                                seal_item.set("TYPE", "SEAL");
                                seal_item.set("VIEW", 1);
                                seal_item.set("VERS", cpl.version());

                                string name = "";
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref name))
                                    seal_item.set("NAME", name);

                                int nbr = 0;
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref nbr))
                                    seal_item.set("NBR", nbr);

                                // sz serves all four size entries in turn, and each is stored only
                                // when its own cfgGet returns true.
                                double sz = 0.0;
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR" }, ref sz))
                                    seal_item.set("SZR", sz);
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GE1" }, ref sz))
                                    seal_item.set("GE1", sz);
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GD1" }, ref sz))
                                    seal_item.set("GD1", sz);
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR2" }, ref sz))
                                    seal_item.set("SZR2", sz);

                                panel_file.set(new object[] { "SN", SNR, "SEAL" }, seal_item);
                                extend_defaults();
                            }
                            else
                            {
                                // A cancelled selection stores nothing but still refreshes the
                                // dialog.
                                extend_defaults();
                            }
                        }
                    }
                    else
                    {
                        // Switching the seal off keeps the SEAL item of a "SPACE" layer with TYPE
                        // "NUL". On any other layer the SEAL item is removed.
                        if ("SPACE" == panel_mat)
                        {
                            panel_file.set(new object[] { "SN", SNR, "SEAL", "TYPE" }, "NUL");
                        }
                        else
                        {
                            panel_file.set(new object[] { "SN", SNR, "SEAL" }, null);
                        }

                        extend_defaults();
                    }
                }
                else if ("seal" == key)
                {
                    string seal_old = "";
                    // The old type is the TYPE of the layer's SEAL item, or empty when the layer
                    // has none.
                    panel.get(new object[] { SNR, "SEAL", "TYPE" }, ref seal_old);

                    DataItem Items = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "SEAL" });

                    object[] keys = new object[0];
                    if (null != Items)
                        Items.getKeyList(ref keys);

                    // On layers not made of "SPACE", the "SEAL" entry is dropped from the key list
                    // before indexing. With keys SEAL, KLOTZ, BAR, index 1 means BAR on such a
                    // layer but KLOTZ on a "SPACE" layer.
                    if ("SPACE" != panel_mat)
                    {
                        if (Basics.CplArray.Contains(keys, "SEAL"))
                            keys = Basics.CplArray.Remove(keys, "SEAL");
                    }

                    string seal = "";
                    int index = -1;
                    index = seal_cb.SelectedIndex;

                    if (0 < keys.Length && -1 != index && index < keys.Length)
                        seal = (string)keys[index];
                        
                    // Choosing the stored type again writes nothing and does not refresh.
                    if (seal != seal_old)
                    {
                        // The SEAL case repeats the selection dialog flow of the "is_seal" branch.
                        // Here a cancelled dialog writes nothing and skips the refresh.
                        if ("SEAL" == seal)
                        {
                            Ath.panelSealInit(SNR, panel);

                            string seal_name = "";
                            panel.get(new object[] { SNR, "SEAL", "NAME" }, ref seal_name);

                            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, 0 < seal_name.Length ? seal_name : null);

                            if (PanelSealSelectDlg.ath_panel_seal_select())
                            {
                                DataItem seal_item = new DataItem();
                                seal_item.set("TYPE", "SEAL");
                                seal_item.set("VIEW", 1);
                                seal_item.set("VERS", cpl.version());

                                string name = "";
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref name))
                                    seal_item.set("NAME", name);

                                int nbr = 0;
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref nbr))
                                    seal_item.set("NBR", nbr);

                                double sz = 0.0;
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR" }, ref sz))
                                    seal_item.set("SZR", sz);
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GE1" }, ref sz))
                                    seal_item.set("GE1", sz);
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GD1" }, ref sz))
                                    seal_item.set("GD1", sz);
                                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR2" }, ref sz))
                                    seal_item.set("SZR2", sz);

                                panel_file.set(new object[] { "SN", SNR, "SEAL" }, seal_item);
                                extend_defaults();
                            }
                        }
                        else if ("KLOTZ" == seal)
                        {
                            // Items now holds the KLOTZ item generated for the thickness. It takes
                            // the INSUNIT read from the layer's GEN whenever the two values
                            // differ.
                            Items = ath_panel_klotz_gen(panel_d, null);

                            int insunit_n = 0;
                            Items.get("INSUNIT", ref insunit_n);

                            DataItem panel_gen = panel.get(new object[] { SNR, "GEN" });

                            int insunit_o = 0;
                            panel_gen.get("INSUNIT", ref insunit_o);

                            if (insunit_n != insunit_o)
                                Items.set("INSUNIT", insunit_o);

                            panel_file.set(new object[] { "SN", SNR, "SEAL" }, Items);
                            extend_defaults();
                        }
                        else if ("BAR" == seal)
                        {
                            Ename sel_obj = new Ename();

                            // LspDlg.ObjSelect asks for a "BAR" object, passing this dialog's
                            // window handle. A null result stores nothing, but the dialog is still
                            // refreshed.
                            sel_obj = LspDlg.ObjSelect("BAR", null, this.Handle.ToInt64());
                            if (null != sel_obj)
                            {
                                // A BAR seal item holds TYPE "BAR", VIEW 3, VERS and the picked
                                // entity as NAME.
                                DataItem bar_gen = new DataItem();
                                bar_gen.set("TYPE", "BAR");
                                bar_gen.set("VIEW", 3);
                                bar_gen.set("VERS", cpl.version());
                                bar_gen.set("NAME", sel_obj);

                                panel_file.set(new object[] { "SN", SNR, "SEAL" }, bar_gen);
                            }

                            extend_defaults();
                        }
                    }

                }
                else if ("seal_edit" == key)
                {
                    string seal = "";
                    // Dispatches on the stored seal TYPE; a layer with no SEAL item or another
                    // type is left unchanged.
                    panel.get(new object[] { SNR, "SEAL", "TYPE" }, ref seal);

                    if ("SEAL" == seal)
                    {
                        Ath.panelSealInit(SNR, panel);

                        string seal_name = "";
                        panel.get(new object[] { SNR, "SEAL", "NAME" }, ref seal_name);

                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, 0 < seal_name.Length ? seal_name : null);

                        if (PanelSealSelectDlg.ath_panel_seal_select())
                        {
                            DataItem seal_item = new DataItem();
                            seal_item.set("TYPE", "SEAL");
                            seal_item.set("VIEW", 1);
                            seal_item.set("VERS", cpl.version());

                            string name = "";
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref name))
                                seal_item.set("NAME", name);

                            int nbr = 0;
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref nbr))
                                seal_item.set("NBR", nbr);

                            double sz = 0.0;
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR" }, ref sz))
                                seal_item.set("SZR", sz);
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GE1" }, ref sz))
                                seal_item.set("GE1", sz);
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GD1" }, ref sz))
                                seal_item.set("GD1", sz);
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR2" }, ref sz))
                                seal_item.set("SZR2", sz);

                            panel_file.set(new object[] { "SN", SNR, "SEAL" }, seal_item);
                            extend_defaults();
                        }
                    }

                    else if ("KLOTZ" == seal)
                    {
                        // The KLOTZ item is read and written through status at {"SN", SNR, "SEAL"}
                        // and edited with LspFcn.athObjEdit. A null result means no change.
                        DataItem gen = LspFcn.athObjEdit(status.get(new object[] { "SN", SNR, "SEAL" }), 1);
                        if (null != gen)
                        {
                            status.set(new object[] { "SN", SNR, "SEAL" }, gen);
                            extend_defaults();
                        }
                    }
                    else if ("BAR" == seal)
                    {
                        Ename name_old = new Ename();
                        // The BAR currently named in the seal is passed to LspDlg.ObjSelect. A new
                        // pick rebuilds the whole BAR item, while a null pick changes nothing.
                        panel_file.get(new object[] { "SN", SNR, "SEAL", "NAME" }, ref name_old);

                        Ename name = new Ename();
                        name = LspDlg.ObjSelect("BAR", name_old, this.Handle.ToInt64());

                        if (null != name)
                        {
                            DataItem bar_gen = new DataItem();
                            bar_gen.set("TYPE", "BAR");
                            bar_gen.set("VIEW", 3);
                            bar_gen.set("VERS", cpl.version());
                            bar_gen.set("NAME", name);

                            panel_file.set(new object[] { "SN", SNR, "SEAL" }, bar_gen);
                            extend_defaults();
                        }
                    }
                }


                // feld harz
                else if ("is_resin" == key)
                {
                    // Switching resin on takes the first RESIN key and the suffix derived from its
                    // label.
                    if (is_resin_chk.Checked)
                    {
                        string key_item = "";
                        DataItem Items = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN" });

                        object[] keys = new object[0];
                        if (null != Items)
                            Items.getKeyList(ref keys);

                        if (0 != keys.Length)
                            key_item = (string)keys[0];


                        string txt = "";
                        Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN", key_item, "LABEL" }, ref txt);
                        string suff = Main.bezGet(txt);

                        // These features are removed from the layer before GEN is rebuilt: SEAL,
                        // both coatings, FILL, EDGE, EDGE_ANG and CHAMFER.
                        string[] del_keys = { "SEAL", "COAT_W", "COAT_R", "FILL", "EDGE", "EDGE_ANG", "CHAMFER" };

                        foreach (string del_key in del_keys)
                            panel_file.set(new object[] { "SN", SNR, del_key }, null);

                        // The existing GEN is rebuilt in place. When the layer has no GEN, one is
                        // built for the layer thickness.
                        DataItem gen = panel_file.get(new object[] { "SN", SNR, "GEN" });
                        if (null == gen)
                            gen = Main.panelDmGen(panel_d, "-1");

                        // GEN gets MAT "SYSTEM", the resin suffix and TXTGEN 6660, then
                        // Main.objGen regenerates it by reference. The layer's own MAT is also set
                        // to "SYSTEM", so layer and GEN carry the same material.
                        gen.set("MAT", "SYSTEM");

                        gen.set("SUFFIX", suff);
                        gen.set("TXTGEN", 6660);
                        Main.objGen(ref gen);

                        panel_file.set(new object[] { "SN", SNR, "MAT" }, "SYSTEM");
                        panel_file.set(new object[] { "SN", SNR, "RESIN" }, key_item);
                        panel_file.set(new object[] { "SN", SNR, "GEN" }, gen);
                        extend_defaults();
                    }
                    else
                    {
                        // Switching resin off removes RESIN and GEN/SUFFIX and sets TXTGEN to
                        // 4614. Other GEN entries and the layer MAT are not touched here.
                        panel_file.set(new object[] { "SN", SNR, "RESIN" }, null);
                        panel_file.set(new object[] { "SN", SNR, "GEN", "SUFFIX" }, null);
                        panel_file.set(new object[] { "SN", SNR, "GEN", "TXTGEN" }, 4614);

                        extend_defaults();
                    }
                }
                else if ("resin" == key)
                {
                    DataItem Items = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN" });

                    object[] keys = new object[0];
                    if (null != Items)
                        Items.getKeyList(ref keys);

                    string key_item = "";
                    int index = -1;
                    index = resin_cb.SelectedIndex;

                    if (0 < keys.Length && -1 != index && index < keys.Length)
                        key_item = (string)keys[index];

                    // Label and suffix are derived for the selected key first. They are stored
                    // together with RESIN only when the key changed.
                    string txt = "";
                    Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN", key_item, "LABEL" }, ref txt);
                    string suff = Main.bezGet(txt);

                    string item_old = "";
                    panel.get(new object[] { SNR, "RESIN" }, ref item_old);

                    if (key_item != item_old)
                    {
                        panel_file.set(new object[] { "SN", SNR, "RESIN" }, key_item);
                        panel_file.set(new object[] { "SN", SNR, "GEN", "SUFFIX" }, suff);
                        extend_defaults();
                    }
                }
                else if ("resin_edit" == key)
                {
                    // Feldharz editieren

                    string resin_old = "";
                    // Same hand-off as the other item editors, opened on "RESIN". The new name's
                    // label supplies the suffix.
                    if (panel.get(new object[] { SNR, "RESIN" }, ref resin_old))
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, resin_old);

                    if (PanelItemEditDlg.ath_panel_item_edit("RESIN"))
                    {
                        string resin_new = resin_old;
                        Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref resin_new);

                        string txt = "";
                        Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN", resin_new, "LABEL" }, ref txt);
                        string suff = Main.bezGet(txt);

                        if (resin_new != resin_old)
                        {
                            panel_file.set(new object[] { "SN", SNR, "RESIN" }, resin_new);
                            panel_file.set(new object[] { "SN", SNR, "GEN", "SUFFIX" }, suff);
                            extend_defaults();
                        }
                    }
                }


                // feld einfaerberand
                else if ("is_easy" == key)
                {
                    Ename edge_obj = new Ename();
                    // The edge object picked last is kept in "*PANEL_EDIT*"/"EDGE_OBJ". When the
                    // configuration holds none, null is passed to ObjSelect.
                    if (!Main.cfgGet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, ref edge_obj))
                        edge_obj = null;

                    // Switching on asks for an "EDGE" object. Cancelling the pick removes the
                    // layer's whole EASY entry, just as switching off does.
                    if (is_easy_chk.Checked)
                    {
                        Ename name = new Ename();
                        name = LspDlg.ObjSelect("EDGE", edge_obj, this.Handle.ToInt64());
                        if (null != name)
                        {
                            Main.cfgSet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, name);

                            // The picked object's own model-space data is opened to read its
                            // "EDGE" item, which is stored under EASY/EDGE of the layer. An object
                            // without that item stores nothing but still refreshes the dialog.
                            DtaFilePointer modelspc = DtaFilePointer.open(DtaType.MODELSPACE, DtaFilePointer.kReadWrite, name, null);
                            DataItem gen = modelspc.get(new DataKey("EDGE"));
                            if (null != gen)
                            {
                                status.set(new object[] { "SN", SNR, "EASY", "EDGE" }, gen);
                                // SIDE follows the layer position: the first layer (SNR 0) gets no
                                // SIDE, and the last one gets 1. The last layer is SNR equal to
                                // the layer count minus one, for example 2 of 0,1,2. Middle layers
                                // keep their SIDE.
                                if (0 == SNR)
                                {
                                    status.set(new object[] { "SN", SNR, "EASY", "SIDE" }, null); // Vorn
                                }
                                else if (panels.Length - 1 == SNR)
                                {
                                    status.set(new object[] { "SN", SNR, "EASY", "SIDE" }, 1); // Hinten
                                }
                            }
                            // The temporary model-space pointer is closed before the refresh.
                            DtaFilePointer.close(ref modelspc);

                            extend_defaults();
                        }
                        else
                        {
                            status.set(new object[] { "SN", SNR, "EASY" }, null);
                            extend_defaults();
                        }
                    }
                    else
                    {
                        status.set(new object[] { "SN", SNR, "EASY" }, null);
                        extend_defaults();
                    }
                }
                else if ("easy_side" == key)
                {
                    int side = 0;
                    // Checked maps to SIDE 1 and unchecked removes SIDE. The value is written with
                    // lobjSet, and only image() is redrawn rather than running extend_defaults.
                    side = easy_side_chk.Checked ? 1 : 0;

                    status.lobjSet(new object[] { "SN", SNR, "EASY", "SIDE" }, 0 < side ? (object)side : null);
                    image();
                }
                else if ("easy_obj" == key)
                {
                    // Objekt ersetzen
                    Ename edge_obj = new Ename();
                    // Replacing the object works like switching on, but it keeps SIDE and leaves
                    // EASY as it is when the pick is cancelled.
                    Main.cfgGet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, ref edge_obj);

                    Ename name = new Ename();
                    name = LspDlg.ObjSelect("EDGE", edge_obj, this.Handle.ToInt64());
                    if (null != name)
                    {
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, name);

                        DtaFilePointer modelspc = DtaFilePointer.open(DtaType.MODELSPACE, DtaFilePointer.kReadWrite, name, null);
                        DataItem gen = modelspc.get(new DataKey("EDGE"));
                        if (null != gen)
                        {
                            status.set(new object[] { "SN", SNR, "EASY", "EDGE" }, gen);
                        }
                        DtaFilePointer.close(ref modelspc);

                        extend_defaults();
                    }
                }

                // Both pointers are closed by reference after whichever branch ran. Any
                // extend_defaults call has already run while they were still open.
                DtaFilePointer.close(ref panel_file);
                DtaFilePointer.close(ref status);
            }
        }
    }
}
