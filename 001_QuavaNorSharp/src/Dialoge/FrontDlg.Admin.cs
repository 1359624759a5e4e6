/*
 * Loads and edits the settings of the façade object that Main.editObj opens under "FRONT", and
 * offers static helpers that turn its keyed data tree into lists of [m, p] cell pairs. The two
 * loaders, ath_front_setting_ldr_defaults and ath_front_admin_defaults, open the object, push its
 * values into the controls and refresh the preview. Both set m_defaults_is_running while they
 * work, so control events raised in the meantime are ignored by peldetro_front_admin_action. That
 * handler acts on a string key: it writes to the object, the build or the config, then calls the
 * loaders again to redraw the page. InputBox builds a small modal option dialog entirely in code,
 * and the cell-list helpers feed the infill removal methods and cpl_front_updateable_fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuavaNorSharp.Properties;
using QuavaNorSharp.Basics;
using Cpl_Net;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : QuavaNorSharp.Basics.CplForm
    {
        /// <summary>
        /// Reads the SETTING/LDR and SETTING/DRAW branches of the FRONT object and sets the LDR
        /// panel and splice controls from them, including the effective splice text height. Which
        /// control is enabled depends on several flags at once, so all flags are read first and the
        /// controls are set afterwards.
        /// </summary>
        void ath_front_setting_ldr_defaults()
        {
            // This flag makes peldetro_front_admin_action return at once, so control changes made while
            // the defaults load do not write back into the object.
            m_defaults_is_running = true;

            object[] item;

            //! open ldr-obj
            Ename ent = new Ename();
            // If Main.editObj returns false, ldr stays default-constructed, and every read below
            // starts from the value each local variable was given.
            DtaFilePointer ldr = new DtaFilePointer();
            if(Main.editObj(ref ent, "FRONT")) {
                ldr = DtaFilePointer.open(DtaType.kDtaObject, DtaFilePointer.kReadWrite, ent);
            }

            //! grid ist manually editiert -> ldr löschen und nicht markieren
            bool ldr_del = false;
            int ldr_i = 0;
            item = new object[] { "SETTING", "DRAW", "PROFIL" };
            // ldr_del becomes true only when the PROFIL key exists and holds 0. A missing key
            // leaves it false, and the splice controls then stay usable.
            if(ldr.lobjGet(item, ref ldr_i)) ldr_del = (ldr_i == 0);

            //! axis on/off
            bool ldr_axis_draw;
            // The default of 1 makes axis drawing count as on. axis_i is reused for the DIM flag
            // below, and its value there is used only when that read succeeds.
            int axis_i = 1;
            item = new object[] { "SETTING", "DRAW", "AXIS" };
            if(ldr.lobjGet(item, ref axis_i)) {
                ldr_axis_draw = axis_i != 0;
            } else {
                ldr_axis_draw = true;
            }

            //! dim on/off
            bool ldr_dim_draw;
            item = new object[] { "SETTING", "DIM", "IS_DIM" };
            if(ldr.lobjGet(item, ref axis_i)) {
                ldr_dim_draw = axis_i != 0;
            } else {
                ldr_dim_draw = true;
            }

            //! ldr elevation make
            bool ldr_make = false;
            item = new object[] { "SETTING", "LDR", "IS_LDR" };
            // Only the exact value 1 turns on LDR elevation. ldr_i still holds the PROFIL result,
            // but it is read only after a successful lobjGet.
            if (ldr.lobjGet(item, ref ldr_i)) if (ldr_i == 1) ldr_make = true;

            //! panel tag
            string ldr_panel_tag = "";
            ldr.lobjGet(new object[] { "SETTING", "LDR", "PANEL", "TAG" }, ref ldr_panel_tag);

            //! panel range
            string ldr_panel_range = "";
            ldr.lobjGet(new object[] { "SETTING", "LDR", "PANEL", "RANGE" }, ref ldr_panel_range);
            // An empty or missing range is written back as "ELEV". The pointer is open read/write,
            // so the object keeps this default, and the ELEV radio button is checked below.
            if(ldr_panel_range == "") {
                ldr.lobjSet(new object[] { "SETTING", "LDR", "PANEL", "RANGE" }, "ELEV");
                ldr_panel_range = "ELEV";
            }

            //! panel make
            bool ldr_panel_make = false;
            item = new object[] { "SETTING", "LDR", "PANEL", "MAKE" };
            if (ldr.lobjGet(item, ref ldr_i)) if (ldr_i == 1) ldr_panel_make = true;

            //! splice make
            bool ldr_splice_make = false;
            item = new object[] { "SETTING", "LDR", "SPLICE", "MAKE" };
            if (ldr.lobjGet(item, ref ldr_i)) if (ldr_i == 1) ldr_splice_make = true;

            //! activate/deactivate ldr panel and splice drawing 
            chk_ldr_panel.Checked = ldr_panel_make;
            chk_ldr_splice.Checked = ldr_splice_make;

            tb_tag.Text = ldr_panel_tag;
            // Each radio button is checked only on an exact match. A stored range other than
            // "INFILL" or "ELEV" leaves both unchecked.
            radio_infill.Checked = ldr_panel_range == "INFILL";
            radio_elev.Checked = ldr_panel_range == "ELEV";
            // With LDR elevation on, each edit button needs its own make flag, and both splice
            // controls also need ldr_del to be false, so a manually edited grid blocks splice
            // editing.
            if (ldr_make) {
                chk_ldr_panel.Enabled = true;
                btn_ldr_panel_edit.Enabled = ldr_panel_make;
                chk_ldr_splice.Enabled = !ldr_del;
                btn_ldr_splice_edit.Enabled = !ldr_del && ldr_splice_make;

                //! dimstyle only read no add/mod
                DataItem ldrStack = ldr.get(new object[] { "SETTING", "LDR", "SPLICE", "GEN" });
                
                // The drawing's current DIMSTYLE system variable is the fallback. A DIMSTYLE
                // stored under SPLICE/GEN replaces it.
                string dimstyle = (string)Main.acadGetVar("dimstyle");
                if (ldrStack != null) ldrStack.get("DIMSTYLE", ref dimstyle);

                bool annoscale = false;
                if (ldrStack != null) ldrStack.get("ANNOSCALE", ref annoscale);

                // Inverse of the annotation scale. For example, CANNOSCALEVALUE 0.02 (scale 1:50)
                // gives 50.
                double cannoscalevalue = (double)1 / (double)Main.acadGetVar("cannoscalevalue");

                // With annotative scaling, the drawing's DIMSCALE is used. Otherwise the stored
                // DIMSCALE is used, or 1 if no GEN block exists.
                double dimscale = 1;
                if (annoscale) {
                    dimscale = (double)Main.acadGetVar("dimscale");
                } else {
                    if (ldrStack != null) ldrStack.get("DIMSCALE", ref dimscale);
                }

                // The text height comes from the chosen dimstyle's DIMTXT, unless the GEN block
                // stores its own DIMTXT.
                double dimtxt = (double)Main.acadDimstyleGet(dimstyle, "DIMTXT", true);
                if (ldrStack != null) ldrStack.get("DIMTXT", ref dimtxt);

                // Example: annotative, CANNOSCALEVALUE 0.02 and DIMTXT 2.5 give 50 × 2.5 = 125,
                // shown as "125.0". Non-annotative with DIMSCALE 20 gives 20 × 2.5 = 50.0.
                double txt_h_eff = (annoscale) ? cannoscalevalue * dimtxt : dimscale * dimtxt;

                pb_splice.Visible = annoscale;
                lbl_splice_heff.Text = txt_h_eff.ToString("0.0");


                // Two steps: the picture first follows annoscale and is then hidden when splice
                // drawing is off. The height label is cleared in the same case.
                pb_splice.Visible = (ldr_splice_make && pb_splice.Visible);
                lbl_splice_heff.Text = (ldr_splice_make) ? lbl_splice_heff.Text : "";
                tb_tag.Enabled = ldr_panel_make;
                // The range choice makes sense only for a tagged panel, so both radio buttons need
                // panel drawing on and a non-empty tag.
                radio_infill.Enabled = ldr_panel_make && ldr_panel_tag.Length > 0;
                radio_elev.Enabled = ldr_panel_make && ldr_panel_tag.Length > 0;
            } else {
                // With LDR elevation off, every LDR control is disabled and the splice display is
                // cleared, whatever the stored make flags say.
                chk_ldr_panel.Enabled = false;
                btn_ldr_panel_edit.Enabled = false;
                chk_ldr_splice.Enabled = false;
                btn_ldr_splice_edit.Enabled = false;
                pb_splice.Visible = false;
                lbl_splice_heff.Text = "";
                tb_tag.Enabled = false;
                radio_infill.Enabled = false;
                radio_elev.Enabled = false;
            }  
        
            //! subtype of facade if given 0: cw 1:unitized
            int subType = 0;
            Main.cfgGet("ELEVATIONTYPE", ref subType);

            //! handling facade element different to load dependent 
            Ename lst = null;  // open file data 
            // lst gets the ORIG entity from the config. When one exists, cpl.elevationType decides
            // the case. Otherwise the ELEVATIONTYPE subtype decides.
            bool cfgGetFilepointer = Main.cfgGet(new object[] { "*FRONT*", "ORIG" }, ref lst);
            bool isElevation = false;
            if (cfgGetFilepointer) {
                isElevation = cpl.elevationType(lst);
            }

            // These branches can only disable the tag and range controls, overriding the enables
            // set above. They never enable anything again.
            if (cfgGetFilepointer) {
                if (isElevation) {
                    lbl_tag.Enabled = false;
                    tb_tag.Enabled = false;
                    gb_range.Enabled = false;
                }
            } else {
                if (subType == 1) {
                    // cwsystems
                    lbl_tag.Enabled = false;
                    tb_tag.Enabled = false;
                    gb_range.Enabled = false;
                }
            }
                       


            // The preview is redrawn from the still-open pointer, so this call must come before
            // the close.
            cpl_dcl_image_front1(ldr, null);
            DtaFilePointer.close(ref ldr);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles the admin page's control events. The key names the action, each action has its
        /// own if block, and afterwards the object and, if opened, the build pointer are closed.
        /// </summary>
        void peldetro_front_admin_action(string key)
        {
            // Returns during a defaults load, so controls set by the loaders don't trigger writes
            // back into the object.
            if (m_defaults_is_running) { return; };

            //! obj load
            Ename ent = new Ename();
            DtaFilePointer obj = new DtaFilePointer();
            if(Main.editObj(ref ent, "FRONT")) {
                obj = DtaFilePointer.open(DtaType.kDtaObject, DtaFilePointer.kReadWrite, ent);
            }
            
            //! build load
            Ename ent2 = new Ename();
            DtaFilePointer build = new DtaFilePointer();
            // ok records whether the config names a BUILD entity. The build pointer is opened, and
            // closed at the end, only in that case.
            bool ok = Main.cfgGet(new object[] { "*FRONT*","BUILD"}, ref ent2);
            if(ok) { build = DtaFilePointer.open(DtaType.kDtaBuild,DtaFilePointer.kReadWrite,ent2); }

            //! object/build activ änderns merken
            object[] item = new object[] { "*FRONT*", "COUNTRY" };
            // country and label1 hold the values from before any change. The country and label
            // actions compare against them or pass them on.
            string country = "";
            Main.cfgGet(item, ref country);
            item = new object[] { "", "LABEL" };
            string label1 = "";
            obj.lobjGet(item, ref label1);

            //! action: restore: restore obj
            if (key == "restore")
            {
                // The form's window handle is passed to the restore call. Only a return value of 1
                // starts the reinitialisation and page refresh.
                int ret = Ath_Net.LspDlg.ObjRestore("FRONT", 1, Handle.ToInt64());
                if (ret == 1)
                {
                    Main.frontInit();
                    //! defaults: front
                    ath_front_defaults0();
                    //! defaults: admin
                    ath_front_admin_defaults();
                    displayImage1.zoomExtents();
                }
            };//! action: restore

            //! action: save: save to dwg
            if (key == "save")
            {
                if (Ath_Net.LspDlg.ObjSave("FRONT", Handle.ToInt64()))
                {
                    //! defaults: front
                    ath_front_defaults0();
                    //! defaults: admin
                    ath_front_admin_defaults();
                }
            };//! action: save

            //! action: go_to ath_obj
            if (key == "object")
            {
                // The dialog's return code is set to 401 before closing. The method still runs to
                // its end, so the data pointers are closed as usual.
                m_ret = 401;
                this.Close();
            }

            //! action: preset: save preset
            if (key == "preset")
            {
                // The object's complete data item is saved as the FRONT preset. The admin reload
                // then enables the remove-preset button.
                Ath_Net.Ath.ObjPresetSave("FRONT", obj.@get());
                ath_front_admin_defaults();
            };//! action: preset

            //! action: preset_rem: remove preset
            if (key == "preset_rem") {
                // The confirmation message appears only when the removal returns 1. The page is
                // refreshed either way.
                int ret = Ath_Net.Ath.ObjPresetRem("FRONT");
                if (ret == 1) {
                    MessageBox.Show(Main.msgGet("ATH_FRONT_CS_034", "Fassadenelement") + "\n" +
                                    Main.msgGet("ATH_ELEM_049", "Voreinstellungen entfernt"),
                                    Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                ath_front_admin_defaults();
            }
              
            //! action: reset
            if (key == "reset")
            {
                // Without attachments, the full reset (option 1) runs directly. With attachments,
                // FrontResetDlg asks, and any result other than 1 goes to attachReset.
                int option = (hasAttach(obj)) ? 2 : 1;

                if (option == 2) {
                    FrontResetDlg resetDlg = new FrontResetDlg();
                    resetDlg.ShowDialog();
                    option = resetDlg.m_ret;
                }

                if (option == 1) {
                    DataKey key1 = new DataKey();

                    //! remove all user-data
                    object[] keyList_ = Main.lobjDir(obj, null);
                    keyList_ = CplArray.Remove(keyList_, "");  // exclude generic

                    if (keyList_ != null && keyList_.Length > 0)
                    {
                        foreach (var keyItem in keyList_)
                            obj.lobjSet(keyItem, null);
                    }

                    // In the generic section, PROD, SYS and OBJ are set to null, while NAME, ORDER
                    // and LABEL are set to empty strings.
                    obj.lobjSet(new object[] { "", "PROD" }, null);
                    obj.lobjSet(new object[] { "", "SYS" }, null);
                    obj.lobjSet(new object[] { "", "NAME" }, "");
                    obj.lobjSet(new object[] { "", "ORDER" }, "");
                    obj.lobjSet(new object[] { "", "LABEL" }, "");
                    obj.lobjSet(new object[] { "", "OBJ" }, null);


                    //! e.g. CR
                    Main.frontInit();
                }
                else {
                    attachReset(obj);
                }
                //! defaults: front
                ath_front_defaults0();
                //! defaults: admin
                ath_front_admin_defaults();
                displayImage1.zoomExtents();
            }


            //! action: country
            if(key=="country") {
                // The new country code is taken from the combo box index and stored in the config.
                // The label text is translated again only when the country actually changed.
                string v_country_new = cb_country.getCountryCode(cb_country.SelectedIndex);

                item = new object[] { "*FRONT*", "COUNTRY" };
                Main.cfgSet(item, v_country_new);

                if (v_country_new != country) tb_label.Text = Main.bezGet(label1, v_country_new);

            } ;//! action: country

            //! action: label_edit
            if (key == "label_edit") {
                // Only a non-empty result from the edit button is stored. Unlike the "label"
                // action, this one does not call cpl_build_front_upd.
                string label2 = btn_label_edit.Clicked(label1, country);
                if(label2.Length > 0) {
                    tb_label.Text = Main.bezGet(label2, country);
                    obj.lobjSet(new object[] { "", "LABEL" }, label2);

                    ath_front_defaults0();
                }
                
            };//! action: label

            //! action: label
            if(key=="label") {
                // Validate updates label1 from the text box through ref. The result is written to
                // the object's generic LABEL and passed on to the build with both entities.
                tb_label.Validate(ref label1, country);

                obj.lobjSet(new object[] { "", "LABEL" }, label1);

                ath_front_defaults0();

                cpl_build_front_upd(ent2, ent);

            } ;//! action: label

            //! action: order selection 
            if (key == "order") {
                // The order menu uses the build's data when a build exists, and otherwise the
                // object's generic section. The choice always goes into the object's ORDER field.
                DataItem obj_ = (ok) ? build.@get() : obj.@get("");
                string order = Ath_Net.Ath.objOrderMenu(obj_);
                obj.@set(new object[] { "", "ORDER" }, order);
                orderLbl.Text = order;

                ath_front_defaults0();

                cpl_build_front_upd(ent2, ent);
            };//! action: order

            //! action:txt
            if (key=="txtgen") {
                bool state = false;
                if(ok) {
                    // With a build, the text dialog works on the build pointer. Otherwise it gets
                    // a separate pointer to the object, which the using block disposes. The pages
                    // are refreshed only when the dialog reports true.
                    state = txtgen_btn.openDlg("FRONT", build);
                }else{
                    if (Main.editObj(ref ent, "FRONT")) {
                        using (DtaFilePointer cpl_obj = DtaFilePointer.open(DtaType.kDtaObject, DtaFilePointer.kReadWrite, ent, "")) {
                            state = txtgen_btn.openDlg("FRONT",cpl_obj);
                        }   
                    }
                }

                if(state) {
                    //! defaults: front
                    ath_front_defaults0();

                    //! defaults: setting draw
                    ath_front_setting_draw_defaults();
                }

            };//! action:txt

            if (ok) DtaFilePointer.close(ref build);
            DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// Fills the admin page: the country, the name and product/system labels, the order, the
        /// translated label and the preset state. It then redraws the preview, with
        /// m_defaults_is_running set throughout so control events are ignored.
        /// </summary>
        void ath_front_admin_defaults()
        {
            m_defaults_is_running = true;

            //! obj load
            Ename ent = new Ename();
            DtaFilePointer obj = new DtaFilePointer();
            if (Main.editObj(ref ent, "FRONT"))
                obj = DtaFilePointer.open(DtaType.kDtaObject, DtaFilePointer.kReadWrite, ent);

            //! country 
            object[] item = new object[] { "*FRONT*", "COUNTRY" };
            string country = "";
            Main.cfgGet(item, ref country);
            item = new object[] { "", "LABEL" };
            string label1 = "";
            obj.lobjGet(item, ref label1);

            //! label active country
            cb_country.selectCountry(country);
            //! label: type (i.e. front/floor/panel...)
            lbl_name.setTxt(obj);
            //! label: prod/sys
            lbl_prodsys.setTxt(obj);

            //! display order_i or order
            string v_order = "";

            DataItem obj_ = obj.@get("");
            // When the two object keys match, the ORDER stored in the object is shown. Otherwise
            // Ath_Net.Ath.objOrderGet supplies the order text.
            string status_key = Main.objKey(obj_, 3);
            string status_buildkey = Main.objKey(obj_, 4);

            if (status_key == status_buildkey)
            {
                obj.@get(new object[] { "", "ORDER" }, ref v_order);
            }
            else
            {
                Ath_Net.Ath.objOrderGet(ref v_order, obj.@get(""));
            }

            orderLbl.Text = v_order;

            //! label
            tb_label.Text = Main.bezGet(label1,country);

            //! preset status of object
            DataItem preset = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*FRONT*" });
            // key_lst starts empty, so a missing preset leaves the remove button disabled. One or
            // more preset keys enable it.
            object[] key_lst = new object[0];
            if (preset!=null) preset.getKeyList(ref key_lst);
            btn_preset_rem.Enabled = key_lst.Length > 0;  // delete-all


            // The preview is redrawn before the pointer is closed, because it reads through that
            // pointer.
            cpl_dcl_image_front1(obj, null);                  // !update display
            DtaFilePointer.close(ref obj);

            m_defaults_is_running = false;
        }
        /// <summary>
        /// Asks for the option new, merge or move.
        /// </summary>
        /// <param name="title">dlg-title</param>
        /// <param name="option">contains selected option on return 0:new 1:merge 2:move</param>
        /// <param name="bitCodeLayout">enebled(1),layout(2):</param>
        /// <returns></returns>
        public static DialogResult InputBox(string title, ref int option, int bitCodeLayout)
        {
            // Builds the option dialog in code. Three radio buttons and an OK/Cancel panel sit in
            // a top-down FlowLayoutPanel, in the order merge, move, new, which is set by the Add
            // calls below and not by TabIndex.
            var radioButtonNew = new RadioButton();    //New
            {
                radioButtonNew.Name = "radio_new";
                radioButtonNew.Size = new Size(45, 17);
                radioButtonNew.AutoSize = true;
                radioButtonNew.TabIndex = 0;
                radioButtonNew.TabStop = true;
                radioButtonNew.Text = Main.msgGet("ATH_FRONT_CS_027","Neu");
                radioButtonNew.UseVisualStyleBackColor = true;
                
            }

            var radioButtonMerge = new RadioButton();  //Merge
            {
                radioButtonMerge.Name = "radio_merge";
                radioButtonMerge.Size = new Size(73, 17);
                radioButtonMerge.AutoSize = true;
                radioButtonMerge.TabIndex = 2;
                radioButtonMerge.TabStop = true;
                radioButtonMerge.Text = Main.msgGet("ATH_FRONT_CS_028", "Verbinden");
                radioButtonMerge.UseVisualStyleBackColor = true;                
            }

            var radioButtonMove = new RadioButton();   //Move
            {
                radioButtonMove.Name = "radio_move";
                radioButtonMove.Size = new Size(70, 17);
                radioButtonMove.AutoSize = true;
                radioButtonMove.TabIndex = 1;
                radioButtonMove.TabStop = true;
                radioButtonMove.Text = Main.msgGet("ATH_FRONT_CS_029", "Schieben");
                radioButtonMove.UseVisualStyleBackColor = true;                
            }

            var btnOk = new Button();    //OK button
            {
                btnOk.DialogResult = DialogResult.OK;
                btnOk.Margin = new System.Windows.Forms.Padding(1);
                btnOk.Name = "btn_OK";
                btnOk.Size = new Size(75, 23);
                btnOk.TabIndex = 3;
                btnOk.Tag = "btn_OK";
                btnOk.Text = Main.msgGet("DLG_001", "Ok");
                btnOk.UseVisualStyleBackColor = true;
            }

            var btnCancel = new Button();    //Cancel button
            {
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.Margin = new System.Windows.Forms.Padding(1);
                btnCancel.Name = "btn_Cancel";
                btnCancel.Size = new Size(75, 23);
                btnCancel.TabIndex = 4;
                btnCancel.Tag = "btn_Cancel";
                btnCancel.Text = Main.msgGet("DLG_002", "Abbrechen");
                btnCancel.UseVisualStyleBackColor = true;
            }

            // get both buttons to be the same size
            Size btnTextSize = TextRenderer.MeasureText(btnCancel.Text, btnCancel.Font);
            // The buttons grow only when the Cancel text is wider than 75 px. Example: text 90×15
            // with margin 1 gives 94×17, and OK takes the same size.
            if (btnTextSize.Width > btnCancel.Size.Width)
            {
                btnCancel.Size = new Size(btnTextSize.Width + 4*btnCancel.Margin.All, btnTextSize.Height + 2*btnCancel.Margin.All);
                btnOk.Size = new Size(btnCancel.Width, btnCancel.Height);
            }



            var panel1 = new Panel();  // Panel
            panel1.Name = "panel1";
            int w = btnOk.Width + btnCancel.Width;
            // With the default sizes, the panel is 75+75+6 = 156 by 23+2 = 25. OK sits at x=3 and
            // Cancel at 3+75+4 = 82.
            panel1.Size = new Size(w + 6 * btnCancel.Margin.All, btnCancel.Height + 2 * btnCancel.Margin.All);
            panel1.Controls.Add(btnOk);
            panel1.Controls.Add(btnCancel);
            
            // Positioning buttons
            btnOk.Location = new Point(3, 3);
            btnCancel.Location = new Point(btnOk.Location.X + btnOk.Width + 4*btnOk.Margin.All, 3);


            var flp = new FlowLayoutPanel(); // Flow Layout Panel
            {
                flp.Name = "flowLayoutPanel1";
                flp.Size = new Size(320, 155);
                flp.Location = new Point(3,3);
                flp.FlowDirection = FlowDirection.TopDown;
                flp.Controls.Add(radioButtonMerge);
                flp.Controls.Add(radioButtonMove);
                flp.Controls.Add(radioButtonNew);
                flp.Controls.Add(panel1);
                flp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                flp.AutoSize = true;
            }

            var form = new Form(); // Form
            {                
                form.Text = title;                                      // Title

                System.Collections.Generic.Dictionary<string, Icon> dicIcons = new System.Collections.Generic.Dictionary<string, Icon>();
                // The icon comes from the *APPL* config value, with "ATH" as the default. Only
                // ATH, BCA and SCC are keys, and the indexer throws KeyNotFoundException for any
                // other value.
                dicIcons.Add("ATH",QuavaNorSharp.Views.Helpers.BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Athena));
                dicIcons.Add("BCA", QuavaNorSharp.Views.Helpers.BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Athena));
                dicIcons.Add("SCC", QuavaNorSharp.Properties.Resources.Eldador_cad);
                string appl = "ATH";
                Main.cfgGet("*APPL*", ref appl);
                Icon icoAppl = dicIcons[appl];

                // choosing icon according to the chosen application type
                form.Icon = icoAppl;
                form.AutoScaleDimensions = new SizeF(6F, 13F);
                form.AutoScaleMode = AutoScaleMode.Font;
                form.ClientSize = new Size(178, 124);
                form.AutoSize = true;
                form.FormBorderStyle = FormBorderStyle.FixedSingle;
                form.Name = "Form1";
                // The dialog opens at the mouse position. StartPosition Manual is needed for this
                // Location to take effect.
                form.Location = new Point(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
                //! position dlg at the cursor
                form.StartPosition = FormStartPosition.Manual;
                
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.AcceptButton = btnOk;
                form.CancelButton = btnCancel;
                form.Controls.Add(flp);
            }

            //! Check open state
            radioButtonNew.Enabled = (bitCodeLayout & 1) == 1;
            radioButtonMerge.Enabled = (bitCodeLayout & 2) == 2;
            radioButtonMove.Enabled = (bitCodeLayout & 4) == 4;

            //! Preset merge radio button if merge is opened
            if (option == -1)
            {
                // When option is -1, Merge is preferred, then New. Move is checked as the last
                // fallback even if bit 4 is clear.
                if ((bitCodeLayout & 2) == 2) { radioButtonMerge.Checked = true; }
                else if ((bitCodeLayout & 1) == 1) { radioButtonNew.Checked = true; }
                else  { radioButtonMove.Checked = true; }
            }
            else
            {
                // Values other than 0, 1 and 2 leave every button unchecked, so option comes back
                // unchanged.
                radioButtonNew.Checked = (option == 0) ? true : false;
                radioButtonMerge.Checked = (option == 1) ? true : false;
                radioButtonMove.Checked = (option == 2) ? true : false;
            }

            // A layout of -1 skips the dialog and returns DialogResult.None. Since -1 has every
            // bit set, all buttons are enabled, and option -1 then becomes 1 (Merge).
            DialogResult dialogResult = (bitCodeLayout != -1) ? form.ShowDialog() : DialogResult.None;

            // option is read back from the buttons whether the user pressed OK or Cancel, so
            // callers must check the returned DialogResult.
            if (radioButtonNew.Checked) { option = 0; }
            else if (radioButtonMerge.Checked) { option = 1; }
            else if (radioButtonMove.Checked) { option = 2; };

            return dialogResult;

        }

        /// <summary>
        /// Scales to the given width and keeps the aspect ratio. For example, 200×100 at width 50
        /// gives a factor of 0.25 and a 50×25 bitmap. The sizes are cut off by the int casts, and
        /// the caller owns the new bitmap.
        /// </summary>
        private static Bitmap ResizeMe(Image srcImg, double dblWidth)
        {
            double scaleFactor = dblWidth / srcImg.Width;
            double dblHeight = scaleFactor * srcImg.Height;
            Bitmap bmpResized = new Bitmap((int)dblWidth, (int)dblHeight);

            using (Graphics grphResized = Graphics.FromImage(bmpResized)) {
                grphResized.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                grphResized.DrawImage(srcImg, new Rectangle(0, 0, (int)dblWidth, (int)dblHeight));
            }
            return bmpResized;
        }

        /// <summary>
        /// Lists the [m, p] cells covered by each numbered block of _class. Every block spans HOR
        /// columns, starting at its field index m, and VER rows. The keys at both levels are cast
        /// to int in the foreach loops. A null object gives null, and an object with no blocks
        /// gives an empty array.
        /// </summary>
        public static int[][] cpl_front_elem_lst(DtaFilePointer obj, string _class)
        {
            if (obj == null) return null;

            int mullion_n_max = 0;
            // The value from TRANSOM/INT/NBR is the starting row for HEADWALL blocks, which count
            // their rows downward from it.
            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref mullion_n_max);                  // !mullion_n : (mullion_n+1) = amount of posts (obj-file-end defaults to 0)

            int[][] lst = new int[0][];
            DataKey key = new DataKey();
            key.@set(new object[] { _class });            //! INFILL/MULLION/TRANSOM
            object[] key_lst = Main.lobjDir(obj, key);

            if (key_lst != null && key_lst.Length > 0) foreach (int field_m in key_lst) {
                    if (_class == "HEADWALL") {
                        DataKey key1 = new DataKey();
                        key1.@set(new object[] { _class, field_m });            //! HEADWALL_n, portal with sill
                        object[] key_lst1 = Main.lobjDir(obj, key1);

                        if (key_lst1 != null && key_lst1.Length > 0) foreach (int hdw_p in key_lst1)
                            {
                                int col_hor = 0;
                                obj.lobjGet(new object[] { _class, field_m, hdw_p, "HOR" }, ref col_hor);
                                int row_ver = 0;
                                obj.lobjGet(new object[] { _class, field_m, hdw_p, "VER" }, ref row_ver);

                                int m = field_m;
                                // HEADWALL example: field 4 with HOR 2, VER 2 and a NBR of 5 gives
                                // (4,5), (4,4), (5,5), (5,4).
                                for (int i = 0; i < col_hor; i++)
                                {
                                    int p = mullion_n_max;
                                    for (int j = 0; j < row_ver; j++)
                                    {
                                        lst = CplArray.Append(lst, new int[] { m, p });
                                        p -= 1;
                                    }
                                    m += 1;
                                }
                            }   
                    } else {
                        DataKey key1 = new DataKey();
                        key1.@set(new object[] { _class, field_m });            //! INFILL_n, portal with footer
                        object[] key_lst1 = Main.lobjDir(obj, key1);

                        if (key_lst1 != null && key_lst1.Length > 0) foreach (int panel_p in key_lst1)
                            {
                                int col_hor = 0;
                                obj.lobjGet(new object[] { _class, field_m, panel_p, "HOR" }, ref col_hor);

                                int row_ver = 0;
                                obj.lobjGet(new object[] { _class, field_m, panel_p, "VER" }, ref row_ver);
                                int m = field_m;
                                // Other classes count rows upward from the block key. Example:
                                // field 4, key 1, HOR 2, VER 3 gives (4,1), (4,2), (4,3), (5,1),
                                // (5,2), (5,3).
                                for (int i = 0; i < col_hor; i++)
                                {
                                    int p = panel_p;
                                    for (int j = 0; j < row_ver; j++)
                                    {
                                        lst = CplArray.Append(lst, new int[] { m, p });
                                        p += 1;
                                    }
                                    m += 1;
                                }
                            }
                    }
            } ;

            return lst;
        }

        /// <summary>
        /// Returns the first INFILL NAME that is neither empty nor "1". If no such name exists, it
        /// returns the last name read. For example, "", "1", "GLASS" gives "GLASS", while "", "1"
        /// gives "1".
        /// </summary>
        private string cpl_front_first_infill_txt(DtaFilePointer obj, int[][] infill_lst)
        {
            if (obj == null || infill_lst == null || infill_lst.Length == 0) return "";

            string infillName = "";

            for (int i = 0; i < infill_lst.GetLength(0); i++) {
                int n_1 = infill_lst[i][0];
                int n_2 = infill_lst[i][1];

                object[] item = new object[] { "FIELD", n_1, n_2, "INFILL", "NAME" };
                infillName = "";
                obj.lobjGet(item, ref infillName);

                if (infillName.Length > 0 && infillName != "1") return infillName;
            }

            return infillName;
        }

        /// <summary>
        /// Collects the distinct non-empty INFILL names in the order they first appear. "1" is kept
        /// here, unlike in cpl_front_first_infill_txt.
        /// </summary>
        private string[] cpl_front_infill_txt_lst(DtaFilePointer obj, int[][] infill_lst)
        {
            if (obj == null || infill_lst == null || infill_lst.Length == 0) return new string[0];

            string[] nameLst = new string[0];

            for (int i = 0; i < infill_lst.GetLength(0); i++)
            {
                int n_1 = infill_lst[i][0];
                int n_2 = infill_lst[i][1];

                object[] item = new object[] { "FIELD", n_1, n_2, "INFILL", "NAME" };
                string infillName = "";
                obj.lobjGet(item, ref infillName);

                if (infillName.Length > 0 && !CplArray.Contains(nameLst,infillName)) nameLst = CplArray.Append(nameLst, infillName);
            }

            return nameLst;
        }

        /// <summary>
        /// Walks FIELD/m/p and handles only the cells that hold a _class subsection. For each one,
        /// it reads HOR and VER and appends the cells that cpl_front_cell_own returns for that
        /// block.
        /// </summary>
        public static int[][] cpl_front_infill_frame_lst(DtaFilePointer obj, string _class)
        {
            DataKey key = new DataKey();
            key.@set("FIELD");                        //! INFILL/FRAME
            DataItem field = null;
            if (obj != null) { field = obj.@get(key); }
            object[] keyList_1 = new object[0];
            if (field != null) { field.getKeyList(ref keyList_1); }

            int[][] lst = new int[0][];
            foreach (int field_m in keyList_1) {
                key = new DataKey();
                key.@set(new object[] { "FIELD", field_m });          //! INFILL/FRAME_n
                field = null;
                if (obj != null) { field = obj.@get(key); }
                object[] keyList_2 = new object[0];                
                if (field != null) { field.getKeyList(ref keyList_2); }

                foreach (int field_p in keyList_2) {
                    key = new DataKey();
                    key.@set(new object[] { "FIELD", field_m, field_p, _class });     //! INFILL/FRAME_n_p
                    field = null;
                    if (obj != null) { field = obj.@get(key); }
                    if (field != null) {
                        // HOR and VER start at Int32.MaxValue instead of 0 before they are read.
                        int col_hor = Int32.MaxValue;
                        obj.lobjGet(new object[] { "FIELD", field_m, field_p, "HOR" }, ref col_hor);
                        int row_ver = Int32.MaxValue;
                        obj.lobjGet(new object[] { "FIELD", field_m, field_p, "VER" }, ref row_ver);

                        int[][] own = new int[0][];
                        // cpl_front_cell_own is called a second time only when its first result is
                        // not null, so own stays an empty array otherwise.
                        if (cpl_front_cell_own(obj, "FIELD", field_m, field_p, col_hor, row_ver) != null) {
                            own = cpl_front_cell_own(obj, "FIELD", field_m, field_p, col_hor, row_ver);
                        }
                        if (own.Length > 0) lst = CplArray.Append(lst, own);
                    }
                }
            }

            // Returns null instead of an empty array when no cell was found, unlike
            // cpl_front_elem_lst.
            if (lst.Length == 0) return null;
            return lst;
        }

        /// <summary>
        /// Clears the whole FIELD/n1/n2 entry of every listed cell whose INFILL NAME exactly equals
        /// infill_name. The string comparison is case-sensitive.
        /// </summary>
        private void cpl_front_infill_rem(DtaFilePointer obj, int[][] infill_lst, string infill_name)
        {
            if (obj == null || infill_lst == null) return;

            for (int i = 0; i < infill_lst.GetLength(0); i++)
            {
                int n_1 = infill_lst[i][0];
                int n_2 = infill_lst[i][1];

                object[] item = new object[] { "FIELD", n_1, n_2, "INFILL", "NAME" };
                string name = "";
                obj.lobjGet(item, ref name);

                if (name == infill_name)
                {
                    item = new object[] { "FIELD", n_1, n_2 };
                    obj.lobjSet(item, null);
                }
            }
        }

        /// <summary>
        /// Sets every listed FIELD/n1/n2 entry to null without checking its contents.
        /// </summary>
        private void cpl_front_frame_rem(DtaFilePointer obj, int[][] frame_lst)
        {
            if (obj == null || frame_lst == null) return;

            for (int i = 0; i < frame_lst.GetLength(0); i++)
            {
                int n_1 = frame_lst[i][0];
                int n_2 = frame_lst[i][1];

                object[] item = new object[] { "FIELD", n_1, n_2 };
                obj.lobjSet(item, null);
            }
        }

        private bool cpl_front_updateable_fields(DtaFilePointer obj)
        {
            //! state on update : noupdateable if 0,1 (TRANSOM/MULLION_n can be moved only) or if no editable-fields exists
            if (obj == null) return false;

            // The stored NBR values are incremented by one to give the column and row counts.
            // Example: MULLION NBR 2 and TRANSOM NBR 1 give a 3 × 2 grid of six cells.
            int mullion_n = 0;
            obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mullion_n);
            mullion_n += 1;

            int transom_n = 0;
            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref transom_n);
            transom_n += 1;

            int[][] cellLst = new int[0][];

            for (int i = 0; i < mullion_n; i++) {
                for (int j = 0; j < transom_n; j++) {
                    cellLst = CplArray.Append(cellLst, new int[] { i, j });
                }
            }

            int[][] lockedLst = cpl_front_cell_locked(obj);
            // The cells left after taking out the locked ones can still be changed. If any remain,
            // the object counts as updateable.
            int[][] setdiffLst = CplArray.SetDiff(cellLst, lockedLst);
                        
            int[][] fieldLst = cpl_front_elem_lst(obj, "FIELD");
            int[][] infillLst = cpl_front_infill_frame_lst(obj, "INFILL");
            int[][] frameLst = cpl_front_infill_frame_lst(obj, "FRAME");

            // FIELD cells already covered by an infill or a frame are removed. The object is
            // updateable if free grid cells or uncovered fields remain.
            fieldLst = CplArray.SetDiff(fieldLst, infillLst);
            fieldLst = CplArray.SetDiff(fieldLst, frameLst);

            if (setdiffLst.Length == 0 && fieldLst.Length == 0) {
                return false;
            } else {
                return true;
            }
        }
    }
}
