/*
 * Fills the main, parameter and axis tabs of an elevation element dialog from shared element,
 * field, frame and tree data, and writes parameter edits back into that data. Each fill method
 * looks up the selected tree node from the STACK attribute, finds its object and element
 * definition, then sets list contents, selections, enabled states and the preview image. Each fill
 * method sets m_defaults_is_running while it runs, and param_action returns at once while that
 * flag is set, so control events fired during filling do not become edits. After each edit,
 * param_action writes the change back through _elemData.att_set and calls param_defaults to redraw
 * the tab.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg_Elevation : CplForm
    {
        // ***************************************************************
        // 
        // main_defaults
        // 
        // ***************************************************************
        private void main_defaults() {
            
            // Set first so that param_action ignores the change events raised while the controls
            // below are refilled; it is cleared at the end of the method.
            m_defaults_is_running = true;

            // FORM
            cpl_elem_dlg_field_purge();

            // Baustein

            string block_type = "ELEVATION";

            // Kontextliste, inkl. Element als letztes Element 

            string[] frmlst = new string[] { }; _elemData.att_get("FRM_LST", ref frmlst);
            // FRM_LST holds the choices for frame-type objects and FLD_LST the choices for other
            // objects; one of them becomes the field combo list below.
            string[] fldlst = new string[] { }; _elemData.att_get("FLD_LST", ref fldlst);

            // Profile

            string part_frame = ""; _elemData.att_get("PART_FRAME", ref part_frame);
            string part_sash  = ""; _elemData.att_get("PART_SASH",  ref part_sash);

            // Glasteilungssymbol

            string part_symbol = ""; _elemData.att_get("PART_SYMBOL", ref part_symbol);

            // VIEW must be present, because view.Value further down throws when it is still null.
            int? view       = null; _elemData.att_get("VIEW", ref view);
            string[] stack  = new string[] { }; _elemData.att_get("STACK", ref stack);

            // Maps each tree path (a string array) to its field key, starting from the root with
            // an empty path and an empty map.
            CplMap_Unsorted<string[], string> tree_obj = cpl_elem_tree_obj(_treeData, new string[] { }, new CplMap_Unsorted<string[], string>());
           
            string aktKey = "";
            
            // aktKey stays empty when the current stack is not a node of the tree, which selects
            // the main-form branch below.
            int aktIndex = tree_obj.IndexOfKey(stack); if (aktIndex != -1) aktKey = tree_obj.Values[aktIndex];

            // A missing field record is replaced by an empty DataItem, so the it_tva reads below
            // fall back to their defaults.
            DataItem it_tva = ath_elem_field_data(aktKey);
            if (it_tva == null) it_tva = new DataItem();

            // Aktuelle Ansicht

            Ename orig = new Ename(); _elemData.att_get("ORIG", ref orig);

            bool IsElevOk = false;

            // With an original entity the elevation state comes from that entity; without one it
            // comes from the ELEVATIONTYPE setting, where only the value 1 counts.
            if (!Ename.isNullOrEmpty(orig)) {

                IsElevOk = cpl.elevationType(orig) || cpl.elevationModel(orig);
            }
            else {

                // in der Optionsliste modellSichtbar=1 || wählbar = 0

                int modellSichtbar = 0; Main.cfgGet("ELEVATIONTYPE", ref modellSichtbar);

                IsElevOk = (modellSichtbar == 1);
            }

            // Flips a 0/1 view when the elevation state applies, e.g. view 1 gives aktView 0; with
            // it off the view passes through unchanged.
            int aktView = (IsElevOk) ? (1 - view.Value) : view.Value;

            DataItem it = new DataItem();

            string cut = "";

            // Element

            string obj = "";

            // 
            // Feldliste
            // 

            if ( aktKey.Length == 0 ) {

                // Hauptform, Umlaufdarstellung

                obj = "";

                // 2020-09-08, Leeremenge erforderlich

                fldlst = CplArray.InsertAt<string>(fldlst, 0, "");
            }
            else if (aktKey == cpl.lst_key(stack, "\\")) {

                // nur Profile

                _fieldData.get(new object[] { aktKey, "OBJ"  }, ref obj);

                // The element definition of the selected object; its TYPE decides which choice
                // list the field combo uses.
                it = Main.elemGet(new object[] { block_type, obj, "" });

                // Zerlegungsart

                string shape = ""; if (it != null) it.get("TYPE", ref shape);

                // Frame objects offer the FRM_LST choices, all others the FLD_LST choices.
                fldlst = shape == "FRAME" ? frmlst : fldlst;

                // Non-frame objects get an empty first entry, which the field combo shows as the
                // "not assigned" label.
                if (shape != "FRAME")
                {
                    // 2020-09-08, Leeremenge erforderlich

                    fldlst = CplArray.InsertAt<string>(fldlst, 0, "");
                }

                // If the current object is not among the choices, the list is cut down to just
                // that object, which also drops any empty entry added above.
                if (CplArray.IndexOf<string>(fldlst, obj) == -1) fldlst = new string[] { obj };

                // The cut code is read from the nested CUT/CUT entry; it picks one of the G, H, V
                // radio buttons further down.
                if (it_tva != null) it_tva.get(new object[] { "CUT", "CUT" }, ref cut);
            }
            else {

                // Rahmen+Flügel

                _fieldData.get(new object[] { aktKey, "OBJ"  }, ref obj);

                // For a deeper node the same lookup runs, but the empty entry is only added after
                // the membership check below.
                it = Main.elemGet(new object[] { block_type, obj, "" });

                // Zerlegungsart

                string shape = ""; if (it != null) it.get("TYPE", ref shape); 

                fldlst = shape == "FRAME" ? frmlst : fldlst;

                // This check runs before the empty entry is inserted, so a replaced one-item list
                // keeps only the object.
                if (CplArray.IndexOf<string>(fldlst, obj) == -1) fldlst = new string[] { obj };

                // The empty entry is added only below the top level and only when there is a real
                // choice, e.g. stack length 2 with three choices gives four entries.
                if (stack.Length > 1 && fldlst.Length > 1) {

                    // 2020-09-08, Leeremenge erforderlich

                    fldlst = CplArray.InsertAt<string>(fldlst, 0, "");
                }

                if (it_tva != null) it_tva.get(new object[] { "CUT", "CUT" }, ref cut);
            }

            // 
            // Profilachsen

            object[] axes0 = Main.elemDir(new string[] { 

                block_type, obj, "AXIS" 
            });

            // When the element definition lists no axes, the axis keys stored with the field data
            // are used instead; an empty result disables the axis tab.
            if (axes0 == null || axes0.Length == 0) {

                axes0 = new object[] { };

                _fieldData.getKeyList(ref axes0, new object[] { 

                    aktKey, "AXIS"
                });
            }

            // PARM_EDIT defaults to 1, so an element without that entry counts as editable.
            int ipitaet = 1;Main.elemGet(new object[] { block_type,obj, "" ,"PARM_EDIT"}, ref ipitaet);
            bool bisEditieren = ipitaet != 0;

            bool isFrame = false;
            bool isSymbol = false;
            bool isSymbolVorhanden = false;
            string symbol = "";
            if (it_tva != null) {

                // IS_FRAME also defaults to 1, but the frame flag only stays set when the element
                // is editable.
                int v2 = 1; it_tva.get("IS_FRAME", ref v2); isFrame = (v2 != 0);
                isFrame = bisEditieren && isFrame;
                symbol = "";
                it_tva.get("SYMBOL", ref symbol);
                // A missing SYMBOL leaves the empty string, which is not "NIL", so only an
                // explicit "NIL" marks the symbol as absent.
                if (symbol != "NIL") isSymbolVorhanden = true; 
                // ipitaet is reset to 1 here so that IS_SYMBOL defaults to on; the symbol flag
                // needs both a symbol and this setting.
                ipitaet = 1;it_tva.get("IS_SYMBOL", ref ipitaet); isSymbol = (ipitaet != 0);
                isSymbol = isSymbolVorhanden && isSymbol;
            }

            /////////////////////////////////////////
            //
            // Objektliste
            //
            /////////////////////////////////////////

            this.lb_obj_tab_elem.Items.Clear();

            // The object list shows one text per tree node, built from the configured element data
            // and the tree map, so list rows follow the order of tree_obj.
            foreach (string txt in cpl_elem_tree_txt(_elemData.gen_from_cfg(true), tree_obj)) {

                this.lb_obj_tab_elem.Items.Add(txt);
            }

            int? listBoxIndex = null;
            
            // Because rows follow tree_obj order, the index of the stack among the map keys is
            // also the row to select.
            listBoxIndex = CplArray.IndexOf<string>(tree_obj.Keys, stack);

            if (this.lb_obj_tab_elem.Items.Count > 0 && 
                listBoxIndex != null && listBoxIndex != -1) {

                if (listBoxIndex <= lb_obj_tab_elem.Items.Count)
                {
                    lb_obj_tab_elem.SelectedIndex = listBoxIndex.Value;
                }
            }

            /////////////////////////////////////////
            //
            // Feldliste
            //
            /////////////////////////////////////////

            this.cb_field.Items.Clear();

            // An empty key shows the "not assigned" message; any other key shows the LABEL of its
            // element definition.
            foreach (string key in fldlst) {

                string label = "";

                // The empty key is the entry inserted above.
                if (key == "") {

                    // Umlaufdarstellung

                    label = Main.msgGet("ATH_DRAW_014", "nicht zugeordnet");

                } else {

                    // Einzeldarstellung

                    it = Main.elemGet(new object[] { block_type, key, "" });

                    it.get("LABEL", ref label);
                }

                // msgGet gets the label as key and as fallback text, so a label without a message
                // entry is shown as it stands.
                this.cb_field.Items.Add(Main.msgGet(label, label));
            }

            int? comboBoxIndex = null;
            
            comboBoxIndex = CplArray.IndexOf<string>(fldlst, obj);

            // Fehlerquelle 

            if (this.cb_field.Items.Count > 0 &&
                comboBoxIndex != null && comboBoxIndex != -1) {

                if (comboBoxIndex <= this.cb_field.Items.Count) { 

                    this.cb_field.SelectedIndex = comboBoxIndex.Value;

                }

            }

            /////////////////////////////////////////
            //
            // Variantenliste
            //
            /////////////////////////////////////////

            DataItem variants = cpl_elem_variants(obj);
            
            // VARIANT is read from the field record; it is checked against the available variants
            // below.
            string variant = ""; if (it_tva != null) it_tva.get("VARIANT", ref variant);

            object[] vl = new object[] { };
            if (variants != null) variants.getKeyList(ref vl);
            // Empty variant keys are removed so they never appear as a choice.
            vl = CplArray.Remove<object>(vl, "");

            // An unknown stored variant falls back to the first available one, e.g. a stored "X"
            // with keys {"A","B"} becomes "A"; with no keys it becomes empty.
            if (CplArray.IndexOf<object>(vl, variant) == -1 &&

                vl.Length != 0) {

                variant = (string)vl[0];
            }
            else if (CplArray.IndexOf<object>(vl, variant) == -1 &&
                
                vl.Length == 0) {

                variant = "";
            }

            // Füllen der Anzeige und Ausgabe

            this.cb_variant.Items.Clear();

            // vl is only non-empty when variants exists, so variants is never dereferenced here
            // when it is null.
            foreach (string k_variants in vl) {

                string kurz_text = "";

                variants.get(new object[] { k_variants, "LABEL" }, ref kurz_text);

                this.cb_variant.Items.Add(Main.msgGet(kurz_text, kurz_text));
            }

            // The variant combo is enabled and selected only when a variant results; otherwise it
            // stays empty and disabled.
            if (variant.Length > 0) {

                // mit Variante

                this.cb_variant.Enabled = true;

                int? comboBoxIndexVl = null;

                comboBoxIndexVl = CplArray.IndexOf<object>(vl, variant);

                // Fehlerquelle 

                if (this.cb_variant.Items.Count > 0 &&
                    
                    comboBoxIndexVl != null && comboBoxIndexVl != -1) {

                    if (comboBoxIndexVl <= this.cb_variant.Items.Count) {

                        this.cb_variant.SelectedIndex = comboBoxIndexVl.Value;

                    }
                }
            }
            else {

                // ohne Variante

                this.cb_variant.Enabled = false;
            }

            // The frame box can only be changed for an editable element below the main form; the
            // symbol box only when a symbol exists.
            chk_is_frame.Checked = isFrame;
            chk_is_frame.Enabled = (bisEditieren && aktKey != "");
            chk_is_symbol.Checked = isSymbol;
            chk_is_symbol.Enabled = isSymbolVorhanden;

            /////////////////////////////////////////
            //
            // Systemparameter
            //
            /////////////////////////////////////////

            if (bisEditieren && aktKey != "") {

                // The parameter tab and the cut controls follow the same rule as the frame box:
                // editable element and a tree node selected.
                this.tab_param.Enabled = true;

                foreach (Control ctl in new Control[] { radio_fld_g, radio_fld_v, radio_fld_h, btn_fld_cut, }) {

                    ctl.Enabled = true;
                }

            } else {
                
                this.tab_param.Enabled = false;

                foreach (Control ctl in new Control[] { radio_fld_g, radio_fld_v, radio_fld_h, btn_fld_cut, }) {

                    ctl.Enabled = false;
                }
            }

            // The field combo is only enabled when there is more than one choice.
            cb_field.Enabled = (fldlst.Length > 1);

            /////////////////////////////////////////
            //
            // Feldzerlegung
            //
            /////////////////////////////////////////

            radio_fld_var.Enabled = false;

            // cut_akt is the whole CUT record, while cut above holds only its CUT code.
            DataItem cut_akt = null; if (it_tva != null) cut_akt = it_tva.get("CUT");

            if (aktKey != "") {

                // When ath_elem_cut_equal rejects the record, the special radio is checked;
                // otherwise the G, H or V code picks the radio. Any other code leaves the radios
                // as they are, and nothing is set on the main form.
                if (!ath_elem_cut_equal(cut_akt)) {

                    // Sonder

                    radio_fld_g.Checked   = false;
                    radio_fld_h.Checked   = false;
                    radio_fld_v.Checked   = false;
                    radio_fld_var.Checked = true;

                }
                else if (cut == "G") {

                    // Gleich

                    radio_fld_g.Checked = true;
                    radio_fld_h.Checked = false;
                    radio_fld_v.Checked = false;
                    radio_fld_var.Checked = false;

                }
                else if (cut == "H") {

                    // Horizontal

                    radio_fld_g.Checked = false;
                    radio_fld_h.Checked = true;
                    radio_fld_v.Checked = false;
                    radio_fld_var.Checked = false;

                }
                else if (cut == "V") {

                    // Vertikal

                    radio_fld_g.Checked = false;
                    radio_fld_h.Checked = false;
                    radio_fld_v.Checked = true;
                    radio_fld_var.Checked = false;
                }
            }

            /////////////////////////////////////////
            //
            // Achsenaktivierung
            //
            /////////////////////////////////////////

            tab_axis.Enabled = (axes0.Length == 0) ? false : true;

            // Redraws the tab control so the enabled state set on tab_axis is shown at once.
            TabCtrl.Refresh();

            /////////////////////////////////////////
            //
            // Markierung
            //
            /////////////////////////////////////////

            int? bkl = null;
            // A present MARK attribute checks the mark box and passes the current stack as the ACT
            // entry to the preview.
            _elemData.att_get("MARK", ref bkl);
            
            DataItem itGeneral = new DataItem();

            if (bkl != null) {
               
                chk_mark.Checked = true;

                itGeneral.set("ACT", stack);

                if (aktKey == "")
                {
                    itGeneral.set("FIELD", stack);
                }

            }
            else {
                
                chk_mark.Checked = false;

            }

            // On the main form the FIELD entry is set to the stack whether or not a mark exists.
            if (aktKey == "")
            {
                itGeneral.set("FIELD", stack);
            }

            // The preview gets the configured element data plus IS_ELEV, and itGeneral carries ACT
            // and FIELD.
            DataItem modProps = _elemData.gen_from_cfg(true);

            modProps.set("IS_ELEV", IsElevOk);

            cpl_dcl_image_elem(dp_img, modProps, itGeneral);
          
            string bb = "";
            DataItem it99 = null;
            // The *ELEM_CALC* setting holds the ERROR result of the last element calculation;
            // "FRAME" or "FIELD" shows the matching corrected-width message, anything else clears
            // the label.
            it99 = Main.cfgGet("*ELEM_CALC*");
            it99.get("ERROR", ref bb);

            if (bb == "FRAME") {

                lbl_msg.Text = Main.msgGet("ATH_DRAW_015", "Profilbreite Rahmen korrigiert");

            } else if (bb == "FIELD") {

                lbl_msg.Text = Main.msgGet("ATH_DRAW_016", "Profilbreite Flügel korrigiert");

            } else {

                lbl_msg.Text = "";
            }

            // Cleared only on this normal path; an exception above leaves the flag set and
            // param_action would then ignore all edits.
            m_defaults_is_running = false;

        } // Ende main_defaults

        // ***************************************************************
        // 
        // param_defaults0
        // 
        // 2020-03-05
        // nur cogenial initialisiert
        // ***************************************************************
        private void param_defaults0() {

            // Fills the title and the list of linked parts for the parameter tab and trims the
            // stored CONGENIAL list; param_defaults then fills the values.
            m_defaults_is_running = true;

            // Blocktyp

            string block_type = "ELEVATION"; 

            // 
            // Kontextliste

            int? view                  = null; _elemData.att_get("VIEW",  ref view);
            // The object key is read from the tree at the stack path with an empty string
            // appended; an empty stack leaves obj empty.
            string[] stack             = new string[] { }; _elemData.att_get("STACK", ref stack);

            // Element

            string obj = ""; if (stack != null && stack.Length != 0) _treeData.get(CplArray.Append<string>(stack, ""), ref obj);

            // Objektgrundform

            string form = ""; _fieldData.get(new object[] { obj, "OBJ" }, ref form);

            // 
            // congeniale Teile holen

            string[] congenial = cpl_elem_cogenial(form);

            // Labels

            string label_o = ""; Main.elemGet(new object[] { block_type, form, "", "LABEL" }, ref label_o);
            
            // The base form always stays in the list and ends up last.
            string[] actCongenialItems = new string[] { form };

            string[] args0 = new string[] { };

            _elemData.att_get("CONGENIAL", ref args0);

            // Stored entries that are not parts of the current form are dropped; the rest are each
            // put in front, which reverses their order, e.g. stored {A,B} with form F gives
            // {B,A,F}.
            foreach (string obj_j in args0) {

                if (CplArray.Contains<string>(congenial, obj_j)) {

                    actCongenialItems = CplArray.InsertAt(actCongenialItems, 0, obj_j);
                }
            }

            // Writing the trimmed list back keeps later selection and transfer limited to parts of
            // the current form.
            _elemData.att_set("CONGENIAL", actCongenialItems);

            string str_tva = Main.msgGet("ATH_DCL_DRAW_022", "Parameter") + " " + Main.msgGet(label_o, label_o);

            setFormText("", str_tva);

            lb_cogenial.Items.Clear();

            // Row 0 of lb_cogenial is always the form itself and the linked parts follow, which is
            // the index scheme used by param_action and param_defaults.
            foreach (string obj_cogenial in CplArray.InsertAt<string>(congenial, 0, form)) {

                label_o = ""; Main.elemGet(new object[] { block_type, obj_cogenial, "", "LABEL" }, ref label_o);

                lb_cogenial.Items.Add(Main.msgGet(label_o, label_o));
            }

            m_defaults_is_running = false;

        }

        // ***************************************************************
        // 
        // param_action
        // 
        // ***************************************************************
        private void param_action(string key) {

            // Control events raised while a fill method runs are ignored here, so refilling does
            // not count as an edit.
            if (m_defaults_is_running) return;

            // Blocktyp

            string block_type = "ELEVATION";

            // Blockdaten

            DataItem itGeneral = _elemData.gen_from_cfg(true);

            if (itGeneral == null) itGeneral = new DataItem();

            // 
            // Kontextliste

            int? view = null; _elemData.att_get("VIEW", ref view);
            string[] stack = new string[] { }; _elemData.att_get("STACK", ref stack);

            // Element

            string obj = ""; if (stack != null && stack.Length != 0) _treeData.get(CplArray.Append<string>(stack, ""), ref obj);

            // Objektgrundform

            string form = ""; _fieldData.get(new object[] { obj, "OBJ" }, ref form);

            // 
            // congeniale Teile holen

            string[] congenial = cpl_elem_cogenial(form);

            // Compound

            int? compound_i = null; Main.elemGet(new object[] { block_type, form, "", "COMPOUND" }, ref compound_i);

            bool compound = (compound_i == 1);

            // Profile

            string okt_frm = ""; _frameData.get(new object[] { obj, "ACT_OKTANT" }, ref okt_frm);
            
            string okt = "";

            // With view 0 the stored octant is used as is; any other view, including a missing
            // one, mirrors 1↔7, 2↔6 and 3↔5, e.g. stored "2" reads octant "6". Octants 0 and 4 and
            // unknown values are not changed.
            if (view == 0) {
                
                okt = okt_frm;

            } else if ("1" == okt_frm) {

                okt = "7";

            } else if ("2" == okt_frm) {
                
                okt = "6";

            } else if ("3" == okt_frm) {

                okt = "5";

            } else if ("5" == okt_frm) {

                okt = "3";

            } else if ("6" == okt_frm) {

                okt = "2";

            } else if ("7" == okt_frm) {

                okt = "1";

            } else {

                okt = okt_frm;
            }

            // Objektprofil

            double width = 0D;

            // width and over are the values of the mirrored octant; the equal actions below copy
            // them to all octants.
            _fieldData.get(new object[] { obj, "FRAME", okt, "WIDTH" }, ref width);

            double over = 0D;

            _fieldData.get(new object[] { obj, "FRAME", okt, "OVER" }, ref over);

            DataItem it_tva = ath_elem_field_data(obj);

            // The B and FB entries of the field record are passed to ath_elem_fb_equal before any
            // edit is applied.
            ath_elem_fb_equal("B", it_tva);
            ath_elem_fb_equal("FB", it_tva);

            // Rebuilt here so that a row index of the parameter object list can be mapped back to
            // a tree path.
            CplMap_Unsorted<string[], string> tree_obj = cpl_elem_tree_obj(_treeData, new string[] { }, new CplMap_Unsorted<string[], string>());

            // 
            // Objektauswahl

            if (key == "obj") {


                // Eingabe

                int? index_tab = null;
                // With no row selected, SelectedIndex is -1 and sti stays empty.
                index_tab = lb_obj_tab_param.SelectedIndex;

                string[] sti = new string[] { };

                // With no row selected, SelectedIndex is -1 and sti stays empty, so nothing is
                // changed.
                if (index_tab != null && index_tab.Value >= 0) sti = tree_obj.Keys[index_tab.Value];

                // stack

                if (index_tab != null && sti.Length != 0 && !CplArray.Equals(stack, sti)) {

                    // The new stack is stored first, because both fill methods read STACK.
                    _elemData.att_set("STACK", sti);

                    // param_defaults0 rebuilds the CONGENIAL list and the part list before
                    // param_defaults selects rows in them.
                    param_defaults0();
                    param_defaults();

                }

            }
            else if (

                CplArray.Contains(new string[] { "0", "1", "2", "3", "4", "5", "6", "7", }, key)) {

                
                    // frame

                    _frameData.set(new object[] { obj, "ACT_OKTANT" }, key);

                    // The radio key is stored as given without mirroring; param_defaults mirrors
                    // it again when reading values.
                    _elemData.att_set("FRAME", _frameData);

                    param_defaults();

          
            }
            else if (key == "width") {

                
                    // frame 

                    double glass_b = width;

                    // The text box value is read into glass_b, which starts as the current width
                    // of the octant.
                    tb_width.getVal(ref glass_b);

                    // oktanten

                    string oktant = "";

                    // Octants 0, 2, 4 and 6 map to B1 to B4 and all others to B0, e.g. octant "4"
                    // gives B3.
                    if (okt == "0") {

                        oktant = "B1";

                    } else if (okt == "2") {

                        oktant = "B2";

                    } else if (okt == "4") {

                        oktant = "B3";

                    } else if (okt == "6") {

                        oktant = "B4";

                    } else {

                        oktant = "B0";

                    }

                    // Daten in die Datenquelle

                    _fieldData.set(new object[] { obj, "FRAME", okt, "WIDTH" }, glass_b);

                    // Versatz

                    double over_i = 0D; if (_fieldData.get(new object[] { obj, oktant }, ref over_i)) _fieldData.set(new object[] { obj, oktant }, glass_b);

                    // The changed field data is stored as the FIELD attribute before the tab is
                    // refilled.
                    _elemData.att_set("FIELD", _fieldData);

                    param_defaults();

           
            }
            else if (key == "over") {

                
                    double v1 = over;

                    tb_over.getVal(ref v1);

                    // oktanten

                    string oktant = "";

                    // Same mapping with FB keys, e.g. octant "6" gives FB4 and octant "3" gives
                    // FB0.
                    if (okt == "0") {

                        oktant = "FB1";

                    } else if (okt == "2") {

                        oktant = "FB2";

                    } else if (okt == "4") {

                        oktant = "FB3";

                    } else if (okt == "6") {

                        oktant = "FB4";

                    } else {

                        oktant = "FB0";

                    }

                    // Daten in die Datenquelle

                    _fieldData.set(new object[] { obj, "FRAME", okt, "OVER" }, v1);

                    // Versatz

                    double over_i = 0D; if (_fieldData.get(new object[] { obj, oktant }, ref over_i)) _fieldData.set(new object[] { obj, oktant }, v1);

                    _elemData.att_set("FIELD", _fieldData);

                    param_defaults();

          
            }
            else if (key == "width_equal") {

                
                    // frame 

                    object[] all_oktant = new object[] { };

                    // Every octant stored under the object's FRAME entry gets the width of the
                    // current octant.
                    _fieldData.getKeyList(ref all_oktant, new object[] { obj, "FRAME" });

                    foreach (object o in all_oktant) {

                        _fieldData.set(new object[] { obj, "FRAME", o, "WIDTH" }, width);
                    }

                    // fb 

                    double width_i = 0D;

                    // B0 to B4 are only written when B0 already exists, so a record without these
                    // entries gets none added.
                    if (_fieldData.get(new object[] { obj, "B0" }, ref width_i)) {

                        foreach (string o in new string[] { "B0", "B1", "B2", "B3", "B4" }) {

                            _fieldData.set(new object[] { obj, o }, width);

                        }

                    }


                    // Daten in die Datenquelle

                    _elemData.att_set("FIELD", _fieldData);

                    param_defaults();

           
            }
            else if (key == "over_equal") {

                
                    // frame 

                    object[] all_oktant = new object[] { };

                    // Same as width_equal, using the OVER value of the current octant.
                    _fieldData.getKeyList(ref all_oktant, new object[] { obj, "FRAME" });

                    foreach (object o in all_oktant) {

                        _fieldData.set(new object[] { obj, "FRAME", o, "OVER" }, over);
                    }

                    // fb 

                    double over_i = 0D;

                    // FB0 to FB4 are only written when FB0 already exists.
                    if (_fieldData.get(new object[] { obj, "FB0" }, ref over_i)) {

                        foreach (string o in new string[] { "FB0", "FB1", "FB2", "FB3", "FB4" }) {

                            _fieldData.set(new object[] { obj, o }, over);

                        }

                    }

                    // Daten in die Datenquelle

                    _elemData.att_set("FIELD", _fieldData);

                    param_defaults();

            }
            else if (key == "depth") {

                // field

                double f_width = 0D; it_tva.get("DEPTH", ref f_width);

                double v1 = f_width;

                // tb_depth is read and written back, so the box shows the stored value in the same
                // form as the field data.
                tb_depth.getVal(ref v1);

                // The value is stored on every call, but the tab is only refilled when it differs
                // from the old depth.
                tb_depth.setVal(v1);
                
                ath_elem_field_set(stack, new string[] { "DEPTH" }, v1);

                // An unchanged depth skips the refill, so leaving the box without editing does not
                // redraw the tab.
                if (v1 != f_width) {

                    param_defaults();
                }

            }
            else if (key == "vt") {

                
                    // field

                    double vt = 0D; it_tva.get("VT", ref vt);

                    double v1 = vt;

                    tb_vt.getVal(ref v1);

                    tb_vt.setVal(v1);

                    ath_elem_field_set(stack, new string[] { "VT" }, v1);

                    // Same pattern as depth: always stored, refilled only on change.
                    if (v1 != vt) {

                        param_defaults();

                    }
               

            }
            else if (key == "congenial") {

                // 
                // wenn die oberste Ebene angefasst wird, dann anhaken

                string[] tva = null;

                // Copies the selected rows of the part list into an array of indices.
                int[] bkl = new int[lb_cogenial.SelectedIndices.Count];

                lb_cogenial.SelectedIndices.CopyTo(bkl, 0);

                // Row 0, the base form, is always kept selected.
                if (!CplArray.Contains(bkl, 0)) bkl = CplArray.InsertAt<int>(bkl, 0, 0);

                lb_cogenial.SelectedItems.Clear();

                // The selection is cleared and set again row by row while m_action_is_running is
                // true.
                m_action_is_running = true;
                {
                    foreach (int j in bkl) {

                        lb_cogenial.SetSelected(j, true);
                    }
                }
                m_action_is_running = false;

                // bauen

                foreach (int j in bkl) {

                    // Each selected row is put in front of tva, so the order is reversed, e.g.
                    // rows {0,2} of {F,A,B} give {B,F}.
                    tva = CplArray.InsertAt(tva, 0, CplArray.InsertAt<string>(congenial, 0, form)[j]);
                }

                // Only the CONGENIAL attribute changes; the tab is not refilled, and the return
                // ends the method here.
                _elemData.att_set("CONGENIAL", tva);
                
                return;

            }
            else if (key == "take") {

                // Übernahme

                cpl_elem_dlg_param_congenial_set();

            }
        }

        // ***************************************************************
        // 
        // param_defaults
        // 
        // ***************************************************************
        private void param_defaults() {

            // Fills the parameter tab for the current stack: object list with blocked rows, octant
            // radios and images, value boxes, linked-part selection and preview.
            m_defaults_is_running = true;

            // Baustein

            string block_type = "ELEVATION";

            // Leer definieren

            DataItem itGeneral = _elemData.gen_from_cfg(true);

            if (itGeneral == null) itGeneral = new DataItem();

            // 
            // Kontextliste

            int? view = null; _elemData.att_get("VIEW", ref view);
            string[] stack = new string[] { }; _elemData.att_get("STACK", ref stack);

            // Element

            string obj = ""; if (stack != null && stack.Length != 0) _treeData.get(CplArray.Append<string>(stack, ""), ref obj);

            // Objektgrundform

            string form = ""; _fieldData.get(new object[] { obj, "OBJ" }, ref form);

            // Compound

            int? compound_i = null; Main.elemGet(new object[] { block_type, form, "", "COMPOUND" }, ref compound_i);

            bool compound = (compound_i == 1);

            // Profile

            DataItem it = ath_elem_field_data(obj);

            ath_elem_fb_equal("B", it);
            ath_elem_fb_equal("FB", it);

            // Profiledaten

            string[] congenial = cpl_elem_cogenial(form);

            // CONGENIAL has been written by param_defaults0 or param_action before this runs; the
            // loop further down reads it.
            string[] args0 = null;

            _elemData.att_get("CONGENIAL", ref args0);

            int ipitaet = 1; Main.elemGet(new object[] { block_type, form, "", "PARM_EDIT" }, ref ipitaet);

            bool bisEditieren = ipitaet != 0;

            // Aktuelle Ansicht
            Ename orig = new Ename(); _elemData.att_get("ORIG", ref orig);
            bool IsElevOk = false;
            if (!Ename.isNullOrEmpty(orig))
            {
                IsElevOk = cpl.elevationType(orig) || cpl.elevationModel(orig);
            }
            else
            {
                // in der Optionsliste modellSichtbar=1 || wählbar = 0

                int modellSichtbar = 0; Main.cfgGet("ELEVATIONTYPE", ref modellSichtbar);

                IsElevOk = (modellSichtbar == 1);
            }
            // Same view flip as in main_defaults; this value goes into the preview at the end.
            int aktView = (IsElevOk) ? (1 - view.Value) : view.Value;


            // 
            // aktuelle Zulaessigkeit

            CplMap_Unsorted<string[], string> tree_obj = cpl_elem_tree_obj(_treeData, new string[] { }, new CplMap_Unsorted<string[], string>());

            int[] ind_ntva = new int[] { };

            // 
            // Listbox

            if (lb_obj_tab_param.Items.Count > 0)
            {
                lb_obj_tab_param.Items.Clear();
            }

            // List rows are added in tree order, so row i and tree entry i refer to the same node
            // in the loop below.
            string[] listtva = cpl_elem_tree_txt(itGeneral, tree_obj);

            for (int i = 0; i < listtva.Length; i++) {

                // unzulässige Eintraege

                string txt = listtva[i];

                 lb_obj_tab_param.Add(txt);

                // A row whose text contains the "not assigned" message is blocked.
                if (txt.Contains(Main.msgGet("ATH_DRAW_014", "Nicht zugeordnet"))) {

                    ind_ntva = CplArray.Append(ind_ntva, i);
                }
            }

            // Rows whose element has PARM_EDIT 0 are blocked too, and when no object is found for
            // the stack, every row is blocked.
            for (int i = 0; i < tree_obj.Count; i++) {

                // unzulässige Eintraege

                string key = "";

                _fieldData.get(new object[] { tree_obj.Values[i], "OBJ" }, ref key);

                int v1 = 1; Main.elemGet(new object[] { block_type, key, "", "PARM_EDIT" }, ref v1);

                // Duplicates are skipped, so each blocked row appears once in ind_ntva.
                if (v1 == 0 || obj == "") {

                    if (!CplArray.Contains<int>(ind_ntva, i)) ind_ntva = CplArray.Append(ind_ntva, i);
                }
            }

            // The indices come from two loops and are sorted before being passed on.
            if (ind_ntva.Length != 0) Array.Sort(ind_ntva);

            // Blocks every collected row at once; an empty array blocks none.
            lb_obj_tab_param.Enable(ind_ntva, false);

            // 
            // Profilachsen

            object[] axes0 = Main.elemDir(new string[] { block_type, form, "AXIS" });

            if (axes0 == null || axes0.Length == 0) {

                axes0 = new object[] { };

                _fieldData.getKeyList(ref axes0, new object[] { obj, "AXIS" });
            }

            // The axis tab is only enabled when the element definition or the field data lists
            // axes.
            tab_axis.Enabled = (axes0 == null || axes0.Length == 0) ? false : true;

            TabCtrl.Refresh();

            int? listBoxIndex = null;
            
            listBoxIndex = CplArray.IndexOf<string>(tree_obj.Keys, stack);

            if (this.lb_obj_tab_elem.Items.Count > 0 && 

                listBoxIndex != null && listBoxIndex != -1) {

                if (listBoxIndex <= lb_obj_tab_param.Items.Count) {

                    lb_obj_tab_param.SelectedIndex = listBoxIndex.Value;
                }
            }

            // Aktiver Okt abholen

            string okt_frm = "0";

            // Without frame data the octant stays "0".
            if ((_frameData) != null) {

                _frameData.get(new object[] { obj, "ACT_OKTANT" }, ref okt_frm);
            }


            // oktant

            string okt = "";

            // Same mirroring as in param_action, so edits and display use the same octant.
            if (view == 0) {

                okt = okt_frm;

            } else if ("1" == okt_frm) {

                okt = "7";

            } else if ("2" == okt_frm) {

                okt = "6";

            } else if ("3" == okt_frm) {

                okt = "5";

            } else if ("5" == okt_frm) {

                okt = "3";

            } else if ("6" == okt_frm) {

                okt = "2";

            } else if ("7" == okt_frm) {

                okt = "1";

            } else {

                okt = okt_frm;

            }

            // Objektprofil

            double width = 0D; _fieldData.get(new object[] { obj, "FRAME", okt, "WIDTH" }, ref width);

            double over = 0D; _fieldData.get(new object[] { obj, "FRAME", okt, "OVER" }, ref over);

            double tief = 0D; _fieldData.get(new object[] { obj, "DEPTH" }, ref tief);

            double vort = 0D; _fieldData.get(new object[] { obj, "VT" }, ref vort);


            // Aktualisieren oder nicht ???

            bool hat_frame_b = cpl_elem_dlg_frame_param_equal(obj, "WIDTH");
            
            // When all octants already share a value, the matching equal button is disabled.
            bool hat_frame_over = cpl_elem_dlg_frame_param_equal(obj, "OVER");

            // Anzeigen

            _frameData.set(new object[] { obj, "ACT_OKTANT" }, okt_frm);

            // ACT_OKTANT is written back, so a default "0" is stored for objects that had none.
            _elemData.att_set("FRAME", _frameData);

            // The octant image shows the stored octant, not the mirrored one.
            imageElemOktant(dp_img_okt1, okt_frm);

            // Setzt die Eingabelogik auf

            if (bisEditieren) {

                // Bild anpassen

                RadioButton[] rb = new RadioButton[] { radio_0, radio_1, radio_2, radio_3, radio_4, radio_5, radio_6, radio_7, };

                foreach (RadioButton j in rb) {

                    j.Checked = false;
                }

                // Convert.ToInt32 throws on a non-numeric value, and the radio array only covers 0
                // to 7.
                int okt_i = Convert.ToInt32(okt_frm);

                // The radio button shows the stored octant, while the boxes show the values of the
                // mirrored octant.
                rb[okt_i].Checked = true;

                // Edit aktivieren

                tb_depth.Enabled = tb_vt.Enabled = true;

                tb_width.setVal(width);

                // Buttons schaltsen

                btn_width_equal.Enabled = !hat_frame_b;

                // over

                tb_over.setVal(over);


                btn_over_equal.Enabled = !hat_frame_over;


                // depth

                tb_depth.setVal(tief);

                // vt

                tb_vt.setVal(vort);

                // Die aktiven congenialen Teile werden wieder aktiviert
                
                foreach(string s in args0)
                {
                    
                    // Each stored part that is the form or one of its parts is selected again at
                    // its row in the form-first list; when the form has no parts nothing is
                    // selected.
                    if (congenial != null && congenial.Length != 0 && CplArray.IndexOf<string>(CplArray.InsertAt<string>(congenial, 0, form), s) != -1)
                    {
                        lb_cogenial.SetSelected(CplArray.IndexOf<string>(CplArray.InsertAt<string>(congenial, 0, form), s), true);

                    }
                }

                // unterkomponenten

                lb_cogenial.Enabled = (congenial != null && congenial.Length != 0) ? true : false;

                // Transfer

                if (congenial.Length != 0) {

                    btn_take.Enabled = true;

                } else {

                    btn_take.Enabled = false;

                }

            } else {

                // DEfaults setzen

                tb_depth.Text = tb_vt.Text = "";

                // A non-editable element has empty, disabled depth and VT boxes and no part
                // transfer.
                tb_depth.Enabled = tb_vt.Enabled = false;

                lb_cogenial.Enabled = false;

                btn_take.Enabled = false;

            }

            // Fehlermeldung 

            lbl_msg.Text = "";

            // Profilabbildung

            DataItem argBild = new DataItem(); argBild.set("ACT", stack);

            DataItem modProps = _elemData.gen_from_cfg(true);

            // The preview uses the flipped view from above and the current stack as ACT.
            modProps.set("VIEW", aktView);

            cpl_dcl_image_elem(dp_img, modProps, argBild);
            
            m_defaults_is_running = false;

        } // Ende param_defaults

        // ***************************************************************
        // 
        // axis_defaults0
        // 
        // ***************************************************************
        private void axis_defaults0() {

            // Calculates the element and puts the vertex list of the selected field into the axis
            // data; the axis tab title shows the element label.
            m_defaults_is_running = true;

            //
            // Kontext

            string[] stack = new string[] { };
            
            _elemData.att_get("STACK", ref stack);
            
            //
            // Element

            DataItem itGeneral = new DataItem();
            
            // Main.elemCalc fills items, which holds groups of vertex lists, each tagged with a
            // key.
            Vertex3ArrayEx items = new Vertex3ArrayEx();
            
            Ename orig = new Ename(); _elemData.att_get("ORIG", ref orig);
            int? view = null ;_elemData.att_get("VIEW", ref view);
            bool IsElevOk = false;
            if (!Ename.isNullOrEmpty(orig))
            {
                IsElevOk = cpl.elevationType(orig) || cpl.elevationModel(orig);
            } else
            {
                // in der Optionsliste modellSichtbar=1 || wählbar = 0

                int modellSichtbar = 0; Main.cfgGet("ELEVATIONTYPE", ref modellSichtbar);

                IsElevOk = (modellSichtbar == 1);
            }
            // The calculation uses the same view flip as the other tabs, so all tabs work with the
            // same view.
            int aktView = (IsElevOk) ? (1 - view.Value) : view.Value;

            DataItem itPP = _elemData.gen_from_cfg(true);

            itPP.set("VIEW", aktView);

            // The calculation uses the configured element data with VIEW set to the flipped view.
            Main.elemCalc(itPP, ref itGeneral, ref items);
            
            // Profil und Element

            string xx = cpl.lst_key(CplArray.InsertAt<string>(stack, 0, "FIELD"), "\\");

            // xx is the tag to look for, built by cpl.lst_key from "FIELD" followed by the stack
            // entries with "\\" as separator.
            string num = ""; if (stack != null && stack.Length != 0) _treeData.get(CplArray.Append<string>(stack, ""), ref num);

            string obj = ""; _fieldData.get(new object[] { num, "OBJ" }, ref obj);

            string num0 = "";

            Main.elemGet(new object[] { "ELEVATION", obj, "", "LABEL" }, ref num0);

            // jetzt eigentlicher Iten

            VertexArray iten = new VertexArray();

            // Every group is searched and the last entry whose string tag equals xx wins; with no
            // match iten stays an empty VertexArray.
            for (int i = 0; i < items.len(); i++) {

                Vertex2ArrayEx sub = items.getVertex2ArrayEx(i);

                for (int j = 0; j < sub.len(); j++) {

                    if (sub.getVertexArrayEx(j).getStr().GetType() == typeof(string)) {

                        // Only entries with a string tag are compared; others are skipped.
                        if ((string)sub.getVertexArrayEx(j).getStr() == xx) {

                            iten = sub.getVertexArrayEx(j).getVl();
                        }
                    }
                }
            }

            setFormText("", Main.msgGet("ATH_ELEM_024", "Achsen") + " " + Main.msgGet(num0, num0));
            
            // The found vertex list is stored as VL0 and the axis data written back as the AXIS
            // attribute.
            _axisData.set("VL0", iten);

            _elemData.att_set("AXIS", _axisData);

            m_defaults_is_running = false;

        } // Ende axis_defaults
    }
}
