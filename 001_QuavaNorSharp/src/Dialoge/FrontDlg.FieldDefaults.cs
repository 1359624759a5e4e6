/*
 * Refreshes the front dialog's field, knee wall and head wall controls from the FRONT object and
 * the *FRONT* config, and applies setting-tab actions back to them. ath_front_field_defaults opens
 * FRONT, picks the active field from FIELD_CLASS and ACT_FIELD, loads that field's values, sets
 * checked and enabled states plus a validation marker for the current mode, redraws the preview
 * and closes the pointer. peldetro_front_setting_action0 dispatches on a key string, writes to
 * FRONT or to SETTING_MODE, then calls the setting refresh methods. Both share
 * m_defaults_is_running: while the refresh runs, the action method returns at its first line. Each
 * method opens and closes its own DtaFilePointer.
 */
using System;
using Cpl_Net;
using System.Drawing;
using System.Windows.Forms;

using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    using Color = System.Drawing.Color;
    public partial class FrontDlg : QuavaNorSharp.Basics.CplForm
    {
        // Ist das Objektes Elemente ermittelt wurde und ob das Feld grösser als der Sturz/Parapetelemente ist
        public static bool m_elemValid = false;

        /// <summary>
        /// Refreshes every field, knee wall and head wall control from the FRONT object and the
        /// *FRONT* config. Validation messages are set per mode, then the preview is redrawn.
        /// m_defaults_is_running stays true for the whole run so change handlers that call
        /// peldetro_front_setting_action0 return at once instead of writing half-loaded values back.
        /// </summary>
        private void ath_front_field_defaults()
        {
            // Set before any control is touched so that every control update below happens while
            // the action method is blocked; it is cleared again only at the very end of this
            // method.
            m_defaults_is_running = true;

            // FRONT einlesen
            Ename fr_ed = new Ename();
            // If editObj finds no FRONT, fr_ge stays this default-constructed pointer, and every
            // later read and the final close go to it unopened.
            DtaFilePointer fr_ge = new DtaFilePointer();
            if (Main.editObj(ref fr_ed, "FRONT"))
                fr_ge = DtaFilePointer.open(DtaType.kDtaVisual, DtaFilePointer.kReadWrite, fr_ed, null);

            string mode = "";
            // mode stays empty when FIELD_CLASS is not configured; any value other than FIELD,
            // KNEWALL or HEADWALL closes all popups and skips every validation block further down.
            Main.cfgGet(new object[] { "*FRONT*", "FIELD_CLASS" }, ref mode);

            // Zu zeigendes Dokument in Flowlayout 2
            switch (mode)
            {
                // The popup mapping used throughout: Check5 belongs to FIELD, Check7 to KNEWALL
                // and Check6 to HEADWALL.
                case "FIELD":
                    athFlowLayoutForPopup3.UpdateView(athModalPopup_Check5);
                    break;
                case "KNEWALL":
                    athFlowLayoutForPopup3.UpdateView(athModalPopup_Check7);
                    break;
                case "HEADWALL":
                    athFlowLayoutForPopup3.UpdateView(athModalPopup_Check6);
                    break;
                default:
                    athFlowLayoutForPopup3.CloseAll();
                    break;
            }


            // FIELD nach FIELD_CLASS einlesen
            DataItem field_lst = cpl_front_field_lst(fr_ge, mode);
            // Aktuelles Feld einlesen aus *FRONT*
            int act_field = int.MaxValue;
            // int.MaxValue is the "no field" marker; it survives the read only when the config has
            // no ACT_FIELD, and it later decides whether ACT_FIELD is written back and what goes
            // into the preview variables.
            Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref act_field);
            // Wenn kein Referenzfeld, dann nimm das erste
            var field_ids = new Object[] { };
            if(field_lst != null)
                field_lst.getKeyList(ref field_ids);
            // Falls back to the first key when the stored field is not in the list, e.g. keys {3,
            // 5} with ACT_FIELD 7 gives act_field 3; with an empty or missing list act_field stays
            // as read and the lookup below yields null.
            if (field_ids.Length > 0 && !CplArray.Contains(field_ids, act_field))
            {
                // The cast assumes the field list is keyed by boxed ints.
                act_field = (int)field_ids[0];
            }

            // Felddaten einlesen
            DataItem field_di = new DataItem();
            DataKey field_key = new DataKey();
            field_key.set(act_field);
            // A missing list or a missing entry leaves field_di_v false, which sends the method to
            // the branch that clears and disables every field control.
            field_di = field_lst != null ? field_lst.get(field_key) : null;
            bool field_di_v = true;
            if (field_di == null)
            {
                field_di = new DataItem();
                field_di_v = false;
            }

            // Maximum der Nummer für Pfosten und Riegel
            ath_front_field_transoms(fr_ge);
            ath_front_field_mullions(fr_ge);

            // Werte einlesen aus Felddef
            int left = 0;
            // Each get leaves the zero or false default in place when the key is absent, so an
            // empty placeholder item reads as left 0, sill 0, hor 0, ver 0.
            field_di.get("LEFT", ref left);
            int sill = 0;
            field_di.get("SILL", ref sill);
            int field_hor = 0;
            field_di.get("HOR", ref field_hor);
            int field_ver = 0;
            field_di.get("VER", ref field_ver);
            bool is_sill = false;
            field_di.get("IS_SILL", ref is_sill);
            bool is_head = false;
            field_di.get("IS_HEAD", ref is_head);
            bool is_transom_cont = false;
            int help = 0;
            // IS_TRANSOM_CONT is stored as an int; any non-zero value counts as set and an absent
            // key leaves it false.
            if (field_di.get("IS_TRANSOM_CONT", ref help))
            {
                if (help != 0)
                    is_transom_cont = true;
            }
            bool is_extend = false; 
            help = 0;
            // is_extend takes the stored flag directly from this get call.
            if (field_di.get("IS_EXTEND", ref is_extend))
            {
                if (help == 1)
                    is_extend = true;
            }

            bool is_extend_full = false;
            help = 0;
            if (field_di.get("IS_EXTEND_FULL", ref is_extend_full))
            {
                if (help == 1)
                    is_extend_full = true;
            }

            bool sill_receptor = false; // Besitzt der Rahmen einen Sohlenfalz?
            help = 0;
            // The sill receptor counts only when RECEPTOR/SILL/NBR is exactly 1; it later gates
            // the extend-full checkbox.
            if (fr_ge.lobjGet(new object[] { "RECEPTOR", "SILL","NBR" }, ref help))
            {
                if (help == 1)
                    sill_receptor = true;
            }



            // ACTIVE Wert schreiben
            if (act_field != int.MaxValue)
            {
                // Writes the possibly corrected field back, so the next read of ACT_FIELD matches
                // the field shown here.
                Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, act_field);
            }

            // Prüfen, ob Einbaurahmen vorhanden
            field_key = new DataKey(); 
            field_key.set(new object[] { "FIELD" });
            Object[] fie_lst = Main.lobjDir(fr_ge, field_key);
            // These three checkboxes reflect whether FRONT holds any FIELD, KNEWALL or HEADWALL
            // entries at all, independent of the current mode.
            athModalPopup_Check5.InternalCheckBox.Checked = fie_lst != null && fie_lst.Length != 0;

            field_key = new DataKey();
            field_key.set(new object[] { "KNEWALL" });
            fie_lst = Main.lobjDir(fr_ge, field_key);
            athModalPopup_Check7.InternalCheckBox.Checked = fie_lst != null && fie_lst.Length != 0;

            field_key = new DataKey();
            field_key.set(new object[] { "HEADWALL" });
            fie_lst = Main.lobjDir(fr_ge, field_key);
            athModalPopup_Check6.InternalCheckBox.Checked = fie_lst != null && fie_lst.Length != 0;

            // Lese Max_Values aus
            int max_int = 0;
            int max_int2 = 0;
            fr_ge.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref max_int);
            // Example: MULLION/INT/NBR 2 gives max_int 3; with no stored NBR the value stays 0 and
            // becomes 1, which later locks the knee wall and head wall popups.
            max_int++; // Anzahl Felder = Anzahl Pfosten + 1
            fr_ge.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref max_int2);
            max_int2++; // Anzahl Felder = Anzahl Riegel + 1

            // Only a field actually found in the list gets its values filled in; otherwise the
            // else branch further down clears the controls.
            if (field_di_v)
            {
                // Füllen
                tb_hor_field.setVal(field_hor);
                // The same horizontal and vertical counts go to all three tabs, because only one
                // mode's popup is shown at a time.
                tb_hor_knewall.setVal(field_hor);
                tb_hor_headwall.setVal(field_hor);
                tb_hor_field.Enabled = true;
                tb_hor_knewall.Enabled = true;
                tb_hor_headwall.Enabled = true;

                tb_ver_field.setVal(field_ver);
                tb_ver_knewall.setVal(field_ver);
                tb_ver_headwall.setVal(field_ver);
                tb_ver_field.Enabled = true;
                tb_ver_knewall.Enabled = true;
                tb_ver_headwall.Enabled = true;

                // Checkboxen setzen  - Sill
                chk_is_head.Checked = is_head;
                // The head checkbox is offered only when the field reaches the last row: with
                // max_int2 4, sill 1 and ver 3 the difference is 0 and it is enabled; with sill 0
                // and ver 3 it is 1 and disabled.
                chk_is_head.Enabled = (max_int2 - (sill + field_ver) == 0);

                chk_is_sill.Checked = is_sill;
                // The sill checkbox is offered only for a field starting at sill 0.
                chk_is_sill.Enabled = (sill == 0);

                chk_is_extend.Checked = is_extend;    
                chk_is_extend.Enabled = (sill == 0);
                // A set extend flag wins over sill: it clears and locks the sill checkbox even on
                // sill 0; without extend, sill 0 keeps it enabled.
                if (is_extend)
                {
                    chk_is_sill.Checked = false;
                    chk_is_sill.Enabled = false;
                }
                else if (sill == 0)
                { // is_extend = nein
                    chk_is_sill.Enabled = true;
                }
                

                chk_is_extend_full.Checked = is_extend_full;
                // Extend-full needs both the extend flag and a sill receptor; the
                // non-short-circuit & gives the same result as && for these two bools.
                chk_is_extend_full.Enabled = is_extend & sill_receptor; // Nur wenn Sohlenfalz vorhanden ist

                // Löschbutton füllen
                btn_rem_field.Enabled = true;
                btn_rem_knewall.Enabled = true;
                btn_rem_headwall.Enabled = true;

                // Prüfung Rahmen
                chk_is_frame.Enabled = (mode != "KNEWALL");
                btn_frame_edit.Enabled = (mode != "KNEWALL");

                // Transom CONT
                chk_is_transom_cont.Checked = is_transom_cont;
                // A continuous transom needs a field at least two columns wide, e.g. hor 2 enables
                // it and hor 1 does not.
                chk_is_transom_cont.Enabled = 1 < field_hor;

                // Gruppenfunktion abfragen
                field_key = new DataKey();
                // The field's group data sits under FIELD, its left column and its sill value,
                // with either an INFILL or a FRAME entry; neither entry present means no group
                // exists.
                field_key.set(new object[] { "FIELD", left, sill, "INFILL" });
                DataItem res_lst = null;
                if (fr_ge != null) { res_lst = fr_ge.get(field_key); }
                field_key = new DataKey();
                field_key.set(new object[] { "FIELD", left, sill, "FRAME" });
                DataItem res_lst2 = null;
                if (fr_ge != null) { res_lst2 = fr_ge.get(field_key); }

                bool group_disabled = res_lst == null && res_lst2 == null;

                // Inhalte einlesen
                cb_infill_txt.Items.Clear();
                // The combo list comes from the INFILL entries of FRONT and is sorted, so its
                // order matches txt_lst and an index in txt_lst is also a combo index.
                string[] txt_lst = cpl_front_infill_txt_lst(fr_ge, cpl_front_infill_frame_lst(fr_ge, "INFILL"));
                if (txt_lst != null && txt_lst.Length > 0)
                {
                    Array.Sort(txt_lst);
                }
                foreach (var item in txt_lst)
                {
                    cb_infill_txt.Items.Add(item);
                }
                // The multiple-edit button needs both an existing group and a true result from
                // cpl_front_updateable_fields; the group-remove button only needs the group.
                if (!group_disabled && cpl_front_updateable_fields(fr_ge))
                    btn_multiple.Enabled = true;
                else
                    btn_multiple.Enabled = false;

                if (!group_disabled)
                    btn_rem_group.Enabled = true;
                else
                    btn_rem_group.Enabled = false;

                // Three cases follow: an INFILL entry (checked first, so it wins if a FRAME also
                // exists), only a FRAME entry, or neither.
                if (res_lst != null)
                {
                    //INFILL... Rahmen nicht anklickbar
                    chk_is_frame.Enabled = false;
                    chk_is_frame.Checked = false;
                    btn_frame_edit.Enabled = false;
                    lbl_frame_label.Text = "";

                    chk_is_infill.Enabled = true;
                    chk_is_infill.Checked = true;
                    cb_infill_txt.Enabled = true;

                    // Einlesen aktuelles infill_txt
                    var infill_con_key = new Object[] { "FIELD", left, sill, "INFILL", "NAME" };
                    string infill_txt = "";
                    // A missing infill name is filled in and written into FRONT during the
                    // refresh: first the result of cpl_front_first_infill_txt, and if that is
                    // empty the name "1".
                    if (!fr_ge.lobjGet(infill_con_key, ref infill_txt))
                    {
                        // Vorauswahl: Häufigesten Textschrieb
                        if (cpl_front_infill_frame_lst(fr_ge, "INFILL") != null)
                        {
                            infill_txt = cpl_front_first_infill_txt(fr_ge, cpl_front_infill_frame_lst(fr_ge, "INFILL"));
                        }
                        if (infill_txt.Length > 0) fr_ge.lobjSet(infill_con_key, infill_txt);
                        // Vorauswahl: Nr.1
                        else { fr_ge.lobjSet(infill_con_key, "1"); infill_txt = "1"; }
                    }
                    // An exact match selects the item by index; any other name is shown as free
                    // text in the combo.
                    if (CplArray.Contains(txt_lst, infill_txt))
                    {
                        cb_infill_txt.SelectedIndex = CplArray.IndexOf(txt_lst, infill_txt);
                    }
                    else
                    {
                        cb_infill_txt.Text = infill_txt;
                    }

                    // Schwelle prüfen
                    chk_is_head.Enabled = (max_int2 - (sill + field_ver) == 0);
                    if (chk_is_sill.Enabled) chk_is_sill.Enabled = (sill == 0);
                    chk_is_transom_cont.Enabled = 1 < field_hor;

                    // INFILL Kontur lesen
                    Ename infill_obj_en = new Ename();
                    // The INFILL entry's OBJ points to its own object, which is opened only long
                    // enough to read its label and PANEL image and then closed.
                    if (res_lst.get("OBJ", ref infill_obj_en))
                    {
                        DtaFilePointer infill_obj_ge = new DtaFilePointer();
                        infill_obj_ge = DtaFilePointer.open(DtaType.kDtaVisual, DtaFilePointer.kReadWrite, infill_obj_en, null);

                        lbl_infill_label.Text = Main.lobjLabel(infill_obj_en, "-1");
                        dp_infill_img.Visible = true;
                        dp_infill_img.gdx().clear();
                        // Clearing before adding keeps the previous field's image out of the view,
                        // and zoomExtents fits the new image.
                        dp_infill_img.gdx().AddDisplayList(Main.gdx_image_by_type("PANEL", infill_obj_ge, null));
                        dp_infill_img.zoomExtents();
                        DtaFilePointer.close(ref infill_obj_ge);
                    }
                    else
                    {
                        lbl_infill_label.Text = "";
                        dp_infill_img.Visible = false;
                    }
                }
                else if (res_lst2 != null)
                {
                    //FRAME... INFILL nicht anklickbar
                    chk_is_frame.Checked = true;
                    // Einlesen FRAME Name
                    Ename frame_en = new Ename();
                    // The label is built from NAME, ORDER and LABEL of the referenced frame
                    // object's root entry, with LABEL resolved through bezGet; each non-empty part
                    // is followed by a space, so name "R1", empty order and label "Frame" give "R1
                    // Frame ".
                    if (fr_ge.get(new object[]{ "FIELD", left, sill, "FRAME", "NAME" }, ref frame_en))
                    {
                        DtaFilePointer frame_ge = DtaFilePointer.open(DtaType.kDtaVisual, DtaFilePointer.kReadWrite, frame_en, null);

                        // Werte holen und zusammensetzen
                        string name = "";
                        frame_ge.get(new Object[] { "", "NAME" }, ref name);
                        string txt = "";
                        frame_ge.get(new object[] { "", "ORDER" }, ref txt);
                        string label = "";
                        frame_ge.get(new object[] { "", "LABEL" }, ref label);
                        label = Main.bezGet(label, "-1");

                        DtaFilePointer.close(ref frame_ge);
                        lbl_frame_label.Text = (name.Length > 0 ? name + " " : "") 
                            + (txt.Length > 0 ? txt + " " : "")
                            + (label.Length > 0 ? label + " " : "");
                    }
                    else                        
                        lbl_frame_label.Text = Ath_Net.Ath.ObjLabel(res_lst2);


                    // With a frame, only frame editing stays available and the whole infill side
                    // is cleared and disabled.
                    btn_frame_edit.Enabled = true;
                    chk_is_infill.Enabled = false;
                    chk_is_infill.Checked = false;
                    cb_infill_txt.Enabled = false;
                    cb_infill_txt.Text = "";
                    lbl_infill_label.Text = "";
                    dp_infill_img.Visible = false;
                }
                else
                {
                    // With neither entry, both frame and infill are offered, unchecked, and the
                    // infill combo stays disabled until infill is chosen.
                    chk_is_frame.Enabled = true;
                    chk_is_frame.Checked = false;
                    btn_frame_edit.Enabled = false;
                    lbl_frame_label.Text = "";

                    chk_is_infill.Enabled = true;
                    chk_is_infill.Checked = false;
                    cb_infill_txt.Text = "";
                    cb_infill_txt.Enabled = false;
                    lbl_infill_label.Text = "";
                    dp_infill_img.Visible = false;
                }
            }

            // Gewähltes Feld nicht existent
            else
            { // Defaultwerte? Hier mach ich nichts. Sind schon vom Aufruf da
                // Without a valid field, every control on all three tabs is emptied and disabled,
                // including the group buttons and both preview areas.
                tb_hor_field.Text = "";
                tb_hor_knewall.Text = "";
                tb_hor_headwall.Text = "";
                tb_hor_field.Enabled = false;
                tb_hor_knewall.Enabled = false;
                tb_hor_headwall.Enabled = false;
                tb_ver_field.Text = "";
                tb_ver_headwall.Text = "";
                tb_ver_knewall.Text = "";
                tb_ver_field.Enabled = false;
                tb_ver_headwall.Enabled = false;
                tb_ver_knewall.Enabled = false;
                chk_is_head.Checked = false;
                chk_is_head.Enabled = false;
                chk_is_sill.Checked = false;
                chk_is_sill.Enabled = false;
                btn_rem_field.Enabled = false;
                btn_rem_knewall.Enabled = false;
                btn_rem_headwall.Enabled = false;
                chk_is_extend.Checked = false;
                chk_is_extend.Enabled = false;
                chk_is_extend_full.Checked = false;
                chk_is_extend_full.Enabled = false;
                chk_is_transom_cont.Checked = false;
                chk_is_transom_cont.Enabled = false;
                btn_multiple.Enabled = false;
                btn_rem_group.Enabled = false;

                chk_is_infill.Checked = false;
                chk_is_infill.Enabled = false;
                cb_infill_txt.Text = "";
                cb_infill_txt.Enabled = false;
                lbl_infill_label.Text = "";
                dp_infill_img.Visible = false;
                chk_is_frame.Checked = false;
                chk_is_frame.Enabled = false;
                btn_frame_edit.Enabled = false;
                lbl_frame_label.Text = "";
            }

            // Knewall auslesen
            if (mode == "FIELD")
            {
                // Wert prüfen
                field_key = new DataKey();
                field_key.set(new object[] { "FIELD" });
                // Only a null result counts as "no fields" and shows the lime marker that asks the
                // user to pick a field in the view; an empty array goes on to the checks.
                fie_lst = Main.lobjDir(fr_ge, field_key);
                if (fie_lst == null)
                {
                    pb_field.Visible = true;
                    pb_field.Image = null;
                    pb_field.BackColor = Color.Lime;
                    pb_field.BorderStyle = BorderStyle.FixedSingle;
                    lbl_field_msg_field.Text = Main.msgGet("ATH_FRONT_164", "Feld in Ansicht wählen");
                }
                else 
                {
                    // cpl_front_field_chk returns error codes; when both are present, HOR is
                    // reported before VER and only one message is shown.
                    if (cpl_front_field_chk(fr_ge, left, sill, field_hor, field_ver).Length > 0)
                    {
                        var errors = cpl_front_field_chk(fr_ge, left, sill, field_hor, field_ver);
                        pb_field.Visible = true;
                        pb_field.Image = Properties.Resources.Attention;
                        pb_field.BackColor = Color.Transparent;
                        pb_field.BorderStyle = BorderStyle.None;
                        if (errors.Length > 0 && Array.IndexOf(errors, "HOR") != -1)
                            lbl_field_msg_field.Text = Main.msgGet("ATH_FRONT_145", "Anzahl horizontal zu gross");
                        else if (errors.Length > 0 && Array.IndexOf(errors, "VER") != -1)
                            lbl_field_msg_field.Text = Main.msgGet("ATH_FRONT_146", "Anzahl vertikal zu gross");
                    }
                    else
                    {
                        pb_field.Visible = false;
                        lbl_field_msg_field.Text = "";
                    }

                }

            }
            else if (mode == "KNEWALL")
            {
                // The knee wall's cells are compared against all head wall cells after shifting
                // the second coordinate by +1; a hit marks it invalid. The shift is done in place
                // on the arrays returned by cpl_front_cell_own.
                int[][] kn = cpl_front_cell_own(fr_ge, mode, left, sill, field_hor, field_ver);
                int[][] sill_all = new int[0][];
                bool valid = true;
                // Prüfung auf doppeltes Feld
                sill_all = cpl_front_elem_lst(fr_ge, ("HEADWALL"));
                foreach (int[] kx in kn)
                {
                    kx[1] = kx[1] + 1; // Lasse die Brüstung ein feld tiefer schauen;
                    if (CplArray.Contains(sill_all, kx))
                    {
                        valid = false;
                    }
                }
                // Sonderfall des 1-Feldes UNZULÄSSIG!
                if(field_ver == max_int2)
                    valid = false;
                // Wert prüfen
                field_key = new DataKey();
                field_key.set(new object[] { "KNEWALL" });
                fie_lst = Main.lobjDir(fr_ge, field_key);
                // The knee wall checks run in a fixed order, and only the first one that fails
                // sets the message: no entries, count errors, full height, continuous, overlap
                // with a head wall.
                if (fie_lst == null)
                {
                    pb_knewall.Visible = true;
                    pb_knewall.Image = null;
                    pb_knewall.BackColor = Color.Lime;
                    pb_knewall.BorderStyle = BorderStyle.FixedSingle;
                    lbl_field_msg_knewall.Text = Main.msgGet("ATH_FRONT_164", "Feld in Ansicht wählen");
                }
                else if (cpl_front_field_chk(fr_ge, left, sill, field_hor, field_ver).Length > 0)
                {
                    var errors = cpl_front_field_chk(fr_ge, left, sill, field_hor, field_ver);
                    pb_knewall.Visible = true;
                    pb_knewall.Image = Properties.Resources.Attention;
                    pb_knewall.BackColor = Color.Transparent;
                    pb_knewall.BorderStyle = BorderStyle.None;
                    if (errors.Length > 0 && Array.IndexOf(errors, "HOR") != -1)
                        lbl_field_msg_knewall.Text = Main.msgGet("ATH_FRONT_145", "Anzahl horizontal zu gross");
                    else if (errors.Length > 0 && Array.IndexOf(errors, "VER") != -1)
                        lbl_field_msg_knewall.Text = Main.msgGet("ATH_FRONT_146", "Anzahl vertikal zu gross");
                }
                else if(field_ver == max_int2) // Sonderfall des 1-Feldes UNZULÄSSIG!
                {
                    // A knee wall as tall as the whole front is rejected, e.g. max_int2 3 and ver
                    // 3.
                    pb_knewall.Visible = true;
                    pb_knewall.Image = Properties.Resources.Attention;
                    pb_knewall.BackColor = Color.Transparent;
                    pb_knewall.BorderStyle = BorderStyle.None;
                    lbl_field_msg_knewall.Text = Main.msgGet("ATH_FRONT_CS_005", "Unzulässig");
                }
                else if (isKnewallContinuous(fr_ge))
                {
                    // Knewall durchlaufend
                    pb_knewall.Visible = true;
                    pb_knewall.Image = Properties.Resources.Attention;
                    pb_knewall.BackColor = Color.Transparent;
                    pb_knewall.BorderStyle = BorderStyle.None;
                    lbl_field_msg_knewall.Text = Main.msgGet("ATH_FRONT_156", "Brüstung darf nicht durchlaufend sein!");
                }
                else if (!valid)
                {
                    pb_knewall.Visible = true;
                    pb_knewall.Image = Properties.Resources.Attention;
                    pb_knewall.BackColor = Color.Transparent;
                    pb_knewall.BorderStyle = BorderStyle.None;
                    lbl_field_msg_knewall.Text = Main.msgGet("ATH_FRONT_CS_005", "Unzulässig");
                }
                else
                {
                    pb_knewall.Visible = false;
                    lbl_field_msg_knewall.Text = "";
                }


            }

            // ... und für Head
            else if (mode == "HEADWALL")
            {
                // This mirrors the knee wall check: head wall cells are shifted by -1 in their
                // second coordinate and compared against all knee wall cells.
                int[][] head = cpl_front_cell_own(fr_ge, mode, left, sill, field_hor, field_ver);
                int[][] kn_all = new int[0][];
                bool valid = true;
                // Prüfung auf doppeltes Feld
                kn_all = cpl_front_elem_lst(fr_ge, ("KNEWALL"));
                foreach (int[] kx in head)
                {
                    kx[1] = kx[1] - 1; // Lasse die Brüstung ein feld tiefer schauen;
                    if (CplArray.Contains(kn_all, kx))
                    {
                        valid = false;
                    }
                }

                // Sonderfall des 1-Feldes UNZULÄSSIG!
                if (field_ver == max_int2)
                    valid = false;

                // Wert prüfen
                field_key = new DataKey();
                field_key.set(new object[] { "HEADWALL" });
                fie_lst = Main.lobjDir(fr_ge, field_key);
                // The head wall messages follow the same order as for the knee wall, with its own
                // continuous check and message.
                if (fie_lst == null)
                {
                    pb_headwall.Visible = true;
                    pb_headwall.Image = null;
                    pb_headwall.BackColor = Color.Lime;
                    pb_headwall.BorderStyle = BorderStyle.FixedSingle;
                    lbl_field_msg_headwall.Text = Main.msgGet("ATH_FRONT_164", "Feld in Ansicht wählen");
                }
                else if (cpl_front_field_chk(fr_ge, left, sill, field_hor, field_ver).Length > 0)
                {
                    // Kopfmauerwerk
                    lbl_field_msg_headwall.Text = Main.msgGet("ATH_FRONT_164", "Feld in Ansicht wählen");

                    // If the error list holds neither HOR nor VER, the select-field prompt set
                    // just above stays on the label.
                    var errors = cpl_front_field_chk(fr_ge, left, sill, field_hor, field_ver);
                    pb_headwall.Visible = true;
                    pb_headwall.Image = Properties.Resources.Attention;
                    pb_headwall.BackColor = Color.Transparent;
                    pb_headwall.BorderStyle = BorderStyle.None;
                    if (errors.Length > 0 && Array.IndexOf(errors, "HOR") != -1)
                        lbl_field_msg_headwall.Text = Main.msgGet("ATH_FRONT_145", "Anzahl horizontal zu groß");
                    else if (errors.Length > 0 && Array.IndexOf(errors, "VER") != -1)
                        lbl_field_msg_headwall.Text = Main.msgGet("ATH_FRONT_146", "Anzahl vertikal zu groß");
                }
                else if (field_ver == max_int2) // Sonderfall des 1-Feldes UNZULÄSSIG!
                {
                    // A head wall as tall as the whole front is rejected the same way, e.g.
                    // max_int2 3 and ver 3.
                    pb_headwall.Visible = true;
                    pb_headwall.Image = Properties.Resources.Attention;
                    pb_headwall.BackColor = Color.Transparent;
                    pb_headwall.BorderStyle = BorderStyle.None;
                    lbl_field_msg_headwall.Text = Main.msgGet("ATH_FRONT_CS_005", "Unzulässig");
                }
                else if (isHeadwallContinuous(fr_ge))
                {
                    // Kopfmauerwerk durchlaufend ...
                    pb_headwall.Visible = true;
                    pb_headwall.Image = Properties.Resources.Attention;
                    pb_headwall.BackColor = Color.Transparent;
                    pb_headwall.BorderStyle = BorderStyle.None;
                    lbl_field_msg_headwall.Text = Main.msgGet("ATH_FRONT_CS_004", "Kopfmauerwerk darf nicht durchlaufend sein!");
                }
                else if (!valid)
                {
                    pb_headwall.Visible = true;
                    pb_headwall.Image = Properties.Resources.Attention;
                    pb_headwall.BackColor = Color.Transparent;
                    pb_headwall.BorderStyle = BorderStyle.None;
                    lbl_field_msg_headwall.Text = Main.msgGet("ATH_FRONT_CS_005", "Unzulässig");
                }
                else
                {
                    pb_headwall.Visible = false;
                    lbl_field_msg_headwall.Text = "";
                }


            }

            // These variables go to the preview: MODE is always FIELD, an empty mode becomes a
            // null FIELD_CLASS, and the int.MaxValue marker becomes a null ACT_FIELD.
            DataItem sysvar_di = new DataItem();
            sysvar_di.set("MODE", "FIELD");
            if (mode.Length > 0)
                sysvar_di.set("FIELD_CLASS", mode);
            else
                sysvar_di.set("FIELD_CLASS", null);
            if (act_field != int.MaxValue)
                sysvar_di.set("ACT_FIELD", act_field);
            else
                sysvar_di.set("ACT_FIELD", null);


            // DARSTELLEN ***************************************************************
            cpl_dcl_image_front1(fr_ge, sysvar_di);



            // The static flag is read only after the preview has been drawn.
            if (!m_elemValid)
            {
                lbl_error.Text = Main.msgGet("ATH_ELEM013", "Kontur zu klein");
            }
            else
            {
                lbl_error.Text = "";
            }

            // FRONT is closed before the popup locking below, which only needs max_int and
            // max_int2.
            DtaFilePointer.close(ref fr_ge);

            // Nur ein Feld horizontal oder vertikal: Brüstung und Kopfmauerwerk sperren
            if (max_int == 1 || max_int2 == 1)
            {
                //Disable 
                athModalPopup_Check5.Enabled = true;
                // With a single column or a single row, only the field popup stays usable; e.g. no
                // stored MULLION NBR gives max_int 1 and locks the knee wall and head wall popups.
                athModalPopup_Check7.Enabled = false;
                athModalPopup_Check6.Enabled = false;
            }
            else
            {
                athModalPopup_Check5.Enabled = true;
                athModalPopup_Check7.Enabled = true;
                athModalPopup_Check6.Enabled = true;
            }
            // Cleared last, so the action method is blocked for the whole refresh, including the
            // preview draw.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Applies one setting action chosen by key; an unknown key only opens and closes FRONT.
        /// During a field refresh it returns before FRONT is opened, so nothing needs closing.
        /// </summary>
        private void peldetro_front_setting_action0(string key)
        {
            // Wenn gerendert wird, direkt returnen
            if (m_defaults_is_running) return;


            Object[] con_key;

            // FRONT einlesen
            Cpl_Net.Ename fr_ed = new Cpl_Net.Ename();
            DtaFilePointer fr_ge = new DtaFilePointer();
            if (Main.editObj(ref fr_ed, "FRONT"))
                fr_ge = DtaFilePointer.open(DtaType.kDtaVisual, DtaFilePointer.kReadWrite, fr_ed, null);



            // Modus von SETTING
            string mode = "";
            // SETTING_MODE is read once here; the mode toggles below compare against this value,
            // not against anything written during this call.
            Main.cfgGet(new object[] { "*FRONT*", "SETTING_MODE" }, ref mode);

            //////////////////// Neues SSG
            if (key == "is_ssglazing")
            {
                // Turning SSG on sets glazing type SSG and the panel draw flag; turning it off
                // sets COVER and nulls every SSG entry on mullions and transoms.
                if (chk_is_ssglazing.Checked)
                {
                    fr_ge.lobjSet(new object[] { "GLAZING", "TYPE" }, "SSG");
                    fr_ge.lobjSet(new object[] { "SETTING", "DRAW", "PANEL" }, 1);
                }
                else
                {
                    // Elemente MODE löschen
                    fr_ge.lobjSet(new object[] { "GLAZING", "TYPE" }, "COVER");
                    fr_ge.lobjSet(new object[] { "MULLION", "INT", "SSG" }, null);
                    fr_ge.lobjSet(new object[] { "MULLION", "OUT", "SSG" }, null);
                    fr_ge.lobjSet(new object[] { "TRANSOM", "INT", "SSG" }, null);
                    fr_ge.lobjSet(new object[] { "TRANSOM", "HEAD", "SSG" }, null);
                    fr_ge.lobjSet(new object[] { "TRANSOM", "SILL", "SSG" }, null);
                    // Differenzierte Sprossen - Nummern einlesen + 1 da 0-basierter Wert
                    int mullion_differ_number = 0;
                    fr_ge.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mullion_differ_number);
                    mullion_differ_number++;
                    // The loop runs from 0 to NBR+1 inclusive: NBR 2 gives mullion_differ_number 3
                    // and clears DIFFER entries 0 through 3, four in all.
                    for (int i = 0; i <= mullion_differ_number; i++)
                    {
                        fr_ge.lobjSet(new object[] { "MULLION", "DIFFER", i, "SSG" }, null);
                    }
                    int transom_differ_number = 0;
                    fr_ge.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref transom_differ_number);
                    transom_differ_number++;
                    for (int i = 0; i <= transom_differ_number; i++)
                    {
                        fr_ge.lobjSet(new object[] { "TRANSOM", "DIFFER", i, "SSG" }, null);
                    }

                }
                // Rendern geht automatisch -> pb_frameDetail_changed()
                ath_front_setting_defaults0();
                // After the SSG change, setting and draw defaults are refreshed and the preview is
                // redrawn with the full *FRONT* config.
                ath_front_setting_draw_defaults();
                cpl_dcl_image_front1(fr_ge, Main.cfgGet("*FRONT*"));

            }
            //////////////////// clamp
            else if (key == "clamp")
            {
                double clamp_d = 0;
                double clamp_old = 0;
                // clamp_d starts at the stored value, or 0 when none is stored, so the write and
                // refresh happen only when the text box yields a different number.
                if (fr_ge.lobjGet(new object[] { "GLAZING", "CLAMP" }, ref clamp_old))
                {
                    clamp_d = clamp_old;
                }

                tb_dx.getVal(ref clamp_d);
                if (clamp_d != clamp_old)
                {
                    fr_ge.lobjSet(new object[] { "GLAZING", "CLAMP" }, clamp_d);
                    // Rendern geht automatisch -> pb_frameDetail_changed()
                    ath_front_setting_defaults0();
                }
            }
            ///////////////////  COVER
            else if (key == "cover")
            {
                double cover_new = 0;
                double cover_old = 0;
                // Same pattern as the clamp: write and refresh only when the entered cover differs
                // from the stored one.
                if (fr_ge.lobjGet(new object[] { "GLAZING", "COVER" }, ref cover_old))
                {
                    cover_new = cover_old;
                }

                tb_cover.getVal(ref cover_new);
                if (cover_new != cover_old)
                {
                    fr_ge.lobjSet(new object[] { "GLAZING", "COVER" }, cover_new);
                    // Rendern geht automatisch -> pb_frameDetail_changed()
                    ath_front_setting_defaults0();
                }
            }
            //////////////////// Calc
            else if (key == "calc")
            {
                // Calc, draw, dim and ldr act as toggles: pressing the active mode clears
                // SETTING_MODE, any other state switches to that mode; each then refreshes its own
                // defaults, the general defaults and the setting defaults.
                con_key = new Object[] { "*FRONT*", "SETTING_MODE" };
                if (mode != "CALC")
                    Main.cfgSet(con_key, "CALC");
                else
                    Main.cfgSet(con_key, null);
                // Rendern geht automatisch -> pb_frameDetail_changed()
                ath_front_setting_calc_defaults();
                ath_front_defaults0();
                ath_front_setting_defaults0();

            }
            //////////////////// Draw
            else if (key == "draw")
            {
                con_key = new Object[] { "*FRONT*", "SETTING_MODE" };
                if (mode != "DRAW")
                    Main.cfgSet(con_key, "DRAW");
                else
                    Main.cfgSet(con_key, null);


                // Rendern geht automatisch -> pb_frameDetail_changed()
                ath_front_setting_draw_defaults();
                ath_front_defaults0();
                ath_front_setting_defaults0();


            }
            //////////////////// Dim
            else if (key == "dim")
            {
                con_key = new Object[] { "*FRONT*", "SETTING_MODE" };
                if (mode != "DIM")
                    Main.cfgSet(con_key, "DIM");
                else
                    Main.cfgSet(con_key, null);

                // Rendern geht automatisch -> pb_frameDetail_changed()
                ath_front_setting_dim_defaults();
                ath_front_defaults0();
                ath_front_setting_defaults0();
            }
            //////////////////// IS_DIM
            else if (key == "is_dim")
            {
                // Checked?
                con_key = new Object[] { "SETTING", "DIM", "IS_DIM" };
                // IS_DIM is stored in FRONT as 1 or 0; checking it switches SETTING_MODE to DIM,
                // and unchecking clears SETTING_MODE whatever mode was active.
                fr_ge.lobjSet(con_key, athModalPopup_Check4.InternalCheckBox.Checked ? 1 : 0);
                if (athModalPopup_Check4.InternalCheckBox.Checked)
                {
                    if (mode != "DIM")
                        Main.cfgSet(new object[] { "*FRONT*", "SETTING_MODE" }, "DIM");
                }
                else
                {
                    Main.cfgSet(new object[] { "*FRONT*", "SETTING_MODE" }, null);
                }
                // Rendern geht automatisch -> pb_frameDetail_changed()
                ath_front_setting_defaults0();
                // Here the setting defaults run before the dim defaults.
                ath_front_setting_dim_defaults();
            }
            //////////////////// LDR
            else if (key == "ldr")
            {
                con_key = new Object[] { "*FRONT*", "SETTING_MODE" };
                if (mode != "LDR")
                    Main.cfgSet(con_key, "LDR");
                else
                    Main.cfgSet(con_key, null);
                // Rendern geht automatisch -> pb_frameDetail_changed()
                ath_front_setting_ldr_defaults();
                ath_front_defaults0();
                ath_front_setting_defaults0();
            }
            //////////////////// IS_LDR
            else if (key == "is_ldr")
            {
                // Checked?
                con_key = new Object[] { "SETTING", "LDR", "IS_LDR" };
                // IS_LDR follows the same rule as IS_DIM: 1 or 0 in FRONT; checked switches to
                // LDR, and unchecked clears SETTING_MODE whatever mode was active.
                fr_ge.lobjSet(con_key, athModalPopup_Check3.InternalCheckBox.Checked ? 1 : 0);
                if (athModalPopup_Check3.InternalCheckBox.Checked)
                {
                    if (mode != "LDR")
                        Main.cfgSet(new object[] { "*FRONT*", "SETTING_MODE" }, "LDR");
                }
                else
                {
                    Main.cfgSet(new object[] { "*FRONT*", "SETTING_MODE" }, null);
                }

                // CONTROL ENDE Metode -------------------------------
                // Rendern geht automatisch -> pb_frameDetail_changed()
                ath_front_setting_defaults0();
                ath_front_setting_ldr_defaults();
            }

            // Ende  
            DtaFilePointer.close(ref fr_ge);

            // Every key, matched or not, reaches this point after FRONT has been closed.
            return;
        }
    }
}
