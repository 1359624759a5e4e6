/*
 * Applies one dialog action, named by key, to the current front object's cell grid. It opens the
 * edited "FRONT" object through a read-write file pointer, reads the element class
 * ("*FRONT*"/"FIELD_CLASS") and the active element ("*FRONT*"/"ACT_FIELD") from configuration, and
 * loads that element's LEFT, SILL, HOR and VER. Each branch then writes attributes under paths
 * such as [class, left, sill, name], or changes the class or active element in configuration, and
 * usually calls ath_front_field_defaults to reload the controls. Image clicks add, enlarge, move
 * or select FIELD, KNEWALL and HEADWALL elements after overlap and bar checks. The pointer is
 * closed once at the end.
 */
using System;
using System.Windows.Forms;

using C2 = Cpl_Net;

namespace QuavaNorSharp
{
  namespace Dialoge
  {
    public partial class FrontDlg: Basics.CplForm
    {
      /* Zellen-Element:
       * get(FIELD,1,1,INFILL,NAME)
       *               INFILL  OBJ
       *               FRAME   NAME
       */

      void peldetro_front_field_action(string key)
      {
        // Reused as the key path for cfgGet, cfgSet and lobjSet; every branch builds a fresh array
        // before it passes it on, so no earlier contents leak into a later call.
        object[] args;

        // handle locking mechanism here
        if (m_defaults_is_running) return;

        // init field
        C2.Ename fig = new C2.Ename();
        // If editObj finds no "FRONT" object, fp stays this fresh unopened pointer. The code below
        // still uses it and closes it at the end.
        C2.DtaFilePointer fp = new C2.DtaFilePointer();
        if (C2.Main.editObj(ref fig, "FRONT"))
          fp = C2.DtaFilePointer.open(C2.DtaType.ENAME, C2.DtaFilePointer.kReadWrite, fig);

        // Stays "" when no class is configured. Otherwise it is "FIELD", "KNEWALL" or "HEADWALL",
        // as set by the *_mode and is_* branches. It selects which element list the size, remove
        // and image branches work on.
        string front_mode = "";
        args = new object[] { "*FRONT*", "FIELD_CLASS" };
        C2.Main.cfgGet(args, ref front_mode);

        // Collects the elements of the current class, keyed by the integer key that ACT_FIELD
        // refers to.
        C2.DataItem front_ret = cpl_front_field_lst(fp, front_mode);

        // Defaults to 0 when no active element is configured.
        int key_field = 0;
        args = new object[] { "*FRONT*", "ACT_FIELD" };
        C2.Main.cfgGet(args, ref key_field);

        // Starts empty so that a null element list leaves key_field unchanged.
        object[] key_lst = new object[0];
        if (front_ret != null)
          front_ret.getKeyList(ref key_lst);
        // When ACT_FIELD names no existing element, the first listed key is used instead. For keys
        // {3, 5} and ACT_FIELD 7, key_field becomes 3. This only changes the local value and does
        // not write the configuration.
        if (key_lst.Length != 0 && !QuavaNorSharp.Basics.CplArray.Contains(key_lst, key_field))
          key_field = (int)key_lst[0];

        // Looks up the active element by key. If it is missing, an empty item is used, so the
        // reads below keep their defaults.
        C2.DataItem field = new C2.DataItem();
        C2.DataKey field_key = new C2.DataKey();
        field_key.set(key_field);
        field = front_ret.get(field_key);
        if (field == null)
          field = new C2.DataItem();

        // Called on every action after the active element has been read and before the branch
        // dispatch, so it runs ahead of any change this call makes.
        ath_front_field_transoms(fp);
        ath_front_field_mullions(fp);

        // int.MaxValue marks "no active element". The image branch tests LEFT and SILL against it
        // before it builds the active cell or reads the old element.
        int field_left = int.MaxValue;
        field.get("LEFT", ref field_left);

        int field_sill = int.MaxValue;
        field.get("SILL", ref field_sill);

        // HOR and VER are the element's extent, counted in cells to the right and upward from
        // LEFT/SILL. Most of the size checks and growth branches below compare the proposed extent
        // with these stored values.
        int field_hor = int.MaxValue;
        field.get("HOR", ref field_hor);

        int field_ver = int.MaxValue;
        field.get("VER", ref field_ver);

        bool is_field_sill = false;
        field.get("IS_SILL", ref is_field_sill);

        bool is_field_head = false;
        field.get("IS_HEAD", ref is_field_head);

        // Dispatch on the action key. Each branch reads the control that raised the action and
        // writes to fp or to the configuration.
        if (key == "is_field") {

          // When the box is checked and FIELD is already the class, the box is set to reflect
          // whether any FIELD entries exist. Otherwise the class is switched to FIELD.
          if (athModalPopup_Check5.InternalCheckBox.Checked) {
            if (front_mode == "FIELD") {
              field_key = new C2.DataKey();
              field_key.set(new object[] { "FIELD" });
              // lobjDir lists the entries under the FIELD key. A null or empty result unchecks the
              // box again.
              if (C2.Main.lobjDir(fp, field_key) != null && C2.Main.lobjDir(fp, field_key).Length != 0)
                athModalPopup_Check5.InternalCheckBox.Checked = true;
              else
                athModalPopup_Check5.InternalCheckBox.Checked = false;
            } else {
              args = new object[] { "*FRONT*", "FIELD_CLASS" };
              C2.Main.cfgSet(args, "FIELD");
            }
          } else {

            // When the box is unchecked, the code asks for confirmation only if FIELD entries
            // exist. Yes removes the whole FIELD subtree, and No checks the box again.
            field_key = new C2.DataKey(); field_key.set("FIELD");

            if (fp.get(field_key) != null) {
              if (front_mode == "FIELD") {
                if (MessageBox.Show(C2.Main.msgGet("ATH_FRONT_147", "Alle Elemente entfernen"), C2.Main.MsgBoxTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                  // In FIELD mode, removal also clears FIELD_CLASS, so afterwards no class is
                  // active.
                  fp.lobjSet("FIELD", null);
                  args = new object[] { "*FRONT*", "FIELD_CLASS" };
                  C2.Main.cfgSet(args, null);
                } else
                  athModalPopup_Check5.InternalCheckBox.Checked = true;
              } else {
                if (MessageBox.Show(C2.Main.msgGet("ATH_FRONT_147", "Alle Elemente entfernen"), C2.Main.MsgBoxTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                  fp.lobjSet("FIELD", null);
                  ath_front_field_defaults();  // dlg item updaten
                } else
                  athModalPopup_Check5.InternalCheckBox.Checked = true;
              }
            }
          }
          // Both reload calls run whatever the user answered, so the controls always match the
          // stored state afterwards.
          ath_front_defaults0(); ath_front_field_defaults();

        } else if (key == "field_mode") {

          // Toggles the class: any other class (or none) becomes FIELD, and FIELD becomes none.
          args = new object[] { "*FRONT*", "FIELD_CLASS" };
          if (front_mode != "FIELD")
            C2.Main.cfgSet(args, "FIELD");
          else
            C2.Main.cfgSet(args, null);
          ath_front_defaults0(); ath_front_field_defaults();

        } else if (key == "is_head") {

          // Stores the head flag on the active cell as 1 or 0. The path always starts with
          // "FIELD", whatever front_mode is.
          args = new object[] { "FIELD", field_left, field_sill, "IS_HEAD" };
          fp.lobjSet(args, chk_is_head.Checked ? 1 : 0);
          ath_front_field_defaults(); // dlg item updaten

        } else if (key == "is_sill") {

          // Same pattern as the head flag, for IS_SILL on the active FIELD cell.
          args = new object[] { "FIELD", field_left, field_sill, "IS_SILL" };
          fp.lobjSet(args, chk_is_sill.Checked ? 1 : 0);
          ath_front_field_defaults(); // dlg item updaten

        } else if (key == "is_extend") {
          
          // Stores IS_EXTEND from its checkbox on the active FIELD cell.
          args = new object[] { "FIELD", field_left, field_sill, "IS_EXTEND" };
          fp.lobjSet(args, chk_is_extend.Checked ? 1 : 0);
          // Setting extend clears IS_SILL, so at most one of the two is stored as a value. The
          // state of chk_is_extend does not matter here.
          fp.lobjSet(new object[] { "FIELD", field_left, field_sill, "IS_SILL" }, null);       // only one of both
          ath_front_field_defaults(); // dlg item updaten

        } else if (key == "is_extend_full") {

          // IS_EXTEND_FULL and IS_TRANSOM_CONT follow the same 1/0 pattern without touching other
          // flags.
          args = new object[] { "FIELD", field_left, field_sill, "IS_EXTEND_FULL" };
          fp.lobjSet(args, chk_is_extend_full.Checked ? 1 : 0);
          ath_front_field_defaults(); // dlg item updaten

        } else if (key == "is_transom_cont") {

          args = new object[] { "FIELD", field_left, field_sill, "IS_TRANSOM_CONT" };
          fp.lobjSet(args, chk_is_transom_cont.Checked ? 1 : 0);
          ath_front_field_defaults(); // dlg item updaten

        } else if (key == "is_infill") {
          
          // Checking the infill box gives the cell an infill if it has none. The name comes from
          // the first infill text in the current infill list, and OBJ is the object matched to
          // that name, or null if none matches.
          if (chk_is_infill.Checked) {

            string txt = "";
            // txt stays "" when the cell has no INFILL/NAME, which triggers the default choice
            // below.
            fp.lobjGet(new object[] { "FIELD", field_left, field_sill, "INFILL", "NAME" }, ref txt);
            if (txt.Length == 0) {
              txt = cpl_front_first_infill_txt(fp, cpl_front_infill_frame_lst(fp, "INFILL"));
              C2.Ename fig_i = find_frontplus_infill(fp, txt);
              fp.lobjSet(new object[] { "FIELD", field_left, field_sill, "INFILL", "OBJ" },
                  fig_i != null ? (object)fig_i : null);
              // Falls back to the name "1" when the infill list yields no text.
              fp.set(new C2.DataKey(new object[] { "FIELD", field_left, field_sill, "INFILL", "NAME" }),
                  txt.Length > 0 ? txt : "1");
            }
            
            // A cell keeps an infill or a frame, not both. Enabling the infill removes any FRAME
            // subtree.
            fp.lobjSet(new object[] { "FIELD", field_left, field_sill, "FRAME" }, null);
            ath_front_field_defaults();
            // Puts the cursor into the infill text box so the chosen name can be edited at once.
            cb_infill_txt.Focus();

          } else {
            // Unchecking removes the whole INFILL subtree, including NAME and OBJ.
            fp.lobjSet(new object[] { "FIELD", field_left, field_sill, "INFILL" }, null);
            ath_front_field_defaults();
          }

        } else if (key == "infill_txt") {

          // Empty text removes the infill. Otherwise the text is trimmed, normalised by strName
          // and written back to the combo box, so the box shows the stored form.
          string str = cb_infill_txt.Text;
          if (str == "") {
            fp.lobjSet(new object[] { "FIELD", field_left, field_sill, "INFILL", "OBJ" }, null);
            fp.lobjSet(new object[] { "FIELD", field_left, field_sill, "INFILL" }, null);
          } else {
            if (str.Length > 0) { str = str.Trim(); str = C2.Main.strName(str); }
            cb_infill_txt.Text = str;
            // The object is looked up again for every name change. A name without a match stores a
            // null OBJ but still keeps NAME.
            C2.Ename fig_i = find_frontplus_infill(fp, str);
            fp.lobjSet(new object[] { "FIELD", field_left, field_sill, "INFILL", "OBJ" },
                fig_i != null ? (object)fig_i : null);
            fp.lobjSet(new object[] { "FIELD", field_left, field_sill, "INFILL", "NAME" }, str);
          }
          ath_front_field_defaults();


        } else if (key == "is_frame") {

          // Checking the frame box asks ObjRestore for an "ELEM" object. Only a return of 1 and a
          // successful editObj lead to the element's OBJ being stored as the cell's FRAME/NAME.
          if (chk_is_frame.Checked) {

            if (Ath_Net.LspDlg.ObjRestore("ELEM", 1, this.Handle.ToInt64()) == 1) {

              C2.Ename fig_e = new C2.Ename();
              C2.DtaFilePointer fp_e = new C2.DtaFilePointer();
              if (C2.Main.editObj(ref fig_e, "ELEM")) {
                fp_e = C2.DtaFilePointer.open(C2.DtaType.ENAME, C2.DtaFilePointer.kReadWrite, fig_e);
                C2.Ename name = new C2.Ename();
                // The element's object sits under the empty key's "OBJ" entry.
                fp_e.get(new object[] { "", "OBJ" }, ref name);
                fp.lobjSet(new object[] { "FIELD", field_left, field_sill, "FRAME", "NAME" }, name);
                // The element's pointer is closed inside the success branch, right after its OBJ
                // has been copied.
                C2.DtaFilePointer.close(ref fp_e);
              }
            }
            ath_front_field_defaults();

          } else {
            // Unchecking removes the FRAME subtree.
            args = new object[] { "FIELD", field_left, field_sill, "FRAME" };
            fp.lobjSet(args, null);
            ath_front_field_defaults();
          }

        } else if (key == "frame_edit") {

          // Before the element prompt, the cell's current frame, if any, is saved in
          // "*RESTORE*"/"BGR" so that it can be restored from there.
          C2.Ename bgr = new C2.Ename();
          // if there is already an infill frame, save to restore from here
          if (fp.get(new object[] { "FIELD", field_left, field_sill, "FRAME", "NAME" }, ref bgr))
            C2.Main.cfgSet(new object[] { "*RESTORE*", "BGR" }, bgr);
          
          if (Ath_Net.LspDlg.ObjRestore("ELEM", 1, this.Handle.ToInt64()) == 1) {

            C2.Ename fig_e = new C2.Ename();
            C2.DtaFilePointer fp_e = new C2.DtaFilePointer();
            if (C2.Main.editObj(ref fig_e, "ELEM")) {
              fp_e = C2.DtaFilePointer.open(C2.DtaType.ENAME, C2.DtaFilePointer.kReadWrite, fig_e);
              C2.Ename fig_o = new C2.Ename();
              fp_e.get(new object[] { "", "OBJ" }, ref fig_o);
              // The old FRAME subtree is cleared first, so no entries from the previous frame
              // remain beside the new NAME.
              fp.lobjSet(new object[] { "FIELD", field_left, field_sill, "FRAME" }, null);
              fp.lobjSet(new object[] { "FIELD", field_left, field_sill, "FRAME", "NAME" }, fig_o);
              C2.DtaFilePointer.close(ref fp_e);
            }
            // The reload runs only when ObjRestore returned 1. Otherwise the dialog is left as it
            // was.
            ath_front_field_defaults();
          }

        } else if (key == "multiple") {

          // Opens the multiple-infill dialog modally and reloads the controls only when its m_ret
          // is 1.
          var front_dlg = new FrontInfillDlg();
          front_dlg.ShowDialog();
          if (front_dlg.m_ret == 1)
            ath_front_field_defaults();

        } else if (key == "rem_group") {

          // Looks for an infill or a frame on the active cell. With fp null, both stay null and
          // only the reload runs.
          C2.DataItem infill_item = null;
          if (fp != null)
            infill_item = fp.get(new object[] { "FIELD", field_left, field_sill, "INFILL" });

          C2.DataItem frame_item = null;
          if (fp != null)
            frame_item = fp.get(new object[] { "FIELD", field_left, field_sill, "FRAME" });

          bool infill_active = infill_item != null ? true : false;
          bool frame_active = frame_item != null ? true : false;
          if (!(infill_item == null && frame_item == null)) {

            // An infill wins over a frame. It is removed by its NAME across the list of infill
            // cells, while a frame is removed through the list of frame cells.
            if (infill_active) {
              args = new object[] { "FIELD", field_left, field_sill, "INFILL", "NAME" };
              string infill_name = "";
              fp.lobjGet(args, ref infill_name);
              cpl_front_infill_rem(fp, cpl_front_infill_frame_lst(fp, "INFILL"), infill_name);
            } else if (frame_active) {
              cpl_front_frame_rem(fp, cpl_front_infill_frame_lst(fp, "FRAME"));
            }
          }

          ath_front_field_defaults();

        } else if (key == "is_knewall") {

          // Mirrors is_field for the KNEWALL class: sync the box in KNEWALL mode, otherwise switch
          // the class to KNEWALL.
          if (athModalPopup_Check7.InternalCheckBox.Checked) {
            if (front_mode == "KNEWALL") {
              field_key = new C2.DataKey();
              field_key.set(new object[] { "KNEWALL" });
              if (C2.Main.lobjDir(fp, field_key) != null && C2.Main.lobjDir(fp, field_key).Length != 0)
                athModalPopup_Check7.InternalCheckBox.Checked = true;
              else
                athModalPopup_Check7.InternalCheckBox.Checked = false;
            } else {
              args = new object[] { "*FRONT*", "FIELD_CLASS" };
              C2.Main.cfgSet(args, "KNEWALL");
            }
          } else {

            // Asks for confirmation only when KNEWALL entries exist. Yes removes them all and, in
            // KNEWALL mode, also clears the class.
            field_key = new C2.DataKey(); field_key.set("KNEWALL");

            if (fp.get(field_key) != null) {
              if (front_mode == "KNEWALL") {
                if (MessageBox.Show(C2.Main.msgGet("ATH_FRONT_148", "Alle Brüstungen entfernen"), C2.Main.MsgBoxTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                  fp.lobjSet("KNEWALL", null);
                  args = new object[] { "*FRONT*", "FIELD_CLASS" };
                  C2.Main.cfgSet(args, null);
                } else
                  athModalPopup_Check7.InternalCheckBox.Checked = true;
              } else {
                if (MessageBox.Show(C2.Main.msgGet("ATH_FRONT_148", "Alle Brüstungen entfernen"), C2.Main.MsgBoxTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                  fp.lobjSet("KNEWALL", null);
                  ath_front_field_defaults();  // dlg item updaten
                } else
                  athModalPopup_Check7.InternalCheckBox.Checked = true;
              }
            }
          }
          ath_front_defaults0(); ath_front_field_defaults();

        } else if (key == "knewall_mode") {

          // Toggles between KNEWALL and no class, like field_mode.
          args = new object[] { "*FRONT*", "FIELD_CLASS" };
          if (front_mode != "KNEWALL")
            C2.Main.cfgSet(args, "KNEWALL");
          else
            C2.Main.cfgSet(args, null);
          ath_front_defaults0(); ath_front_field_defaults();

        } else if (key == "is_headwall") {

          // Mirrors is_field for the HEADWALL class, using the Check6 popup box.
          if (athModalPopup_Check6.InternalCheckBox.Checked) {
            if (front_mode == "HEADWALL") {
              field_key = new C2.DataKey();
              field_key.set(new object[] { "HEADWALL" });
              if (C2.Main.lobjDir(fp, field_key) != null && C2.Main.lobjDir(fp, field_key).Length != 0)
                athModalPopup_Check6.InternalCheckBox.Checked = true;
              else
                athModalPopup_Check6.InternalCheckBox.Checked = false;
            } else {
              args = new object[] { "*FRONT*", "FIELD_CLASS" };
              C2.Main.cfgSet(args, "HEADWALL");
            }
          } else {

            // Asks for confirmation only when HEADWALL entries exist. Yes removes them all and, in
            // HEADWALL mode, also clears the class.
            field_key = new C2.DataKey(); field_key.set("HEADWALL");

            if (fp.get(field_key) != null) {
              if (front_mode == "HEADWALL") {
                if (MessageBox.Show(C2.Main.msgGet("ATH_FRONT_157", "Alle entfernen"), C2.Main.MsgBoxTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                  fp.lobjSet("HEADWALL", null);
                  args = new object[] { "*FRONT*", "FIELD_CLASS" };
                  C2.Main.cfgSet(args, null);
                } else
                  athModalPopup_Check6.InternalCheckBox.Checked = true;
              } else {
                if (MessageBox.Show(C2.Main.msgGet("ATH_FRONT_157", "Alle entfernen"), C2.Main.MsgBoxTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                  fp.lobjSet("HEADWALL", null);
                  ath_front_field_defaults();  // dlg item updaten
                } else
                  athModalPopup_Check6.InternalCheckBox.Checked = true;
              }
            }
          }
          ath_front_defaults0(); ath_front_field_defaults();

        } else if (key == "headwall_mode") {

          // Toggles between HEADWALL and no class.
          args = new object[] { "*FRONT*", "FIELD_CLASS" };
          if (front_mode != "HEADWALL")
            C2.Main.cfgSet(args, "HEADWALL");
          else
            C2.Main.cfgSet(args, null);
          ath_front_defaults0(); ath_front_field_defaults();

        } else if (key == "hor_field" || key == "hor_knewall" || key == "hor_headwall") {

          // Starts from the stored HOR, so a text box that yields no value leaves the extent
          // unchanged. own_i lists the cells the element would cover with the new width.
          int hor = field_hor;
          if (key == "hor_field") tb_hor_field.getVal(ref hor);
          else if (key == "hor_knewall") tb_hor_knewall.getVal(ref hor);
          else if (key == "hor_headwall") tb_hor_headwall.getVal(ref hor);
          int[][] own_i = cpl_front_cell_own(fp, front_mode, field_left, field_sill, hor, field_ver);

          int[][] knew_lst = new int[0][]; bool chk_locked = true;
          // For a knee wall, every covered cell is moved up by cpl_front_idx_offset rows and
          // looked up among the HEADWALL cells. A hit sets chk_locked to false, which rejects the
          // width. This changes the arrays in own_i, and own_i is not read again.
          if (key == "hor_knewall") {
            knew_lst = cpl_front_elem_lst(fp, "HEADWALL");
            foreach (int[] cell in own_i) {
              cell[1] += cpl_front_idx_offset;
              if (Basics.CplArray.Contains(knew_lst, cell))
                chk_locked = false;
            }
          } else if (key == "hor_headwall") {
            // For a head wall, the covered cells are moved down by the same offset and checked
            // against the KNEWALL cells.
            knew_lst = cpl_front_elem_lst(fp, "KNEWALL");
            foreach (int[] cell in own_i) {
              cell[1] -= cpl_front_idx_offset;
              if (Basics.CplArray.Contains(knew_lst, cell))
                chk_locked = false;
            }
          }

          // A rejection resets hor to the stored width. The checks below still run, now with that
          // reset value.
          if (!chk_locked) {
            MessageBox.Show(
              C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"),
              C2.Main.MsgBoxTitle(),
              MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
            hor = field_hor;
          }
          int[][] neu_lst__ = new int[0][];

          // The checks run in a fixed order, and the first one that matches reverts the width: too
          // many cells, a knee wall running through, a head wall running through, overlap with
          // locked cells, and finally the bar check. Only a "HOR" entry in the field check's
          // result reverts.
          if (cpl_front_field_chk(fp, field_left, field_sill, hor, field_ver).Length != 0) {
            string[] chk = cpl_front_field_chk(fp, field_left, field_sill, hor, field_ver);
            if (chk.Length != 0 && Array.IndexOf(chk, "HOR") != -1) {
              MessageBox.Show(
                C2.Main.msgGet("ATH_FRONT_145", "Anzahl horizontal zu gross"),
                C2.Main.MsgBoxTitle(),
                MessageBoxButtons.OK, MessageBoxIcon.Warning
              );
              hor = field_hor;
            }
          } else if (front_mode == "KNEWALL" && cpl_front_knewall_full(fp, cpl_front_cell_own(fp, front_mode, field_left, field_sill, field_hor, field_ver), cpl_front_cell_own(fp, front_mode, field_left, field_sill, hor, field_ver))) {
            MessageBox.Show(
              C2.Main.msgGet("ATH_FRONT_156", "Brüstung darf nicht durchlaufend sein"),
              C2.Main.MsgBoxTitle(),
              MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
            hor = field_hor;
          } else if (front_mode == "HEADWALL" && cpl_front_headwall_full(fp, cpl_front_cell_own(fp, front_mode, field_left, field_sill, field_hor, field_ver), cpl_front_cell_own(fp, front_mode, field_left, field_sill, hor, field_ver))) {
            MessageBox.Show(
              C2.Main.msgGet("ATH_FRONT_CS_004", "Kopfmauerwerk darf nicht durchlaufend sein"),
              C2.Main.MsgBoxTitle(),
              MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
            hor = field_hor;
          } else if (cpl_front_cell_islocked(fp, cpl_front_cell_own(fp, front_mode, field_left, field_sill, field_hor, field_ver), cpl_front_cell_own(fp, front_mode, field_left, field_sill, hor, field_ver), ref neu_lst__)) {
            MessageBox.Show(
              C2.Main.msgGet("ATH_FRONT_155", "Felder überschneiden sich"),
              C2.Main.MsgBoxTitle(),
              MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
            hor = field_hor;

          } else if (!cpl_front_chk_bar_redundant(fp,
                front_mode, field_left, field_sill, null, null, hor, field_ver)) {
            MessageBox.Show(
              C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"),
              C2.Main.MsgBoxTitle(),
              MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
            hor = field_hor;
          }

          // The text box is always rewritten with the final width, so rejected input shows the old
          // value again.
          if (key == "hor_field") tb_hor_field.setVal(hor);
          else if (key == "hor_knewall") tb_hor_knewall.setVal(hor);
          else if (key == "hor_headwall") tb_hor_headwall.setVal(hor);
          // Writes only on a real change, under the current class path (front_mode, not always
          // FIELD), then reloads the controls.
          if (hor != field_hor) {
            args = new object[] { front_mode, field_left, field_sill, "HOR" };
            fp.lobjSet(args, hor);
            ath_front_field_defaults();
          }

        } else if (key == "ver_field" || key == "ver_knewall" || key == "ver_headwall") {

          // Height change. It follows the width logic, but here the overlap check runs before the
          // count check, and there are no running-through checks.
          int ver = field_ver;
          if (key == "ver_field") tb_ver_field.getVal(ref ver);
          else if (key == "ver_knewall") tb_ver_knewall.getVal(ref ver);
          else if (key == "ver_headwall") tb_ver_headwall.getVal(ref ver);
          int[][] own_i = cpl_front_cell_own(fp, front_mode, field_left, field_sill, field_hor, ver);
          
          int[][] knew_lst = new int[0][]; bool chk_locked = true;
          if (key == "ver_knewall") {
            knew_lst = cpl_front_elem_lst(fp, "HEADWALL");
            foreach (int[] cell in own_i) {
              cell[1] += cpl_front_idx_offset;
              if (Basics.CplArray.Contains(knew_lst, cell))
                chk_locked = false;
            }
          } else if (key == "ver_headwall") {
            knew_lst = cpl_front_elem_lst(fp, "KNEWALL");
            foreach (int[] cell in own_i) {
              cell[1] -= cpl_front_idx_offset;
              if (Basics.CplArray.Contains(knew_lst, cell))
                chk_locked = false;
            }
          }
          // For the two wall classes, the height TRANSOM/INT/NBR plus cpl_front_idx_offset is
          // rejected. For example, with 3 transoms and an offset of 1, a height of 4 is refused,
          // because the last row belongs to the masonry.
          if (key == "ver_knewall" || key == "ver_headwall") {
            // letztes gehört noch zum Mauerwerk
            int ver_first = 0;
            fp.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref ver_first);
            ver_first += cpl_front_idx_offset;
            if (ver == ver_first) chk_locked = false;
          }
          
          if (!chk_locked) {
            MessageBox.Show(
              C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"),
              C2.Main.MsgBoxTitle(),
              MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
            ver = field_ver;
          }

          int[][] neu_lst__ = new int[0][];
          // An overlap with locked cells reverts the height first. Otherwise only a "VER" entry
          // from the count check reverts it, and if the count check returns nothing, the bar check
          // decides.
          if (cpl_front_cell_islocked(fp, cpl_front_cell_own(fp, front_mode, field_left, field_sill, field_hor, field_ver), cpl_front_cell_own(fp, front_mode, field_left, field_sill, field_hor, ver), ref neu_lst__)) {
            MessageBox.Show(
              C2.Main.msgGet("ATH_FRONT_155", "Felder überschneiden sich"),
              C2.Main.MsgBoxTitle(),
              MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
            ver = field_ver;

          } else if (cpl_front_field_chk(fp, field_left, field_sill, field_hor, ver).Length != 0) {
            string[] chk = cpl_front_field_chk(fp, field_left, field_sill, field_hor, ver);
            if (chk.Length != 0 && Array.IndexOf(chk, "VER") != -1) {
              MessageBox.Show(
                C2.Main.msgGet("ATH_FRONT_146", "Anzahl vertikal zu gross"),
                C2.Main.MsgBoxTitle(),
                MessageBoxButtons.OK, MessageBoxIcon.Warning
              );
              ver = field_ver;
            }

          } else if (!cpl_front_chk_bar_redundant(fp,
                front_mode, field_left, field_sill, null, null, field_hor, ver)) {
            MessageBox.Show(
              C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"),
              C2.Main.MsgBoxTitle(),
              MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
            ver = field_ver;
          }

          // The text box shows the final height, and a changed height is stored under the current
          // class path.
          if (key == "ver_field") tb_ver_field.setVal(ver);
          else if (key == "ver_knewall") tb_ver_knewall.setVal(ver);
          else if (key == "ver_headwall") tb_ver_headwall.setVal(ver);
          if (ver != field_ver) {
            args = new object[] { front_mode, field_left, field_sill, "VER" };
            fp.lobjSet(args, ver);
            ath_front_field_defaults();
          }

        } else if (key == "rem") {

          // Removes the active element of the current class, with all its attributes.
          args = new object[] { front_mode, field_left, field_sill };
          fp.lobjSet(args, null);

          // set ACT_FIELD
          front_ret = new C2.DataItem();
          front_ret = cpl_front_field_lst(fp, front_mode);
          key_lst = new object[0];
          if (front_ret != null)
            front_ret.getKeyList(ref key_lst);
          // If the previous key is no longer listed, the last remaining key becomes active. For
          // keys {1, 4, 6}, ACT_FIELD becomes 6. When no key remains, ACT_FIELD is left as it was.
          if (key_lst.Length != 0 && !Basics.CplArray.Contains(key_lst, key_field)) {
            int key_val = (int)key_lst[key_lst.Length - 1];
            args = new object[] { "*FRONT*", "ACT_FIELD" };
            C2.Main.cfgSet(args, key_val);
          }
          ath_front_field_defaults();

        } else if (key == "img") {

          // Converts the clicked image point to a drawing point. The calculation data in
          // "*FRONT_CALC*" is used below to find the clicked cell.
          C2.Point3d pnt = displayImage1.GetPoint(clickedPoint);
          C2.DataItem calc = C2.Main.cfgGet("*FRONT_CALC*");

          // clk_old holds the active element's data so that it can be copied when the element is
          // moved. It stays null when no active element exists.
          C2.DataItem clk_old = null;
          if (field_left != int.MaxValue) {
            field_key = new C2.DataKey(); field_key.set(new object[] { front_mode, field_left, field_sill });
            if (fp != null) clk_old = fp.get(field_key);
          }

          // A click outside every cell changes nothing, and only the image regains focus.
          if (cpl_front_img_get_field(calc, pnt) != null) {

            int[] act_lst = cpl_front_img_get_field(calc, pnt);
            int new_left = act_lst[0];
            int new_sill = act_lst[1];

            // own_old is the set of cells the active element covers now. own_new is the same
            // extent moved to the clicked cell, or a single cell when there is no active element.
            int[][] own_old = null;
            if (clk_old != null)
              own_old = cpl_front_cell_own(fp, front_mode, field_left, field_sill, field_hor, field_ver);

            int[][] own_new = null;
            if (clk_old != null)
              own_new = cpl_front_cell_own(fp, front_mode, new_left, new_sill, field_hor, field_ver);
            else
              own_new = cpl_front_cell_own(fp, front_mode, new_left, new_sill, 1, 1);

            int[][] redundant = new int[0][];
            int bit_code = 0;

            if (front_mode == "FIELD") {


              // is_sill stays true unless the active FIELD has neither an INFILL nor a FRAME. When
              // it is false, 1 is removed from each offered option mask through delBits.
              bool is_sill = true;
              C2.Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref key_field);
              if (front_ret != null) {
                field = front_ret.get(key_field);
                if (field != null) {
                  int field_left__ = 0, field_sill__ = 0;
                  field.get("LEFT", ref field_left__);
                  field.get("SILL", ref field_sill__);

                  bool is_act___o = fp.get(new object[] { "FIELD", field_left__, field_sill__, "INFILL" }) != null;
                  bool is_act___i = fp.get(new object[] { "FIELD", field_left__, field_sill__, "FRAME" }) != null;
                  is_sill = is_act___o || is_act___i;
                }
              }

              bool add = false; int add_mode = -1;
              bool all = false, and = false, ang = false;
              int[] chk = null;
              // chk is the active element's base cell. A click on that exact cell matches it and
              // does nothing.
              if (field_left != int.MaxValue && field_sill != int.MaxValue)
                chk = new int[] { field_left, field_sill };

              if (!Basics.CplArray.Equals(act_lst, chk)) {
                // A click inside the active element offers to move it there, if the moved extent
                // hits no locked cells. A move deletes the old key, copies clk_old to the new key
                // and makes the new key active.
                if (Basics.CplArray.Contains(own_old, act_lst)) { // Klick im Feld

                  // cpl_front_cell_islocked also returns through ref the cells it counts as
                  // redundant. The growth tests below use them.
                  if (!cpl_front_cell_islocked(fp, own_old, cpl_front_cell_own(fp, front_mode, new_left, new_sill, field_hor, field_ver), ref redundant)) {
                    if (MessageBox.Show(C2.Main.msgGet("ATH_FRONT_149", "Feld schieben"), C2.Main.MsgBoxTitle(),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                      args = new object[] { "FIELD", field_left, field_sill };
                      fp.lobjSet(args, null);

                      args = new object[0];
                      field_key = new C2.DataKey(); field_key.set(new object[] { "FIELD", new_left, new_sill });
                      if (clk_old != null) fp.set(field_key, clk_old);

                      int key_val = cpl_front_field_act(fp, front_mode, new_left, new_sill);
                      args = new object[] { "*FRONT*", "ACT_FIELD" };
                      C2.Main.cfgSet(args, key_val);
                      ath_front_field_defaults();
                    }
                  }

                } else if (Basics.CplArray.Contains(cpl_front_cell_locked(fp), act_lst)) { // old field Klick im Block

                  // get base of field
                  act_lst = cpl_front_cell_base(fp, front_mode, new_left, new_sill);
                  if (act_lst.Length != 0) {
                    new_left = act_lst[0];
                    new_sill = act_lst[1];

                    int key_val = cpl_front_field_act(fp, front_mode, new_left, new_sill);
                    args = new object[] { "*FRONT*", "ACT_FIELD" };
                    C2.Main.cfgSet(args, key_val);
                    ath_front_field_defaults();
                  }

                } else if (cpl_front_cell_islocked(fp, own_old, own_new, ref redundant)) { // einschieben??
                  
                  // Test rechts oben
                  int[][] own_rt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset), own_old);
                  int[][] own_r = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver), own_old);
                  // all (grow right) needs the click inside own_r and no cell of own_r among the
                  // redundant or locked cells. The test for and (grow up) below works the same
                  // way.
                  if (own_r.Length != 0 && Basics.CplArray.Contains(own_r, new int[] { new_left, new_sill })) {
                    all = Basics.CplArray.SetSect(own_r, redundant).Length == 0 ? true : false;
                    if (Basics.CplArray.SetSect(own_r, cpl_front_cell_locked(fp)).Length != 0)
                      all = false;
                  }

                  // Test rechts unten
                  int[][] own_lt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor, field_ver + cpl_front_idx_offset), own_old);
                  if (own_lt.Length != 0 && Basics.CplArray.Contains(own_lt, new int[] { new_left, new_sill })) {
                    and =  Basics.CplArray.SetSect(own_lt, redundant).Length == 0 ? true : false;
                    if (Basics.CplArray.SetSect(own_lt, cpl_front_cell_locked(fp)).Length != 0)
                      and = false;
                  }

                  // Test rechts
                  if (new_left == field_left + field_hor && new_sill == field_sill + field_ver) {
                    ang = Basics.CplArray.SetSect(own_rt, redundant).Length == 0 ? true : false;
                  }

                  // Only the first of ang, and, all is checked against the bars, in that order.
                  // The same order decides the growth applied in add_mode 1.
                  bool add__ok = false;
                  if (ang) add__ok = cpl_front_chk_bar_redundant(fp,
                    "FIELD", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset);
                  else if (and) add__ok = cpl_front_chk_bar_redundant(fp,
                    "FIELD", field_left, field_sill, null, null, field_hor, field_ver + cpl_front_idx_offset);
                  else if (all) add__ok = cpl_front_chk_bar_redundant(fp,
                    "FIELD", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver);
                  
                  // The mask becomes 3 when a growth direction exists and its bars pass, and 1
                  // otherwise, so 1 is always offered.
                  if (all || and || ang ) {
                    bit_code = add__ok ? 3 : 1;                  
                  } else bit_code = 1;

                  if (!is_sill) Cpl_Net.Main.delBits(ref bit_code, 1);
                  // The InputBox shows the choices allowed by bit_code and returns add_mode. Only
                  // OK sets add.
                  add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;

                } else {

                  // Test rechts oben
                  int[][] own_rt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                    field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset), own_old);
                  // Free cell on an unoccupied click: the growth options are considered only when
                  // the click lies in the diagonal growth region own_rt.
                  if (own_rt.Length != 0 && Basics.CplArray.Contains(own_rt, new int[] { new_left, new_sill })) {

                    // add__ch_1, add__ch_3 and add__ch_2 record whether any cell of own_rt, own_r
                    // or own_lt is already locked. Each loop stops at the first locked cell.
                    int[][] lock_lst = cpl_front_cell_locked(fp);
                    
                    bool add__ch_1 = false;                
                    foreach (int[] item in own_rt) { 
                      if (Basics.CplArray.Contains(lock_lst, item)) { add__ch_1 = true; break; }                    
                    }

                    bool add__ch_3 = false;
                    int[][] own_r = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver), own_old);
                    foreach (int[] item in own_r) {
                      if (Basics.CplArray.Contains(lock_lst, item)) { add__ch_3 = true; break; }
                    }
                    if (own_r.Length != 0 && Basics.CplArray.Contains(own_r, new int[] { new_left, new_sill })
                      && !add__ch_3)
                      all = true;

                    bool add__ch_2 = false;
                    int[][] own_lt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor, field_ver + cpl_front_idx_offset), own_old);                    
                    foreach (int[] item in own_lt) {
                      if (Basics.CplArray.Contains(lock_lst, item)) { add__ch_2 = true; break; }
                    }
                    if (own_lt.Length != 0 && Basics.CplArray.Contains(own_lt, new int[] { new_left, new_sill })
                      && !add__ch_2)
                      and = true;

                    if (new_left == field_left + field_hor && new_sill == field_sill + field_ver)
                      ang = Basics.CplArray.SetSect(own_rt, lock_lst).Length == 0 ? true : false;

                    // chk_left, chk_sill
                    bool add__ok__0 = cpl_front_field_chk(fp, new_left, new_sill,
                      field_hor, field_ver).Length == 0; // genug Plätze
                    // add_chk_444_1 runs the bar check for a move from the current position to the
                    // clicked cell, while the field check above tests whether the moved extent
                    // still fits.
                    bool add_chk_444_1 = cpl_front_chk_bar_redundant(fp,
                      "FIELD", field_left, field_sill, new_left, new_sill, null, null); // redundant vom aktuellen aus

                    // add_ok__1 runs the bar check for the grown extent. As above, ang takes
                    // priority over and, and and over all.
                    bool add_ok__1 = false; // check redundant zur neuen Position
                    if (ang) add_ok__1 = cpl_front_chk_bar_redundant(fp,
                      "FIELD", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset);
                    else if (and) add_ok__1 = cpl_front_chk_bar_redundant(fp,
                      "FIELD", field_left, field_sill, null, null, field_hor, field_ver + cpl_front_idx_offset);
                    else if (all) add_ok__1 = cpl_front_chk_bar_redundant(fp,
                      "FIELD", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver);

                    // With a locked cell in the diagonal region, the mask is built from 1, plus 2
                    // when the growth bars pass, plus 4 when both move checks pass. All true gives
                    // 7, and only the move checks true gives 5.
                    if (add__ch_1) { // Ja NEIN ABBRUCH
                      if (all || and || ang) {
                        bit_code = (add__ok__0 && add_chk_444_1)
                          ? (add_ok__1 ? 7 : 5) : (add_ok__1 ? 3 : 1);
                      } else {
                        // Without a growth direction, a click on a locked cell gets mask 0.
                        // Otherwise the mask is 5 or 1, depending on the move checks.
                        if (Basics.CplArray.Contains(cpl_front_cell_locked(fp), act_lst)) bit_code = 0;
                        else bit_code = (add__ok__0 && add_chk_444_1) ? 5 : 1;
                      }
                      if (!is_sill) Cpl_Net.Main.delBits(ref bit_code, 1);
                      add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;
                    } else {              // Ja NEIN

                      // With no locked cell in the diagonal region, the same 1/2/4 composition is
                      // used, without the case for a click on a locked cell.
                      if (add__ok__0 && add_chk_444_1) bit_code = add_ok__1 ? 7 : 5;
                      else bit_code = add_ok__1 ? 3 : 1;

                      if (!is_sill) Cpl_Net.Main.delBits(ref bit_code, 1);
                      add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;
                    }

                  } else if (clk_old != null) {

                    // chk_left, chk_sill
                    bool add__ok__0 = cpl_front_field_chk(fp, new_left, new_sill,
                      field_hor, field_ver).Length == 0; // genug Plätze
                    // Outside the diagonal region but with an active element, only moving is
                    // checked. Mask 5 when both move checks pass, else 1.
                    bool add_chk_444_1 = cpl_front_chk_bar_redundant(fp,
                      "FIELD", field_left, field_sill, new_left, new_sill, null, null);

                    if (add__ok__0 && add_chk_444_1) bit_code = 5; else bit_code = 1;
                    if (!is_sill) Cpl_Net.Main.delBits(ref bit_code, 1);
                    add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;

                  } else {
                    // With no active element, a click on a free cell adds a new element directly,
                    // without asking.
                    add = true; add_mode = 0; // einfach dazubauen
                  }
                }
              }


              // container changed
              if (add) {
                // A new FIELD gets HOR, VER and the four flags all set to cpl_front_idx_offset. It
                // becomes the active element, with its key taken from cpl_front_field_act.
                if (add_mode == 0) { // einfach dazubauen

                  args = new object[] { "FIELD", new_left, new_sill, "HOR" };
                  fp.lobjSet(args, cpl_front_idx_offset);
                  args = new object[] { "FIELD", new_left, new_sill, "VER" };
                  fp.lobjSet(args, cpl_front_idx_offset);

                  // defaults
                  args = new object[] { "FIELD", new_left, new_sill, "IS_SILL" };
                  fp.lobjSet(args, cpl_front_idx_offset);
                  args = new object[] { "FIELD", new_left, new_sill, "IS_HEAD" };
                  fp.lobjSet(args, cpl_front_idx_offset);
                  args = new object[] { "FIELD", new_left, new_sill, "IS_EXTEND_FULL" };
                  fp.lobjSet(args, cpl_front_idx_offset);
                  args = new object[] { "FIELD", new_left, new_sill, "IS_TRANSOM_CONT" };
                  fp.lobjSet(args, cpl_front_idx_offset);

                  // make active
                  int key_val = cpl_front_field_act(fp, front_mode, new_left, new_sill);
                  args = new object[] { "*FRONT*", "ACT_FIELD" };
                  C2.Main.cfgSet(args, key_val);
                  ath_front_field_defaults();

                } else if (add_mode == 1) { // rechts oder unten
                                                                            // old abhängig von Richtung anpassen

                  if (ang) {
                    // Growth enlarges the active element by one offset. If none of ang, all, and
                    // is set, nothing is written and the dialog is only reloaded.
                    args = new object[] { front_mode, field_left, field_sill, "HOR" };
                    fp.lobjSet(args, field_hor + cpl_front_idx_offset);
                    args = new object[] { front_mode, field_left, field_sill, "VER" };
                    fp.lobjSet(args, field_ver + cpl_front_idx_offset);

                  } else if (all) {
                    args = new object[] { front_mode, field_left, field_sill, "HOR" };
                    fp.lobjSet(args, field_hor + cpl_front_idx_offset);

                  } else if (and) {
                    args = new object[] { front_mode, field_left, field_sill, "VER" };
                    fp.lobjSet(args, field_ver + cpl_front_idx_offset);

                  }

                  ath_front_field_defaults();

                } else if (add_mode == 2) { // schieben

                  // Moving deletes the old key and stores clk_old under the clicked cell. With no
                  // active element, nothing is stored, but ACT_FIELD still points at the clicked
                  // cell.
                  args = new object[] { "FIELD", field_left, field_sill };
                  fp.lobjSet(args, null);

                  args = new object[0];
                  field_key = new C2.DataKey(); field_key.set(new object[] { "FIELD", new_left, new_sill });
                  if (clk_old != null) fp.set(field_key, clk_old);

                  int key_val = cpl_front_field_act(fp, front_mode, new_left, new_sill);
                  args = new object[] { "*FRONT*", "ACT_FIELD" };
                  C2.Main.cfgSet(args, key_val);
                  ath_front_field_defaults();
                }
              }

            } else if (front_mode == "KNEWALL") {

              // The knee wall branch works like FIELD, but most ways to add or move an element
              // need the clicked row (new_sill) to be 0.
              bool add = false; int add_mode = -1;
              bool all = false, and = false, ang = false;
              int[] chk = null;
              if (field_left != int.MaxValue && field_sill != int.MaxValue)
                chk = new int[] { field_left, field_sill };

              // own_ob is the extent to be placed at the clicked cell: the active element's size,
              // or 1 by 1.
              int[][] own_ob = null;
              if (clk_old != null)
                own_ob = cpl_front_cell_own(fp, front_mode, new_left, new_sill, field_hor, field_ver);
              else
                own_ob = cpl_front_cell_own(fp, front_mode, new_left, new_sill, 1, 1);

              // aufgelegte Köpfe nicht mit KnewAlls kombinieren

              // Test auf Elemente oben
              int[][] knew_lst = new int[0][]; bool bit_code__1 = true;
              // Each cell of own_ob is moved up one offset row and compared with the HEADWALL
              // cells, unless the clicked cell is already locked. A hit clears bit_code__1.
              knew_lst = cpl_front_elem_lst(fp, "HEADWALL");
              if (!Basics.CplArray.Contains(cpl_front_cell_locked(fp), act_lst)) { // nicht bei alten würfeln
                foreach (int[] cell in own_ob) {
                  cell[1] += cpl_front_idx_offset;
                  if (Basics.CplArray.Contains(knew_lst, cell))
                    bit_code__1 = false;
                }
              }
              if (!bit_code__1) {
                // Despite a head wall above, a knee wall can still be offered with mask 1, but
                // only on row 0 and only when the cell directly above the clicked column is not a
                // head wall. Otherwise the click is refused.
                if (new_sill == 0 && !Basics.CplArray.Contains(knew_lst, new int[] { new_left, new_sill + cpl_front_idx_offset })) {
                  bit_code = 1; add_mode = -1;
                  if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;
                } else {

                  MessageBox.Show(
                    C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"), C2.Main.MsgBoxTitle(),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

              } else if (!Basics.CplArray.Equals(act_lst, chk)) {
                if (Basics.CplArray.Contains(own_old, act_lst)) { // Klick im Feld

                  // Moving a knee wall inside its own extent is offered only on row 0 and only
                  // when the moved extent hits no locked cells.
                  bool chk_locked = cpl_front_cell_islocked(fp, own_old, cpl_front_cell_own(fp, front_mode, new_left, new_sill, field_hor, field_ver), ref redundant);
                  if (new_sill == 0 && !chk_locked) {
                    if (MessageBox.Show(C2.Main.msgGet("ATH_FRONT_151", "Bruestung schieben"), C2.Main.MsgBoxTitle(),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                      args = new object[] { front_mode, field_left, field_sill };
                      fp.lobjSet(args, null);

                      field_key = new C2.DataKey(); field_key.set(new object[] { front_mode, new_left, new_sill });
                      if (clk_old != null) fp.set(field_key, clk_old);

                      int key_val = cpl_front_field_act(fp, front_mode, new_left, new_sill);
                      args = new object[] { "*FRONT*", "ACT_FIELD" };
                      C2.Main.cfgSet(args, key_val);
                      ath_front_field_defaults();
                    }
                  }

                } else if (Basics.CplArray.Contains(cpl_front_cell_locked(fp), act_lst)) { // old field Klick im Block

                  // A click on another element's cell selects that element through its base cell,
                  // as in FIELD.
                  act_lst = cpl_front_cell_base(fp, front_mode, new_left, new_sill);
                  if (act_lst.Length != 0) {
                    new_left = act_lst[0];
                    new_sill = act_lst[1];

                    int key_val = cpl_front_field_act(fp, front_mode, new_left, new_sill);
                    args = new object[] { "*FRONT*", "ACT_FIELD" };
                    C2.Main.cfgSet(args, key_val);
                    ath_front_field_defaults();
                  }

                } else if (cpl_front_cell_islocked(fp, own_old, own_new, ref redundant)) { // einschieben??

                  // Test rechts oben
                  int[][] own_rt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset), own_old);
                  int[][] own_r = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver), own_old);
                  if (own_r.Length != 0 && Basics.CplArray.Contains(own_r, new int[] { new_left, new_sill })) {
                    all = Basics.CplArray.SetSect(own_r, redundant).Length == 0 ? true : false;
                    if (Basics.CplArray.SetSect(own_r, cpl_front_cell_locked(fp)).Length != 0)
                      all = false;
                  }

                  // Test rechts unten
                  int[][] own_lt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor, field_ver + cpl_front_idx_offset), own_old);
                  if (own_lt.Length != 0 && Basics.CplArray.Contains(own_lt, new int[] { new_left, new_sill })) {
                    and = Basics.CplArray.SetSect(own_lt, redundant).Length == 0 ? true : false;
                    if (Basics.CplArray.SetSect(own_lt, cpl_front_cell_locked(fp)).Length != 0)
                      and = false;
                  }

                  // Test rechts
                  if (new_left == field_left + field_hor && new_sill == field_sill + field_ver) {
                    ang = Basics.CplArray.SetSect(own_rt, redundant).Length == 0 ? true : false;
                  }

                  bool add__ok = false;
                  if (ang) add__ok = cpl_front_chk_bar_redundant(fp,
                      "KNEWALL", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset);
                  else if (and) add__ok = cpl_front_chk_bar_redundant(fp,
                      "KNEWALL", field_left, field_sill, null, null, field_hor, field_ver + cpl_front_idx_offset);
                  else if (all) add__ok = cpl_front_chk_bar_redundant(fp,
                      "KNEWALL", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver);

                  // add__ok__0 here is the bar check at the clicked cell alone, not the move check
                  // used in FIELD.
                  bool add__ok__0 = cpl_front_chk_bar_redundant(fp, front_mode, new_left, new_sill, null, null, null, null);

                  if (all || and || ang) {
                    // Nested ternary: growth bars pass gives 3 or 2, and growth bars fail gives 1
                    // or -1, depending on add__ok__0. Mask -1 is passed when both fail.
                    bit_code = add__ok ? add__ok__0 ? 3 : 2 : add__ok__0 ? 1 : -1;
                    add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;
                  } else if (new_sill == 0 & add__ok__0) {
                    // Without a growth direction, only a row 0 click with passing bars is offered,
                    // with mask 1.
                    add_mode = -1; if (new_sill == 0 && InputBox(C2.Main.MsgBoxTitle(), ref add_mode, 1) == DialogResult.OK) add = true;
                  }

                } else if (new_sill == 0) {

                  // On row 0, add__ok__0 uses the knee wall check for the moved extent,
                  // add_chk_444_1 the bar check for the move, and add_ok__2 the bar check at the
                  // clicked cell.
                  bool add__ok__0 = cpl_front_knewall_chk(fp, new_left, new_sill,
                    field_hor, field_ver).Length == 0; // genug Plätze
                  bool add_chk_444_1 = cpl_front_chk_bar_redundant(fp,
                    "KNEWALL", field_left, field_sill, new_left, new_sill, null, null); // redundant vom aktuellen aus
                  bool add_ok__2 = cpl_front_chk_bar_redundant(fp, front_mode, new_left, new_sill, null, null, null, null);

                  int[][] own_r = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                    field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver), own_old);
                  if (own_r.Length != 0 && Basics.CplArray.Contains(own_r, new int[] { new_left, new_sill })) {

                    // In this branch all needs only that own_r holds no locked cell, because the
                    // click was already found inside own_r. The diagonal test here uses own_r, not
                    // own_rt.
                    int[][] lock_lst = cpl_front_cell_locked(fp);

                    bool add__ch_1 = false;
                    foreach (int[] item in own_r) {
                      if (Basics.CplArray.Contains(lock_lst, item)) { add__ch_1 = true; break; }
                    }
                    if (!add__ch_1)
                      all = true;

                    bool add__ch_2 = false;
                    int[][] own_lt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor, field_ver + cpl_front_idx_offset), own_old);
                    foreach (int[] item in own_lt) {
                      if (Basics.CplArray.Contains(lock_lst, item)) { add__ch_2 = true; break; }
                    }
                    if (own_lt.Length != 0 && Basics.CplArray.Contains(own_lt, new int[] { new_left, new_sill })
                      && !add__ch_2)
                      and = true;

                    if (new_left == field_left + field_hor && new_sill == field_sill + field_ver)
                      ang = Basics.CplArray.SetSect(own_r, lock_lst).Length == 0 ? true : false;

                    bool add_ok__1 = false; // check redundant zur neuen Position
                    // The growth bar check runs only when own_r shares no cell with the redundant
                    // list. Otherwise add_ok__1 stays false.
                    if (Basics.CplArray.SetSect(own_r, redundant).Length == 0)
                      add_ok__1 = cpl_front_chk_bar_redundant(fp,
                        "KNEWALL", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver);

                    // The mask is built as 4 when both move checks pass, plus 2 for add_ok__1,
                    // plus 1 for add_ok__2. For example, 7 means all three pass. With none
                    // passing, the result is -1 instead of 0.
                    if (add__ok__0 && add_chk_444_1)
                      bit_code = add_ok__1 ? (add_ok__2 ? 7 : 6) : (add_ok__2 ? 5 : 4);
                    else
                      bit_code = add_ok__1 ? (add_ok__2 ? 3 : 2) : (add_ok__2 ? 1 : -1);
                    add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;

                  } else if (clk_old != null) {

                    // On row 0, outside own_r but with an active element, the mask is 5 or 1,
                    // depending on the move checks.
                    bit_code = (add__ok__0 && add_chk_444_1) ? 5 : 1;
                    add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;

                  } else {
                    // With no active element, a row 0 click adds a knee wall directly.
                    add = true; add_mode = 0; // einfach dazubauen
                  }

                } else if (new_sill > 0) {

                  int[][] own_rt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                    field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset), own_old);
                  // Above row 0, a knee wall can only grow, and only when the click lies in the
                  // diagonal growth region and ACT_FIELD can be read.
                  if (own_rt.Length != 0 && Basics.CplArray.Contains(own_rt, new int[] { new_left, new_sill })) {

                    int act_field = int.MaxValue;
                    if (C2.Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref act_field)) {

                      // Test auf Elemente oben
                      int[][] own_up = cpl_front_cell_own(fp, front_mode, field_left, field_sill,
                        new_left + cpl_front_idx_offset, new_sill + cpl_front_idx_offset);
                      knew_lst = new int[0][]; bit_code__1 = true;
                      knew_lst = cpl_front_elem_lst(fp, "HEADWALL");
                      foreach (int[] cell in own_up) {
                        cell[1] += cpl_front_idx_offset;
                        if (Basics.CplArray.Contains(knew_lst, cell))
                          bit_code__1 = false;
                      }

                      if (!bit_code__1) {
                        MessageBox.Show(
                          C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"), C2.Main.MsgBoxTitle(),
                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      } else {

                        int[][] lock_lst = cpl_front_cell_locked(fp);

                        bool add__ch_1 = false;
                        int[][] own_r = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                          field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver), own_old);
                        foreach (int[] item in own_r) {
                          if (Basics.CplArray.Contains(lock_lst, item)) { add__ch_1 = true; break; }
                        }
                        if (own_r.Length != 0 && Basics.CplArray.Contains(own_r, new int[] { new_left, new_sill })
                          && !add__ch_1)
                          all = true;

                        bool add__ch_2 = false;
                        int[][] own_lt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                          field_left, field_sill, field_hor, field_ver + cpl_front_idx_offset), own_old);
                        foreach (int[] item in own_lt) {
                          if (Basics.CplArray.Contains(lock_lst, item)) { add__ch_2 = true; break; }
                        }
                        if (own_lt.Length != 0 && Basics.CplArray.Contains(own_lt, new int[] { new_left, new_sill })
                          && !add__ch_2)
                          and = true;

                        if (new_left == field_left + field_hor && new_sill == field_sill + field_ver)
                          ang = Basics.CplArray.SetSect(own_rt, lock_lst).Length == 0 ? true : false;

                        bool add_ok__1 = false;
                        if (ang) add_ok__1 = cpl_front_chk_bar_redundant(fp,
                          "KNEWALL", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset);
                        else if (and) add_ok__1 = cpl_front_chk_bar_redundant(fp,
                          "KNEWALL", field_left, field_sill, null, null, field_hor, field_ver + cpl_front_idx_offset);
                        else if (all) add_ok__1 = cpl_front_chk_bar_redundant(fp,
                          "KNEWALL", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver);

                        cpl_front_chk_bar_redundant(fp, front_mode, new_left, new_sill, null, null, null, null);

                        if (all || and || ang) {
                          // The growth is refused when it goes right while HOR already equals
                          // MULLION/INT/NBR, or up while VER equals TRANSOM/INT/NBR. A diagonal
                          // growth is refused when either is reached.
                          int mullion_nbr = 0, transom_nbr = 0;
                          fp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mullion_nbr);
                          fp.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref transom_nbr);
                          if ((field_hor == mullion_nbr && all) || (field_ver == transom_nbr && and)
                            || (ang && (field_hor == mullion_nbr || field_ver == transom_nbr)))
                            bit_code__1 = false;

                          if (!bit_code__1) {
                            MessageBox.Show(
                              C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"), C2.Main.MsgBoxTitle(),
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                          } else if (add_ok__1) {
                            // A permitted growth with passing bars is offered with the fixed mask
                            // 2.
                            add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, 2) == DialogResult.OK) add = true;
                          }
                        } else {
                          MessageBox.Show(
                            C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"), C2.Main.MsgBoxTitle(),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                      }
                    }

                  } else {
                    MessageBox.Show(
                      C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"), C2.Main.MsgBoxTitle(),
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
                }
              }


              // container changed
              if (add) {
                // A new knee wall stores only HOR and VER at cpl_front_idx_offset, without the
                // FIELD flags, and becomes active.
                if (add_mode == 0) { // einfach dazubauen

                  args = new object[] { "KNEWALL", new_left, new_sill, "HOR" };
                  fp.lobjSet(args, cpl_front_idx_offset);
                  args = new object[] { "KNEWALL", new_left, new_sill, "VER" };
                  fp.lobjSet(args, cpl_front_idx_offset);

                  // make active
                  int key_val = cpl_front_field_act(fp, front_mode, new_left, new_sill);
                  args = new object[] { "*FRONT*", "ACT_FIELD" };
                  C2.Main.cfgSet(args, key_val);
                  ath_front_field_defaults();

                } else if (add_mode == 1) { // in welche Richtung??
                                                                                     // old abhängig von Richtung anpassen

                  if (ang) {
                    // Growth enlarges the active knee wall by one offset, in the same order as for
                    // FIELD.
                    args = new object[] { front_mode, field_left, field_sill, "HOR" };
                    fp.lobjSet(args, field_hor + cpl_front_idx_offset);
                    args = new object[] { front_mode, field_left, field_sill, "VER" };
                    fp.lobjSet(args, field_ver + cpl_front_idx_offset);

                  } else if (all) {
                    args = new object[] { front_mode, field_left, field_sill, "HOR" };
                    fp.lobjSet(args, field_hor + cpl_front_idx_offset);

                  } else if (and) {
                    args = new object[] { front_mode, field_left, field_sill, "VER" };
                    fp.lobjSet(args, field_ver + cpl_front_idx_offset);

                  }
                  ath_front_field_defaults();

                } else if (add_mode == 2) { // schieben

                  // Moving deletes the old knee wall and stores its data under the clicked cell,
                  // then makes that cell active.
                  args = new object[] { "KNEWALL", field_left, field_sill };
                  fp.lobjSet(args, null);

                  field_key = new C2.DataKey(); field_key.set(new object[] { "KNEWALL", new_left, new_sill });
                  if (clk_old != null) fp.set(field_key, clk_old);

                  int key_val = cpl_front_field_act(fp, front_mode, new_left, new_sill);
                  args = new object[] { "*FRONT*", "ACT_FIELD" };
                  C2.Main.cfgSet(args, key_val);
                  ath_front_field_defaults();
                }
              }

            } else if (front_mode == "HEADWALL") {

              // In the head wall branch, head walls are stored at row 0, while on the image they
              // sit on row TRANSOM/INT/NBR (headwall__).
              bool add = false; int add_mode = -1;
              bool all = false, and = false, ang = false;
              int[] chk = null;
              if (field_left != int.MaxValue && field_sill != int.MaxValue)
                chk = new int[] { field_left, field_sill };

              // offset check
              int headwall__ = 0;
              fp.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref headwall__);
              // The active cell's row is replaced by headwall__, so that a click on the head wall
              // row can be compared with it. For example, with 3 transoms, an element stored at
              // (2,0) matches a click at (2,3).
              if (chk != null) chk = new int[] { field_left, headwall__ };

              int[][] own_ob = null;
              if (clk_old != null)
                own_ob = cpl_front_cell_own(fp, front_mode, new_left, new_sill, field_hor, field_ver);
              else
                own_ob = cpl_front_cell_own(fp, front_mode, new_left, new_sill, 1, 1);

              // aufgelegte Köpfe nicht mit KnewAlls kombinieren
              // Test auf Elemente oben
              int[][] knew_lst = new int[0][]; bool bit_code__1 = true;
              // Each cell of own_ob is moved down one offset row and compared with the KNEWALL
              // cells, unless the clicked cell is locked.
              knew_lst = cpl_front_elem_lst(fp, "KNEWALL");
              if (!Basics.CplArray.Contains(cpl_front_cell_locked(fp), act_lst)) { // nicht bei alten würfeln
                foreach (int[] cell in own_ob) {
                  cell[1] -= cpl_front_idx_offset;
                  if (Basics.CplArray.Contains(knew_lst, cell))
                    bit_code__1 = false;
                }
              }
              if (!bit_code__1) {
                // Despite a knee wall below, a head wall can still be offered with mask 1, but
                // only on the head wall row and only when the cell directly below is not a knee
                // wall.
                if (new_sill == headwall__ && !Basics.CplArray.Contains(knew_lst, new int[] { new_left, new_sill - cpl_front_idx_offset })) {
                  bit_code = 1; add_mode = -1;
                  if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;
                } else {

                  MessageBox.Show(
                    C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"), C2.Main.MsgBoxTitle(),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

              } else if (!Basics.CplArray.Equals(act_lst, chk)) {
                if (Basics.CplArray.Contains(own_old, act_lst)) { // Klick im Feld
                  
                  bool chk_locked = cpl_front_cell_islocked(fp, own_old, cpl_front_cell_own(fp, front_mode, new_left, new_sill, field_hor, field_ver), ref redundant);
                  // Moving a head wall inside its extent is offered only on the head wall row and
                  // only when the moved extent hits no locked cells.
                  if (headwall__ == new_sill && !chk_locked) {
                    if (MessageBox.Show(C2.Main.msgGet("ATH_FRONT_153", "Mauerwerk schieben"), C2.Main.MsgBoxTitle(),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                      args = new object[] { front_mode, field_left, field_sill };
                      fp.lobjSet(args, null);

                      field_key = new C2.DataKey(); field_key.set(new object[] { front_mode, new_left, new_sill });
                      if (clk_old != null) fp.set(field_key, clk_old);

                      int key_val = cpl_front_field_act(fp, front_mode, new_left, new_sill);
                      args = new object[] { "*FRONT*", "ACT_FIELD" };
                      C2.Main.cfgSet(args, key_val);
                      ath_front_field_defaults();
                    }
                  }

                } else if (Basics.CplArray.Contains(cpl_front_cell_locked(fp), act_lst)) { // old field Klick im Block

                  // get base of field
                  act_lst = cpl_front_cell_base(fp, front_mode, new_left, new_sill);
                  if (act_lst.Length != 0) {
                    new_left = act_lst[0];
                    new_sill = act_lst[1];

                    int key_val = cpl_front_field_act(fp, front_mode, new_left, new_sill);
                    args = new object[] { "*FRONT*", "ACT_FIELD" };
                    C2.Main.cfgSet(args, key_val);
                    ath_front_field_defaults();
                  }

                } else if (headwall__ == new_sill && cpl_front_cell_islocked(fp, own_old, own_new, ref redundant)) {
                  
                  // Test rechts oben
                  int[][] own_rt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset), own_old);
                  int[][] own_r = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver), own_old);
                  if (own_r.Length != 0 && Basics.CplArray.Contains(own_r, new int[] { new_left, new_sill })) {
                    all = Basics.CplArray.SetSect(own_r, redundant).Length == 0 ? true : false;
                    if (Basics.CplArray.SetSect(own_r, cpl_front_cell_locked(fp)).Length != 0)
                      all = false;
                  }

                  // Test rechts unten
                  int[][] own_lt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor, field_ver + cpl_front_idx_offset), own_old);
                  if (own_lt.Length != 0 && Basics.CplArray.Contains(own_lt, new int[] { new_left, new_sill })) {
                    and = Basics.CplArray.SetSect(own_lt, redundant).Length == 0 ? true : false;
                    if (Basics.CplArray.SetSect(own_lt, cpl_front_cell_locked(fp)).Length != 0)
                      and = false;
                  }

                  // Test rechts
                  if (new_left == field_left + field_hor && new_sill == field_sill + field_ver) {
                    ang = Basics.CplArray.SetSect(own_rt, redundant).Length == 0 ? true : false;
                  }

                  bool add__ok = false;
                  if (ang) add__ok = cpl_front_chk_bar_redundant(fp,
                      "HEADWALL", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset);
                  else if (and) add__ok = cpl_front_chk_bar_redundant(fp,
                      "HEADWALL", field_left, field_sill, null, null, field_hor, field_ver + cpl_front_idx_offset);
                  else if (all) add__ok = cpl_front_chk_bar_redundant(fp,
                      "HEADWALL", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver);

                  bool add__ok__0 = cpl_front_chk_bar_redundant(fp, front_mode, new_left, new_sill, null, null, null, null);

                  if (all || and || ang) {
                    bit_code = add__ok ? add__ok__0 ? 3 : 2 : add__ok__0 ? 1 : -1;
                    add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;
                  } else if (headwall__ == new_sill & add__ok__0) {
                    add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, 1) == DialogResult.OK) add = true;
                  }

                } else if (headwall__ == new_sill) {

                  // The size and move checks use row 0, the stored row of head walls, instead of
                  // the clicked row.
                  bool add__ok__0 = cpl_front_headwall_chk(fp, new_left, 0,
                    field_hor, field_ver).Length == 0; // genug Plätze
                  bool add_chk_444_1 = cpl_front_chk_bar_redundant(fp,
                    front_mode, field_left, field_sill, new_left, 0, null, null); // redundant vom aktuellen aus
                  bool add_ok__2 = cpl_front_chk_bar_redundant(fp, front_mode, new_left, new_sill, null, null, null, null);

                  int[][] own_r = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                    field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver), own_old);
                  bool add_ok__1 = false; // check redundant zur neuen Position
                  if (own_r.Length != 0 && Basics.CplArray.Contains(own_r, new int[] { new_left, new_sill })) {

                    int[][] lock_lst = cpl_front_cell_locked(fp);

                    bool add__ch_1 = false;
                    foreach (int[] item in own_r) {
                      if (Basics.CplArray.Contains(lock_lst, item)) { add__ch_1 = true; break; }
                    }
                    if (!add__ch_1)
                      all = true;

                    bool add__ch_2 = false;
                    int[][] own_lt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                      field_left, field_sill, field_hor, field_ver + cpl_front_idx_offset), own_old);
                    foreach (int[] item in own_lt) {
                      if (Basics.CplArray.Contains(lock_lst, item)) { add__ch_2 = true; break; }
                    }
                    if (own_lt.Length != 0 && Basics.CplArray.Contains(own_lt, new int[] { new_left, new_sill })
                      && !add__ch_2)
                      and = true;

                    if (new_left == field_left + field_hor && new_sill == field_sill + field_ver)
                      ang = Basics.CplArray.SetSect(own_r, lock_lst).Length == 0 ? true : false;

                    // The growth bar check runs only when own_r shares no redundant cell. The mask
                    // uses the same 4/2/1 composition as for knee walls, with -1 when nothing
                    // passes.
                    if (Basics.CplArray.SetSect(own_r, redundant).Length == 0)
                      add_ok__1 = cpl_front_chk_bar_redundant(fp,
                        front_mode, field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver);

                    if (add__ok__0 && add_chk_444_1)
                      bit_code = add_ok__1 ? (add_ok__2 ? 7 : 6) : (add_ok__2 ? 5 : 4);
                    else
                      bit_code = add_ok__1 ? (add_ok__2 ? 3 : 2) : (add_ok__2 ? 1 : -1);
                    add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;

                  } else if (clk_old != null) {

                    // Outside own_r with an active element, the mask is 5 or 4 when both move
                    // checks pass and 1 or -1 otherwise. The unit part comes from the bar check at
                    // the clicked cell.
                    bit_code = (add__ok__0 && add_chk_444_1) ? (add_ok__2 ? 5 : 4) : (add_ok__2 ? 1 : -1);
                    add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, bit_code) == DialogResult.OK) add = true;

                  } else {
                    // With no active element, a click on the head wall row adds a head wall
                    // directly.
                    add = true; add_mode = 0; // einfach dazubauen
                  }

                } else if (headwall__ > new_sill) {

                  // Below the head wall row, a head wall can only grow into the diagonal region,
                  // and only when ACT_FIELD can be read.
                  int[][] own_rt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                    field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset), own_old);
                  if (own_rt.Length != 0 && Basics.CplArray.Contains(own_rt, new int[] { new_left, new_sill })) {

                    int act_field = int.MaxValue;
                    if (C2.Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref act_field)) {

                      int mullion_nbr = 0, transom_nbr = 0;
                      fp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mullion_nbr);
                      fp.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref transom_nbr);

                      // Test auf Elemente unten
                      int[][] own_down = cpl_front_cell_own(fp, front_mode, field_left, field_sill,
                        new_left + cpl_front_idx_offset, transom_nbr - new_sill + cpl_front_idx_offset);
                      knew_lst = new int[0][]; bit_code__1 = true;
                      knew_lst = cpl_front_elem_lst(fp, "KNEWALL");
                      foreach (int[] cell in own_down) {
                        cell[1] -= cpl_front_idx_offset;
                        if (Basics.CplArray.Contains(knew_lst, cell))
                          bit_code__1 = false;
                      }

                      if (!bit_code__1) {
                        MessageBox.Show(
                          C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"), C2.Main.MsgBoxTitle(),
                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      } else {

                        int[][] lock_lst = cpl_front_cell_locked(fp);

                        bool add__ch_1 = false;
                        int[][] own_r = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                          field_left, field_sill, field_hor + cpl_front_idx_offset, field_ver), own_old);
                        foreach (int[] item in own_r) {
                          if (Basics.CplArray.Contains(lock_lst, item)) { add__ch_1 = true; break; }
                        }
                        if (own_r.Length != 0 && Basics.CplArray.Contains(own_r, new int[] { new_left, new_sill })
                          && !add__ch_1)
                          all = true;

                        bool add__ch_2 = false;
                        int[][] own_lt = Basics.CplArray.SetDiff(cpl_front_cell_own(fp, front_mode,
                          field_left, field_sill, field_hor, field_ver + cpl_front_idx_offset), own_old);
                        foreach (int[] item in own_lt) {
                          if (Basics.CplArray.Contains(lock_lst, item)) { add__ch_2 = true; break; }
                        }
                        if (own_lt.Length != 0 && Basics.CplArray.Contains(own_lt, new int[] { new_left, new_sill })
                          && !add__ch_2)
                          and = true;

                        // The diagonal corner is measured from the head wall row. new_sill is
                        // mirrored to TRANSOM/INT/NBR minus new_sill before it is compared with
                        // sill+ver.
                        if (new_left == field_left + field_hor && transom_nbr - new_sill == field_sill + field_ver)
                          ang = Basics.CplArray.SetSect(own_rt, lock_lst).Length == 0 ? true : false;

                        bool add_ok__1 = false;
                        if (ang) add_ok__1 = cpl_front_chk_bar_redundant(fp,
                          "HEADWALL", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver + cpl_front_idx_offset);
                        else if (and) add_ok__1 = cpl_front_chk_bar_redundant(fp,
                          "HEADWALL", field_left, field_sill, null, null, field_hor, field_ver + cpl_front_idx_offset);
                        else if (all) add_ok__1 = cpl_front_chk_bar_redundant(fp,
                          "HEADWALL", field_left, field_sill, null, null, field_hor + cpl_front_idx_offset, field_ver);

                        cpl_front_chk_bar_redundant(fp, front_mode, new_left, new_sill, null, null, null, null);

                        if (all || and || ang) {
                          // The same limit applies as for knee walls: no growth past
                          // MULLION/INT/NBR to the right or TRANSOM/INT/NBR upward.
                          if ((field_hor == mullion_nbr && all) || (field_ver == transom_nbr && and)
                            || (ang && (field_hor == mullion_nbr || field_ver == transom_nbr)))
                            bit_code__1 = false;

                          if (!bit_code__1) {
                            MessageBox.Show(
                              C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"), C2.Main.MsgBoxTitle(),
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                          } else if (add_ok__1) {
                            add_mode = -1; if (InputBox(C2.Main.MsgBoxTitle(), ref add_mode, 2) == DialogResult.OK) add = true;
                          }
                        } else {
                          MessageBox.Show(
                            C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"), C2.Main.MsgBoxTitle(),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                      }
                    }

                  } else {
                    MessageBox.Show(
                      C2.Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"), C2.Main.MsgBoxTitle(),
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
                }
              }

              // container changed
              if (add) {
                if (add_mode == 0) { // einfach dazubauen

                  // A new head wall is stored at row 0 of the clicked column, whatever row was
                  // clicked, and becomes active.
                  args = new object[] { "HEADWALL", new_left, 0, "HOR" };
                  fp.lobjSet(args, cpl_front_idx_offset);
                  args = new object[] { "HEADWALL", new_left, 0, "VER" };
                  fp.lobjSet(args, cpl_front_idx_offset);

                  // make active
                  int key_val = cpl_front_field_act(fp, front_mode, new_left, 0);
                  args = new object[] { "*FRONT*", "ACT_FIELD" };
                  C2.Main.cfgSet(args, key_val);
                  ath_front_field_defaults();

                } else if (add_mode == 1) { // in welche Richtung??
                                                                                     // old abhängig von Richtung anpassen

                  if (ang) {
                    // Growth enlarges the active head wall by one offset, in the same order as the
                    // other classes.
                    args = new object[] { front_mode, field_left, field_sill, "HOR" };
                    fp.lobjSet(args, field_hor + cpl_front_idx_offset);
                    args = new object[] { front_mode, field_left, field_sill, "VER" };
                    fp.lobjSet(args, field_ver + cpl_front_idx_offset);

                  } else if (all) {
                    args = new object[] { front_mode, field_left, field_sill, "HOR" };
                    fp.lobjSet(args, field_hor + cpl_front_idx_offset);

                  } else if (and) {
                    args = new object[] { front_mode, field_left, field_sill, "VER" };
                    fp.lobjSet(args, field_ver + cpl_front_idx_offset);

                  }
                  ath_front_field_defaults();

                } else if (add_mode == 2) { // schieben

                  // Moving deletes the old head wall and stores its data at row 0 of the clicked
                  // column.
                  args = new object[] { "HEADWALL", field_left, field_sill };
                  fp.lobjSet(args, null);

                  field_key = new C2.DataKey(); field_key.set(new object[] { "HEADWALL", new_left, 0 });
                  if (clk_old != null) fp.set(field_key, clk_old);

                  int key_val = cpl_front_field_act(fp, front_mode, new_left, 0);
                  args = new object[] { "*FRONT*", "ACT_FIELD" };
                  C2.Main.cfgSet(args, key_val);
                  ath_front_field_defaults();
                }
              }
            }
          }
          // After every image click, focus goes back to the image, so further clicks reach it.
          displayImage1.Focus();
        }

        // Closes the front pointer on every path past the lock check, including when editObj found
        // no object.
        C2.DtaFilePointer.close(ref fp);
      }
    }
  }
}
