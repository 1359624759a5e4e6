using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using QuavaNorSharp.VMs.GdxFolder;
using Cpl_Net;
using NetBase.GdxFolder;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// A modal form built on CplForm. Its static members can also be called without an instance to
    /// compute and draw the preview geometry from the stored data, as
    /// cpl_dcl_image_style_cs_interface does.
    /// </summary>
    public class StairStyleEditDlg : CplForm
    {
        /// 
        /// Required designer variable.
        /// 

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Preview area. On every refill, cpl_dcl_image_style_cs clears its gdx, draws the outlines
        /// into it and zooms to their extents.
        /// </summary>
        private QuavaNorSharp.Controls.CplDisplayImage img_dp;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private GroupBox gb2;
        /// <summary>
        /// Receives the composed description (mounting - lead - side - landing - catalog LABEL)
        /// each time ath_stair_style_defaults runs.
        /// </summary>
        private Label path_txt_lbl;
        /// <summary>
        /// Warning row. ath_stair_style_defaults sets it hidden near the end of every run.
        /// </summary>
        private Panel error_panel;
        private Label error_msg_lbl;
        private PictureBox error_pb;
        /// <summary>
        /// The three switch rows, toggle10 to toggle12, each pair a checkbox with its label inside
        /// a panel. A row is hidden unless some catalog PARM entry has a TILE of that name, and its
        /// checkbox stores 1 or 0.
        /// </summary>
        private Panel toggle12_panel;
        private CheckBox toggle12_chk;
        private Label toggle12_txt_lbl;
        private Panel toggle11_panel;
        private CheckBox toggle11_chk;
        private Label toggle11_txt_lbl;
        private Panel toggle10_panel;
        private CheckBox toggle10_chk;
        private Label toggle10_txt_lbl;
        /// <summary>
        /// gb1 holds the five parameter rows and gb2 the switch rows; ath_stair_style_defaults
        /// hides a group when none of its rows is shown.
        /// </summary>
        private GroupBox gb1;
        /// <summary>
        /// Parameter rows parm1 to parm5 each hold a label, a value box, and a checkbox with a
        /// label that switches the value to its default. In the arrays built by the two worker
        /// methods, the same index i addresses the panel, box, labels and checkbox of row i.
        /// </summary>
        private Panel parm5_panel;
        private Label toggle5_txt_lbl;
        private CheckBox toggle5_chk;
        private cplTextBox parm5_tb;
        private Label parm5_txt_lbl;
        private Panel parm4_panel;
        private Label toggle4_txt_lbl;
        private CheckBox toggle4_chk;
        private cplTextBox parm4_tb;
        private Label parm4_txt_lbl;
        private Panel parm3_panel;
        private Label toggle3_txt_lbl;
        private CheckBox toggle3_chk;
        private cplTextBox parm3_tb;
        private Label parm3_txt_lbl;
        private Panel parm2_panel;
        private Label toggle2_txt_lbl;
        private CheckBox toggle2_chk;
        private cplTextBox parm2_tb;
        private Label parm2_txt_lbl;
        private Panel parm1_panel;
        private Label toggle1_txt_lbl;
        private CheckBox toggle1_chk;
        private cplTextBox parm1_tb;
        private Label parm1_txt_lbl;

        /// <summary>
        /// Builds the controls only; DlgInit, which fills them from the stored data, is an override
        /// the constructor does not call itself.
        /// </summary>
        public StairStyleEditDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Set after InitializeComponent returns, so it becomes true only once every control of
            // the form exists.
            m_isInitialized = true;
        }

        /// <summary>
        /// Sets the caption, help topic and m_bez, registers the localized texts, then fills all
        /// rows from the stored selection.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_CS_STAIR_013", "Parameter Stil");
            m_helpTopic = "~_STAIR";
            m_bez = "STAIR_STYLE_EDIT";
            // Runs before ath_stair_style_defaults, so the composed description that method writes
            // to path_txt_lbl is set after the resource pass that also covers that label.
            setRscMAP();

            ath_stair_style_defaults();
        }

        private void setRscMAP()
        {
            // An empty resource key with the fallback 'description' matches the label's designer
            // text; the real text is written by ath_stair_style_defaults.
            RSC_MAP.Add(new CtrlResourceItem(path_txt_lbl.Name, "", "description"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_CS_STAIR_045", "Parameter"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_CS_STAIR_046", "Schalter"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // Applies the map in a single pass after all five entries exist, so an entry added
            // after this call is not part of it.
            upd("RSC", Controls);

        }

        /// <summary>
        /// Validating fires when focus leaves the box. The Modified check keeps a pass through an
        /// unchanged box from rewriting the stored value and redrawing the preview. The handlers
        /// for parm2 to parm5 repeat this pattern.
        /// </summary>
        private void parm1_tb_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_stair_style_action("parm1");
            }
        }

        /// <summary>
        /// CheckedChanged also fires when ath_stair_style_defaults sets Checked in code. That is
        /// why ath_stair_style_action returns early while m_defaults_is_running is true. The
        /// handlers for toggle2 to toggle5 follow the same pattern.
        /// </summary>
        private void toggle1_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_stair_style_action("toggle1");
        }

        private void parm2_tb_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_stair_style_action("parm2");
            }
        }

        private void toggle2_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_stair_style_action("toggle2");
        }

        private void parm3_tb_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_stair_style_action("parm3");
            }
        }

        private void toggle3_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_stair_style_action("toggle3");
        }

        private void parm4_tb_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_stair_style_action("parm4");
            }
        }

        private void toggle4_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_stair_style_action("toggle4");
        }

        private void parm5_tb_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_stair_style_action("parm5");
            }
        }

        private void toggle5_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_stair_style_action("toggle5");
        }


        /// <summary>
        /// The switch checkboxes pass their own names, which ath_stair_style_action looks up
        /// directly as TILE names. toggle1 to toggle5 instead borrow the key of their parameter
        /// row.
        /// </summary>
        private void toggle10_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_stair_style_action("toggle10");
        }

        private void toggle11_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_stair_style_action("toggle11");
        }

        private void toggle12_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_stair_style_action("toggle12");
        }

        /// <summary>
        /// True only while ath_stair_style_defaults refills the controls, so the change events it
        /// raises neither write back nor start a nested refill.
        /// </summary>
        private bool m_defaults_is_running;
        private void ath_stair_style_action(string key)
        {
            // Events raised by the refill itself must not write the half-filled controls back into
            // the configuration.
            if (m_defaults_is_running)
            {
                return;
            }

            // Reads the selection on every call rather than caching it, so the catalog path always
            // follows what is stored now.
            string stair_style = "";
            Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "STYLE" }, ref stair_style);
            string mount = "";
            Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "MOUNT" }, ref mount);
            string lead = "";
            Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "LEAD" }, ref lead);
            string side = "";
            Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "SIDE" }, ref side);
            var parm = Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" });
            string cons = "";
            Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "LANDING", "CONS" }, ref cons);
            // A FLOOR landing is looked up under the WALL branch of the catalog, so both share one
            // set of style entries. The same mapping appears in ath_stair_style_defaults and in
            // the geometry methods.
            cons = cons == "FLOOR" ? "WALL" : cons;

            object[] parentPath = { "*ATH_STAIR_STYLES*", stair_style, mount, lead, side, cons };

            // parm_names inverts the catalog's TILE entries and maps a control name to the PARM
            // key shown in that control. If PARM key DTOP has TILE parm1, then parm_names['parm1']
            // is 'DTOP'.
            DataItem parm_names = new DataItem();

            var parm_dir = Main.cfgGet(CplArray.Append(parentPath, "PARM"));

            object[] parm_keys = new object[] { };
            // When the style has no PARM directory, parm_dir is null and parm_keys stays empty, so
            // every later lookup in parm_names finds nothing.
            parm_dir?.getKeyList(ref parm_keys);

            // The foreach casts each key to string, so the PARM directory is expected to hold
            // string keys only.
            foreach (string key1 in parm_keys)
            {
                string name = "";
                Main.cfgGet(CplArray.Append(parentPath, "PARM", key1, "TILE"), ref name);

                parm_names.set(name, key1);
            }

            // The prefix and control arrays are parallel: the index found for a prefix selects the
            // matching box or checkbox, so both lists must keep the same order.
            string[] parm_prefix = { "parm1", "parm2", "parm3", "parm4", "parm5" };
            cplTextBox[] parm_boxes = { parm1_tb, parm2_tb, parm3_tb, parm4_tb, parm5_tb };
            string[] toggle_prefix = { "toggle1", "toggle2", "toggle3", "toggle4", "toggle5" };
            CheckBox[] toggle_boxes = { toggle1_chk, toggle2_chk, toggle3_chk, toggle4_chk, toggle5_chk };

            string[] ctrl_prefix = { "toggle10", "toggle11", "toggle12" };
            CheckBox[] ctrl_boxes = { toggle10_chk, toggle11_chk, toggle12_chk };


            // Text box edit: re-reads the box under the catalog's edit settings and stores the
            // value only when it differs from the stored one.
            if (key == "parm1" || key == "parm2" || key == "parm3" || key == "parm4" || key == "parm5")
            {
                int index = CplArray.IndexOf(parm_prefix, key);
                string key_sub = "";
                // key_sub starts empty and receives the PARM key whose TILE names this row.
                parm_names.get(key, ref key_sub);

                double val = 0.0;
                // The value stored before this edit. It is compared with the box content
                // afterwards to decide whether anything changed.
                Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", key_sub }, ref val);

                int iBit = 0;
                Main.cfgGet(CplArray.Append(parentPath, "PARM", key_sub, "VALID"), ref iBit);

                string type = "";
                Main.cfgGet(CplArray.Append(parentPath, "PARM", key_sub, "TYPE"), ref type);

                int dec = 0;
                Main.cfgGet(CplArray.Append(parentPath, "PARM", key_sub, "DEC"), ref dec);

                // The edit properties are rebuilt from the catalog's TYPE, DEC and VALID entries
                // and applied again before the box is read, matching what ath_stair_style_defaults
                // set up. TYPE F, I, A and S choose float, integer, angle and string input. Any
                // other TYPE leaves props.type at its default.
                cplEditProp props = new cplEditProp();
                props.baseUnits = lUnit.kAgrUnit;
                props.format = (lFormat)getFormat();

                if (type == "F")
                {
                    props.type = cplTextBox.type.kFloat;
                }
                else if (type == "I")
                {
                    props.type = cplTextBox.type.kInt;
                }
                else if (type == "A")
                {
                    props.type = cplTextBox.type.kAngle;
                }
                else if (type == "S")
                {
                    props.type = cplTextBox.type.kString;
                }

                // Bit 64 is always OR'd onto the catalog's VALID bits. With VALID 3 the flag is
                // 67.
                props.flag = iBit | 64;
                props.prec = dec;

                parm_boxes[index].setEditFlags(props);

                // getVal overwrites val with the box's value and setVal writes it back, so the box
                // shows the value in its normalized form even when nothing is stored.
                double val_old = val;

                parm_boxes[index].getVal(ref val);
                parm_boxes[index].setVal(val);

                // Only a real change is stored and redrawn. Example: with 150.0 stored, retyping
                // 150 leaves val equal to val_old and nothing happens. Typing 175 stores 175.0 and
                // refills the dialog.
                if (val != val_old)
                {
                    Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", key_sub }, val);
                    ath_stair_style_defaults();
                }
            }
            else if (key == "toggle1" || key == "toggle2" || key == "toggle3" || key == "toggle4" || key == "toggle5")
            {
                // Toggles 1 to 5 share the PARM key of their parameter row, so toggle3 uses the
                // TILE of parm3.
                int index = CplArray.IndexOf(toggle_prefix, key);

                string key_sub = "";
                parm_names.get(parm_prefix[index], ref key_sub);

                string[] key_def_alt = { };
                Main.cfgGet(CplArray.Append(parentPath, "PARM", key_sub, "DEFAULT_PATH"), ref key_def_alt);

                bool def_alt = false;
                double val_alt = 0.0;
                if (key_def_alt.Length > 0)
                {
                    def_alt = Main.cfgGet(CplArray.Append(new string[] { "*STAIR_STYLE_EDIT*" }, key_def_alt), ref val_alt);
                }

                if (!def_alt)
                {
                    Main.cfgGet(CplArray.Append(parentPath, "PARM", key_sub, "DEFAULT"), ref val_alt);
                }
                // A checked toggle stores the string "FROMSTRING" for the key, which get_val reads
                // as "use default". An unchecked toggle stores the resolved default as a number,
                // which makes the box editable again, starting from that default.
                Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", key_sub }, toggle_boxes[index].Checked ? (object)"FROMSTRING" : (object)val_alt);

                // The refill makes the row follow the new stored value: a string disables the box
                // and checks the toggle, while a number enables the box.
                ath_stair_style_defaults();
            }
            // Switch keys are looked up directly by their own names, since their TILE entries are
            // toggle10 to toggle12 themselves.
            if (key == "toggle10" || key == "toggle11" || key == "toggle12")
            {
                int index = CplArray.IndexOf(ctrl_prefix, key);
                string key_sub = "";
                parm_names.get(key, ref key_sub);
                // The switch is stored as 1 when checked and 0 otherwise; ath_stair_style_defaults
                // checks the box again only for exactly 1.
                Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", key_sub }, ctrl_boxes[index].Checked ? 1 : 0);
                ath_stair_style_defaults();
            }
        }

        private void ath_stair_style_defaults()
        {
            // Set first because setVal and the Checked assignments below raise change events. With
            // the flag set, those events return at once instead of writing and calling back into
            // this method.
            m_defaults_is_running = true;

            string stair_style = "";
            Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "STYLE" }, ref stair_style);
            string mount = "";
            Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "MOUNT" }, ref mount);
            string lead = "";
            Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "LEAD" }, ref lead);
            string side = "";
            Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "SIDE" }, ref side);
            // A missing PARM directory is replaced by an empty DataItem so the parm.get calls
            // below can run. Every row then takes its value from the catalog VALUE.
            var parm = Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" });
            if (parm is null)
            {
                parm = new DataItem();
            }
            string cons = "";
            Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "LANDING", "CONS" }, ref cons);
            cons = cons == "FLOOR" ? "WALL" : cons;

            object[] parentPath = { "*ATH_STAIR_STYLES*", stair_style, mount, lead, side, cons };

            // The catalog entry's LABEL becomes the last part of the description.
            string label = "";
            Main.cfgGet(CplArray.Append(parentPath, "LABEL"), ref label);

            // The description is built as mounting - lead - side - landing - LABEL. Example:
            // STRING, LIN, DEPART, FLOOR and label L give 'Wange - Kompakt - Antritt - Fussboden -
            // L' with the fallback texts. An unknown mounting leaves the first part empty, and the
            // separators after lead, side and landing are always added.
            string strStyle = "";
            if ("STRING" == mount)
            {
                strStyle = Main.msgGet("ATH_STAIR_122", "Wange");
            }
            else if ("GIRDER" == mount)
            {
                strStyle = Main.msgGet("ATH_STAIR_205", "Holm/Unterzug");
            }
            else if ("LADDER" == mount)
            {
                strStyle = Main.msgGet("ATH_STAIR_206", "Leiterholm");
            }
            else
            {
                strStyle = "";
            }

            if ("LIN" == lead)
            {
                strStyle += " - " + Main.msgGet("ATH_STAIR_237", "Kompakt");
            }
            else if ("TRAV" == lead)
            {
                strStyle += " - " + Main.msgGet("ATH_STAIR_238", "Traversen");
            }
            else if ("STEP" == lead)
            {
                strStyle += " - " + Main.msgGet("ATH_STAIR_239", "Stufenweise");
            }
            else
            {
                strStyle = strStyle ?? "";
            }

            strStyle += " - ";
            if ("DEPART" == side)
            {
                strStyle += Main.msgGet("ATH_STAIR_141", "Antritt");
            }
            else if ("ARRIVE" == side)
            {
                strStyle += Main.msgGet("ATH_STAIR_142", "Austritt");
            }
            else
            {
                strStyle = strStyle ?? "";
            }

            strStyle += " - ";
            // The raw CONS is read again here because cons was already mapped from FLOOR to WALL.
            // Without this read, a FLOOR landing would be described as a wall.
            string strCons = "";
            Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "LANDING", "CONS" }, ref strCons);
            if ("FLOOR" == strCons)
            {
                strStyle += Main.msgGet("ATH_STAIR_201", "Fussboden");
            }
            else if ("WALL" == cons)
            {
                strStyle += Main.msgGet("ATH_STAIR_251", "Wand");
            }
            else if ("PLATFORM" == cons)
            {
                strStyle += Main.msgGet("ATH_STAIR_202", "Geschossdecke");
            }
            else if ("LANDING" == cons)
            {
                strStyle += Main.msgGet("ATH_STAIR_143", "Zwischenpodest");
            }
            else
            {
                strStyle = strStyle ?? "";
            }
            strStyle += " - ";
            strStyle += label;

            // Same TILE-to-key map as in ath_stair_style_action. Both must agree, so that an event
            // from a row addresses the key this method showed in it.
            DataItem parm_names = new DataItem();

            var parm_dir = Main.cfgGet(CplArray.Append(parentPath, "PARM"));

            object[] parm_keys = new object[] { };
            parm_dir?.getKeyList(ref parm_keys);

            foreach (string key in parm_keys)
            {
                string name = "";
                Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "TILE"), ref name);

                parm_names.set(name, key);
            }

            // Set before the rows are filled; it does not depend on which rows exist.
            path_txt_lbl.Text = strStyle;

            string[] parm_prefix = { "parm1", "parm2", "parm3", "parm4", "parm5" };
            cplTextBox[] parm_boxes = { parm1_tb, parm2_tb, parm3_tb, parm4_tb, parm5_tb };
            Label[] parm_labels = { parm1_txt_lbl, parm2_txt_lbl, parm3_txt_lbl, parm4_txt_lbl, parm5_txt_lbl };
            CheckBox[] toggle_boxes = { toggle1_chk, toggle2_chk, toggle3_chk, toggle4_chk, toggle5_chk };
            Label[] toggle_labels = { toggle1_txt_lbl, toggle2_txt_lbl, toggle3_txt_lbl, toggle4_txt_lbl, toggle5_txt_lbl };
            Panel[] parm_panels = { parm1_panel, parm2_panel, parm3_panel, parm4_panel, parm5_panel };

            string[] ctrl_prefix = { "toggle10", "toggle11", "toggle12" };
            CheckBox[] ctrl_boxes = { toggle10_chk, toggle11_chk, toggle12_chk };
            Label[] ctrl_labels = { toggle10_txt_lbl, toggle11_txt_lbl, toggle12_txt_lbl };
            Panel[] ctrl_panels = { toggle10_panel, toggle11_panel, toggle12_panel };



            // b_exists is not reset between the two loops. gb1 is shown when a parameter row
            // exists, and gb2 when any parameter or switch row exists.
            bool b_exists = false;
            for (int i = 0; i < parm_prefix.Length; i++)
            {
                string pref = parm_prefix[i];

                string key = "";
                parm_names.get(pref, ref key);

                // A row is shown only when some PARM entry names it in TILE. Otherwise its panel
                // is hidden and its controls keep whatever they held.
                if (key.Length > 0)
                {
                    parm_panels[i].Visible = true;
                    b_exists = true;

                    string val_exp = "";
                    int val_bit = 0;
                    double val_double = 0.0;

                    // The stored value can be a string such as FROMSTRING, an integer or a double.
                    // The three reads record which readings succeed; the write-back below prefers
                    // string, then integer, then double.
                    bool valid_exp = parm.get(key, ref val_exp);
                    bool valid_bit = parm.get(key, ref val_bit);
                    bool valid_double = parm.get(key, ref val_double);

                    // Nothing is stored for this key yet, so the catalog VALUE supplies the
                    // starting value, read the same three ways.
                    if (!(valid_exp || valid_bit || valid_double))
                    {
                        valid_exp = Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "VALUE"), ref val_exp);
                        valid_bit = Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "VALUE"), ref val_bit);
                        valid_double = Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "VALUE"), ref val_double);
                    }

                    // val_alt is taken from DEFAULT_PATH only. Unlike in ath_stair_style_action
                    // there is no fallback to the catalog DEFAULT here, so without DEFAULT_PATH a
                    // row using its default shows 0.0.
                    string[] key_def_alt = { };
                    Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "DEFAULT_PATH"), ref key_def_alt);

                    double val_alt = 0.0;
                    if (key_def_alt.Length > 0)
                    {
                        Main.cfgGet(CplArray.Append(new string[] { "*STAIR_STYLE_EDIT*" }, key_def_alt), ref val_alt);
                    }

                    int iBit = 0;
                    Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "VALID"), ref iBit);

                    string type = "";
                    Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "TYPE"), ref type);

                    int dec = 0;
                    Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "DEC"), ref dec);

                    if (valid_exp)
                    {
                        Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", key }, val_exp);
                    }
                    else if (valid_bit)
                    {
                        Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", key }, val_bit);
                    }
                    else if (valid_double)
                    {
                        Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", key }, val_double);
                    }

                    string label1 = "";
                    Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "LABEL"), ref label1);
                    parm_labels[i].Text = (label1);

                    // A non-empty TOGGLE text enables the default checkbox and labels it. Without
                    // it the checkbox is disabled and its label cleared.
                    string toggle = "";
                    Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "TOGGLE"), ref toggle);
                    if (toggle.Length > 0)
                    {
                        toggle_boxes[i].Enabled = true;
                        toggle_labels[i].Text = (toggle);
                    }
                    else
                    {
                        toggle_boxes[i].Enabled = false;
                        toggle_labels[i].Text = ("");
                    }

                    // The same property set as in ath_stair_style_action, so a box edits with the
                    // same type, precision and flags before and after an edit.
                    cplEditProp props = new cplEditProp();
                    props.baseUnits = lUnit.kAgrUnit;
                    if (type == "F")
                    {
                        props.type = cplTextBox.type.kFloat;
                    }
                    else if (type == "I")
                    {
                        props.type = cplTextBox.type.kInt;
                    }
                    else if (type == "A")
                    {
                        props.type = cplTextBox.type.kAngle;
                    }
                    else if (type == "S")
                    {
                        props.type = cplTextBox.type.kString;
                    }
                    props.format = (lFormat)getFormat();
                    props.flag = iBit | 64;
                    props.prec = dec;

                    parm_boxes[i].setEditFlags(props);

                    // When no reading succeeded, the box keeps its previous content, its Enabled
                    // state and its toggle.
                    if (valid_exp || valid_bit || valid_double)
                    {
                        // A numeric value makes the row editable, with the default unchecked; an
                        // integer reading wins over a double one. Example: a stored 120.0 shows
                        // 120 in an enabled box. A stored FROMSTRING shows val_alt in a disabled
                        // box with the toggle checked.
                        if (valid_bit || valid_double)
                        {
                            parm_boxes[i].setVal(valid_bit ? val_bit : val_double);
                            parm_boxes[i].Enabled = true;
                            toggle_boxes[i].Checked = (false);
                        }
                        else
                        {
                            parm_boxes[i].setVal(val_alt);
                            parm_boxes[i].Enabled = false;
                            toggle_boxes[i].Checked = (true);
                        }
                    }
                }
                else
                {
                    parm_panels[i].Visible = false;
                }
            }
            // Shown only if at least one of the five parameter rows was made visible above.
            gb1.Visible = b_exists;

            // Switch rows take their value from PARM or the catalog VALUE and write it back, so it
            // is stored even when unchanged. The checkbox is checked only for 1: a stored 2 shows
            // unchecked, and toggling then stores 1 or 0.
            for (int i = 0; i < ctrl_prefix.Length; i++)
            {
                string pref = ctrl_prefix[i];

                string key = "";
                parm_names.get(pref, ref key);

                int value = 0;

                if (key.Length > 0)
                {
                    ctrl_panels[i].Visible = true;
                    b_exists = true;

                    // value stays 0 when neither PARM nor the catalog VALUE supplies it, which
                    // shows the switch unchecked.
                    var isValidValue = parm.get(key, ref value);

                    if (!isValidValue)
                    {
                        Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "VALUE"), ref value);
                    }

                    Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", key }, value);

                    string label1 = "";
                    Main.cfgGet(CplArray.Append(parentPath, "PARM", key, "LABEL"), ref label1);
                    ctrl_labels[i].Text = (label1);

                    ctrl_boxes[i].Checked = (value == 1 ? true : false);
                    ctrl_boxes[i].Enabled = (true);
                }
                else
                {
                    ctrl_panels[i].Visible = false;
                }
            }
            gb2.Visible = b_exists;

            // Hidden on every refill.
            error_panel.Visible = false;

            // Redraws after the values above are written, so the preview matches the rows shown.
            cpl_dcl_image_style_cs();

            // Cleared only after the preview is drawn, so every event raised during the refill is
            // ignored.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Opens the dialog modally on the selection stored under *STAIR_STYLE_EDIT*. It returns
        /// that PARM directory when the user confirms, or null for any other result.
        /// </summary>
        public static DataItem ath_stair_style_edit()
        {
            StairStyleEditDlg dlg = new StairStyleEditDlg();

            DataItem parm = null;

            // Edits are written while the dialog is open, so a cancelled dialog still leaves them
            // stored; only the return value differs.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                parm = Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" });
            }

            return parm;
        }

        /// 
        /// Clean up any resources being used.
        /// 
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created components; the form's child controls are
            // released through base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region CPL

        /// <summary>
        /// Redraws the preview. The display list is cleared first so outlines from the previous
        /// refill do not remain; the static drawer then fills it, and the view zooms to the new
        /// extents.
        /// </summary>
        public void cpl_dcl_image_style_cs()
        {
            img_dp.gdx().clear();

            cpl_dcl_image_style_cs(img_dp.gdx());

            img_dp.zoomExtents();
        }

        /// <summary>
        /// Draws the result of cpl_stair_style_cs_vll into gdx by key. STEPS, the LANDING lines and
        /// the top and bottom beam cuts are green; PLATFORM and GIRDER/TRAV are blue; each beam's
        /// VL outline is red. Missing keys and empty polylines are skipped, and nothing is drawn
        /// when the data is unavailable.
        /// </summary>
        public static void cpl_dcl_image_style_cs(Gdx gdx)
        {
            DataItem vll = cpl_stair_style_cs_vll();

            if (vll == null)
            {
                return;
            }

            VertexArray polyline = new VertexArray();
            Vertex2Array polylines = new Vertex2Array();

            // Colour-only flags; GIRDER/TRAV below adds 1 to its flag for imageReg.
            uint redFlag = AthGdxBasics.flag_make(0, Gdx.color.kRed);
            uint greenFlag = AthGdxBasics.flag_make(0, Gdx.color.kGreen);
            uint blueFlag = AthGdxBasics.flag_make(0, Gdx.color.kBlue);

            // STEPS and PLATFORM hold several polylines, and each one is drawn separately.
            if (vll.get("STEPS", ref polylines))
            {
                for (int i = 0; i < polylines.len(); i++)
                {
                    gdx.imageVl(null, greenFlag, polylines.getVertexArray(i));
                }
            }

            if (vll.get("PLATFORM", ref polylines))
            {
                for (int i = 0; i < polylines.len(); i++)
                {
                    gdx.imageVl(null, blueFlag, polylines.getVertexArray(i));
                }
            }

            // polyline is reused for every key. A failed get short-circuits the &&, so the
            // previous contents are not drawn again, and empty arrays are skipped.
            if (vll.get(new string[] { "LANDING", "TOP" }, ref polyline) && polyline.len() > 0)
                gdx.imageVl(null, greenFlag, polyline);
            if (vll.get(new string[] { "LANDING", "BOT" }, ref polyline) && polyline.len() > 0)
                gdx.imageVl(null, greenFlag, polyline);

            if (vll.get(new string[] { "STRING", "VL" }, ref polyline) && polyline.len() > 0)
                gdx.imageVl(null, redFlag, polyline);
            if (vll.get(new string[] { "STRING", "TOP" }, ref polyline) && polyline.len() > 0)
                gdx.imageVl(null, greenFlag, polyline);
            if (vll.get(new string[] { "STRING", "BOT" }, ref polyline) && polyline.len() > 0)
                gdx.imageVl(null, greenFlag, polyline);

            if (vll.get(new string[] { "LADDER", "VL" }, ref polyline) && polyline.len() > 0)
                gdx.imageVl(null, redFlag, polyline);
            if (vll.get(new string[] { "LADDER", "TOP" }, ref polyline) && polyline.len() > 0)
                gdx.imageVl(null, greenFlag, polyline);
            if (vll.get(new string[] { "LADDER", "BOT" }, ref polyline) && polyline.len() > 0)
                gdx.imageVl(null, greenFlag, polyline);

            if (vll.get(new string[] { "GIRDER", "VL" }, ref polyline) && polyline.len() > 0)
                gdx.imageVl(null, redFlag, polyline);
            if (vll.get(new string[] { "GIRDER", "TOP" }, ref polyline) && polyline.len() > 0)
                gdx.imageVl(null, greenFlag, polyline);
            if (vll.get(new string[] { "GIRDER", "BOT" }, ref polyline) && polyline.len() > 0)
                gdx.imageVl(null, greenFlag, polyline);

            // Each traverse polygon is passed to imageReg as its own single-entry Vertex2Array, so
            // each is drawn as a separate region.
            if (vll.get(new string[] { "GIRDER", "TRAV" }, ref polylines))
            {
                for (int i = 0; i < polylines.len(); i++)
                {
                    gdx.imageReg(null, blueFlag | 1, new Vertex2Array(polylines.getVertexArray(i)));
                }
            }
        }

        /// <summary>
        /// Builds the preview into a fresh Gdx and hands its display list to a new GdxInterface.
        /// Returns null when nothing was drawn, for example when the temporary data is missing or
        /// SIDE is neither DEPART nor ARRIVE.
        /// </summary>
        public static GdxInterface cpl_dcl_image_style_cs_interface()
        {
            GdxInterface gdx_i = null;

            Gdx gdx = new Gdx();

            cpl_dcl_image_style_cs(gdx);
            if (gdx.lenGet() > 0)
            {
                gdx_i = new GdxInterface();
                gdx_i.setDisplayList(gdx.getDisplayList());
            }

            return gdx_i;
        }

        /// STAIR_STYLE_EDIT
        public static DataItem cpl_stair_style_cs_vll()
        {
            // Computes the preview geometry for the stored selection. Steps come from
            // StairDlg.cpl_stair_calc_steps and the neighbouring landing from the STAIR entity
            // under edit. For STRING, LADDER and GIRDER mounting, the beam is cut using the
            // outline from cpl_stair_calc_beam_join. Result keys are STEPS, PLATFORM, <mount>/VL,
            // TOP and BOT, GIRDER/TRAV and LANDING/TOP, BOT and VL, each set only when its branch
            // is reached.
            DtaFilePointer ptr = DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kRead, "*STAIR_STYLE_EDIT*");

            // No temporary data means nothing to draw, so null is returned.
            if (ptr == null)
            {
                return null;
            }

            // strc is the C index of the current flight, or null when the data has no C. It
            // selects the neighbouring flight below.
            int? strc = null;
            {
                int l = 0;
                if (ptr.lobjGet("C", ref l))
                {
                    strc = l;
                }
            }

            string style = "";
            string mounting = "";
            string leading = "";
            string side = "";
            ptr.get("STYLE", ref style);
            ptr.get("MOUNT", ref mounting);
            ptr.get("LEAD", ref leading);
            ptr.get("SIDE", ref side);

            DataItem parm = ptr.get("PARM");

            DataItem flight = ptr.get("FLIGHT");
            DataItem landing = ptr.get("LANDING");

            // Every value needed later is read before the pointer is closed; the geometry below
            // uses only these locals.
            DtaFilePointer.close(ref ptr);

            // Without FLIGHT or LANDING there is nothing to draw. The caller gets null, which
            // cpl_dcl_image_style_cs treats as an empty preview.
            if (flight == null || landing == null)
            {
                return null;
            }

            DataItem rslt = new DataItem();

            bool dep = side == "DEPART";

            // Any SIDE other than DEPART or ARRIVE returns an empty result, so the preview stays
            // blank.
            if (side != "ARRIVE" && !dep)
            {
                return rslt;
            }

            double ax = 0;
            double sb = 0;
            double u = 0;
            double t1 = 0;
            double t2 = 0;
            double ang = 0;
            string step = "";

            // Flight dimensions: ax from PROP/A, sb from PROP/S, u from PROP/U, t1 from
            // PROP/A_THICK and t2 from PROP/S_THICK. A missing entry stays 0.
            flight.get(new string[] { "PROP", "A" }, ref ax);
            flight.get(new string[] { "PROP", "S" }, ref sb);
            flight.get(new string[] { "PROP", "U" }, ref u);
            flight.get(new string[] { "PROP", "A_THICK" }, ref t1);
            flight.get(new string[] { "PROP", "S_THICK" }, ref t2);

            // True only when STEP is exactly 'A'; a missing STEP counts as false.
            bool is_a_step = flight.get("STEP", ref step) && step == "A";

            bool is_s_inter = false;
            flight.get(new string[] { "PROP", "S_INTER" }, ref is_s_inter);

            flight.get("ANG", ref ang);

            double ax_fix = 0.0;
            bool isAxFix = false;
            flight.get(new string[] { "PROP", "A_FIX" }, ref ax_fix);
            flight.get(new string[] { "PROP", "IS_A_FIX" }, ref isAxFix);

            string landing_side = "";
            // FLOOR is handled like WALL in all the geometry below.
            if (landing.get("CONS", ref landing_side) && landing_side == "FLOOR")
            {
                landing_side = "WALL";
            }

            // tk starts at t1. Only a landing that is not LANDING replaces it with its THICK, so
            // an intermediate landing uses the flight's own thickness.
            double tk = t1;
            double tk2 = 0.0;
            if (landing_side != "LANDING")
            {
                landing.get("THICK", ref tk);
                landing.get("DX", ref tk2);
            }

            double floor = 0.0;
            double wall = 0.0;
            landing.get("FLOOR", ref floor);
            landing.get("WALL", ref wall);

            Point3d pt = new Point3d();

            Vertex2Array vll1 = new Vertex2Array();

            // a_step and b_step describe the two ends of the drawn steps and swap with the side.
            // Departing with is_a_step gives a_step true and b_step false; arriving with it gives
            // the reverse.
            bool a_step = dep ? is_a_step : !is_a_step;
            bool b_step = dep ? !is_a_step : is_a_step;

            // The landing under edit is at the start when departing and at the end when arriving.
            // The other end always meets an intermediate landing.
            string s_cons = dep ? landing_side : "LANDING";
            string e_cons = dep ? "LANDING" : landing_side;

            double tk1 = tk;
            // Adds a start step when departing from a wall with an A step and a floor below t1.
            // Example: floor 10 and t1 40 give true; floor 60 gives false.
            bool s_add_start = dep && a_step && s_cons == "WALL" && floor < t1;
            // Adds an end step when arriving at a wall without b_step and a wall gap below t2.
            // Example with isAxFix false: wall 200, u 180 and t2 40 give 20 < 40, so true.
            bool s_add_end = !dep && !b_step && e_cons == "WALL" && wall - (isAxFix ? ax_fix - ax : u) < t2;

            Point3d pt_steps = StairDlg.cpl_stair_calc_steps(ref vll1, flight.get("PROP"), s_cons, tk1, e_cons, sb, a_step, b_step
                    , 1, s_add_start, s_add_end
                );

            // Arriving steps are shifted by the negated point returned by cpl_stair_calc_steps,
            // which moves that point to the origin where the landing side is drawn.
            if (!dep)
            {
                vll1.move(pt_steps.asVector().scale(-1));
            }

            Point3d pref;
            Point3d pref2;

            // pref and pref2 are the reference points for the beam edges. Example DEPART with
            // is_a_step, isAxFix false, ax 250, u 30, t2 40, t1 40, sb 180: pref2 = (320, -40) and
            // pref = (250, 180).
            if (side == "DEPART")
            {
                pref2 = is_a_step
                    ? new Point3d((isAxFix ? ax_fix : ax + u) + ((isAxFix && is_s_inter) ? 0 : t2), -t1)
                    : new Point3d((isAxFix ? ax_fix - ax : u) + ((isAxFix && is_s_inter) ? 0 : t2), -t1);
                pref = new Point3d(is_a_step ? ax : 0, sb);
            }
            else
            {
                // ARRIVE example without is_a_step, with u 30, t2 40, sb 180 and t1 40: pref = (0,
                // 0) and pref2 = (70, -220).
                pref = new Point3d(is_a_step ? -(isAxFix ? ax_fix : ax) : 0, 0);
                pref2 = pref.move(new Vector3d((isAxFix ? ax_fix - ax : u) + ((isAxFix && is_s_inter) ? 0 : t2), -(sb + t1)));
            }

            rslt.set("STEPS", vll1);

            // pt is one of the two extent points of the steps: the second when departing, the
            // first when arriving. The vertical through pt bounds the beam cuts below. When the
            // extents do not have two entries, pt stays at the origin.
            var ext = Main.gVllExtmax(vll1);

            if (ext != null && ext.Count == 2)
            {
                pt = (Point3d)ext[dep ? 1 : 0];
            }

            Ename ename = new Ename();

            // The neighbouring landing needs the STAIR entity under edit; without one, no PLATFORM
            // entry is set.
            if (Main.editObj(ref ename, "STAIR"))
            {
                DtaFilePointer ptrs = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, ename);
                if (ptrs != null)
                {
                    // Departing looks at the flight before (C - 1) from its ARRIVE side; arriving
                    // looks at the flight after (C + 1) from its DEPART side. Example: strc 3 with
                    // DEPART gives flight 2, side ARRIVE. A null strc stays null and selects the
                    // DEFAULT settings in cpl_stair_landing_cs_vll.
                    Vertex2Array vll2 = cpl_stair_landing_cs_vll(ptrs, strc.HasValue ? (dep ? strc.Value - 1 : strc.Value + 1) : strc, dep ? "ARRIVE" : "DEPART");
                    rslt.set("PLATFORM", vll2);

                    DtaFilePointer.close(ref ptrs);
                }
            }

            if (mounting == "STRING" || mounting == "LADDER" || mounting == "GIRDER")
            {
                // Takes the cut at the landing end from cpl_stair_calc_beam_join. When that
                // returns null no beam is drawn, and only the steps and platform are returned.
                DataItem join = cpl_stair_calc_beam_join();

                VertexArray vll_fl = new VertexArray();
                VertexArray vll_top = new VertexArray();
                VertexArray vll_land1 = new VertexArray();
                VertexArray vll_land2 = new VertexArray();
                // The join supplies FLIGHT/<mounting> as the beam outline at the landing end, and
                // LANDING/TOP, BOT and VL for the landing beam. Any of these that are missing stay
                // empty arrays.
                if (!(join is null) && join.isDir())
                {
                    join.get(new string[] { "FLIGHT", mounting }, ref vll_fl);
                    join.get(new string[] { "LANDING", "TOP" }, ref vll_land1);
                    join.get(new string[] { "LANDING", "BOT" }, ref vll_land2);

                    join.get(new string[] { "LANDING", "VL" }, ref vll_top);
                }
                else
                {
                    return rslt;
                }

                VertexArray vll_s = null;
                VertexArray vll_e = null;
                Vertex2Array vll2 = null;

                // String beam: the top edge runs parallel to the flight at distance top above
                // pref. The bottom edge lies bot below pref2 when IS_BOT is set, otherwise HEIGHT
                // below pref.
                if (mounting == "STRING")
                {
                    double top = 0;
                    double bot = 0;
                    flight.get(new string[] { "BEAM", mounting, "TOP" }, ref top);
                    flight.get(new string[] { "BEAM", mounting, "BOT" }, ref bot);

                    double h = 0;
                    bool is_bot = false;

                    DtaFilePointer ptrs = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, ename, new string[] { "DEFAULT", "BEAM", mounting });
                    if (ptrs != null)
                    {
                        ptrs.lobjGet("IS_BOT", ref is_bot);
                        ptrs.lobjGet("HEIGHT", ref h);
                        DtaFilePointer.close(ref ptrs);
                    }

                    double pih = Math.PI / 2.0;
                    Point3d p1 = Main.polar(pref, ang + pih, top);
                    Point3d p2 = is_bot ? Main.polar(pref2, ang - pih, bot) : Main.polar(pref, ang - pih, h);

                    Point3d s1 = new Point3d();
                    Point3d s2 = new Point3d();
                    // The start cut runs along the top edge, from its crossing with the first
                    // segment of the join outline to its crossing with the vertical through pt.
                    // The end cut does the same along the bottom edge, using the last segment
                    // (index -1).
                    Main.inters(p1, Main.polar(p1, ang, 1), vll_fl.getVertex(0).p1, vll_fl.getVertex(0).p2, false, ref s1);
                    Main.inters(p1, Main.polar(p1, ang, 1), pt, pt.move(Vector3d.kYAxis), false, ref s2);
                    vll_s = new VertexArray(new Vertex(s1, s2));

                    Point3d e1 = new Point3d();
                    Point3d e2 = new Point3d();
                    Main.inters(p2, Main.polar(p2, ang, 1), vll_fl.getVertex(-1).p1, vll_fl.getVertex(-1).p2, false, ref e1);
                    Main.inters(p2, Main.polar(p2, ang, 1), pt, pt.move(Vector3d.kYAxis), false, ref e2);
                    vll_e = new VertexArray(new Vertex(e1, e2));

                    // The join outline is trimmed so it starts and ends exactly at the cut points.
                    vll_fl.setStartPoint(s1);
                    vll_fl.setEndPoint(e1);
                }
                else if (mounting == "LADDER")
                {
                    // Ladder beam: centred on the midpoint of pref and pref2 and lifted by half
                    // HEIGHT plus OFF, with the lower edge HEIGHT below. Unlike STRING, the join
                    // outline is not trimmed.
                    double h = 0;
                    double off = 0;

                    flight.get(new string[] { "BEAM", mounting, "OFF" }, ref off);

                    DtaFilePointer ptrs = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, ename, new string[] { "DEFAULT", "BEAM", mounting });

                    if (ptrs != null)
                    {
                        ptrs.lobjGet("HEIGHT", ref h);
                        DtaFilePointer.close(ref ptrs);
                    }

                    double pih = Math.PI / 2.0;

                    Point3d pm = Main.polar(new Vertex(pref, pref2).mid(), ang + pih, 0.5 * h + off);
                    Point3d p1 = Main.polar(pm, ang - pih, h);

                    Point3d s1 = new Point3d();
                    Point3d s2 = new Point3d();
                    Main.inters(pm, Main.polar(pm, ang, 1), vll_fl.getVertex(0).p1, vll_fl.getVertex(0).p2, false, ref s1);
                    Main.inters(pm, Main.polar(pm, ang, 1), pt, pt.move(Vector3d.kYAxis), false, ref s2);
                    vll_s = new VertexArray(new Vertex(s1, s2));

                    Point3d e1 = new Point3d();
                    Point3d e2 = new Point3d();
                    Main.inters(p1, Main.polar(p1, ang, 1), vll_fl.getVertex(-1).p1, vll_fl.getVertex(-1).p2, false, ref e1);
                    Main.inters(p1, Main.polar(p1, ang, 1), pt, pt.move(Vector3d.kYAxis), false, ref e2);
                    vll_e = new VertexArray(new Vertex(e1, e2));
                }
                else
                {
                    // Girder: top comes from the entity's HEIGHT and bot from its BOT. The lead
                    // decides how the girder end is drawn.
                    double top = 0;
                    double bot = 0;
                    DtaFilePointer ptrs = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, ename, new string[] { "DEFAULT", "BEAM", mounting });
                    if (ptrs != null)
                    {
                        ptrs.lobjGet("HEIGHT", ref top);
                        ptrs.lobjGet("BOT", ref bot);
                        DtaFilePointer.close(ref ptrs);
                    }

                    // LIN: the end cut runs along the bottom edge at bot below pref2. The start
                    // cut is a two-step staircase outline that follows the steps from p.
                    if (leading == "LIN")
                    {
                        double pih = Math.PI / 2.0;
                        Point3d p1 = Main.polar(pref2, ang - pih, bot);

                        Point3d s1 = new Point3d();
                        Point3d s2 = new Point3d();
                        Main.inters(p1, Main.polar(p1, ang, 1), vll_fl.getVertex(-1).p1, vll_fl.getVertex(-1).p2, false, ref s1);
                        Main.inters(p1, Main.polar(p1, ang, 1), pt, pt.move(Vector3d.kYAxis), false, ref s2);
                        vll_e = new VertexArray(new Vertex(s1, s2));

                        // Starting corner of the step outline. x uses the same expression as
                        // pref2.x in the arrive case; y is -t1, lowered by sb when departing
                        // without an A step.
                        Point3d p = new Point3d((isAxFix ? ax_fix - ax : u) + ((isAxFix && is_s_inter) ? 0 : t2)
                            , (dep && !is_a_step ? -sb : 0) - t1);
                        if (dep && !is_a_step)
                        {
                            p = p.move(pref.asVector());
                        }

                        vll_s = new VertexArray();
                        // Each of the two iterations adds one segment and its closing corner.
                        // Example DEPART, is_a_step, ax 250, sb 180, p (320, -40): v1 (250, 0) and
                        // v2 (250, 180) append (320, -40)-(570, -40) and (570, 140), and the next
                        // step starts at (570, 140).
                        for (int i = 0; i < 2; i++)
                        {
                            Vector3d v1 = is_a_step ? new Vector3d(ax, 0) : new Vector3d(0, sb);
                            Vector3d v2 = new Vector3d(ax, sb);

                            if (!dep)
                            {
                                v1.scale(-1);
                                v2.scale(-1);
                            }

                            Point3d p3 = p.move(v1);
                            Point3d p2 = p.move(v2);

                            vll_s.append(new Vertex(p, p3));
                            vll_s.append(p2);

                            p = new Point3d(p2);
                        }

                        // Departing onto a wall from an A step drops the first vertex of the
                        // outline.
                        if (a_step && landing_side == "WALL")
                        {
                            vll_s.remove(0);
                        }

                        // Arriving at a wall without an A step moves the outline start to the x of
                        // the join outline's first point.
                        if (!dep && !is_a_step && e_cons == "WALL")
                        {
                            vll_s.setStartPoint(new Point3d(vll_fl.getVertex(0).p1.x, vll_s.getVertex(0).p2.y));
                        }

                        // The step outline and the join outline are joined at their intersection
                        // nearest the origin. When departing, the join outline's end is also moved
                        // onto the end cut.
                        Point3d vintnear = Main.gVxIntNear(vll_s.getVertex(0), vll_fl.getVertex(0), Point3d.kOrigin);
                        vll_s.setStartPoint(vintnear);
                        vll_fl.setStartPoint(vintnear);
                        if (dep)
                        {
                            Point3d vintnear2 = Main.gVxIntNear(vll_e.getVertex(0), vll_fl.getVertex(-1), Point3d.kOrigin);
                            vll_fl.setEndPoint(vintnear2);
                        }
                    }
                    else if (leading == "TRAV")
                    {
                        // TRAV: straight end and start cuts, along the bottom edge and along
                        // pref2. The closed traverse polygons collected in vll2 are stored as
                        // GIRDER/TRAV.
                        double pih = Math.PI / 2.0;
                        Point3d p1 = Main.polar(pref2, ang - pih, bot);

                        Point3d s1 = new Point3d();
                        Point3d s2 = new Point3d();
                        Main.inters(p1, Main.polar(p1, ang, 1), vll_fl.getVertex(-1).p1, vll_fl.getVertex(-1).p2, false, ref s1);
                        Main.inters(p1, Main.polar(p1, ang, 1), pt, pt.move(Vector3d.kYAxis), false, ref s2);
                        vll_e = new VertexArray(new Vertex(s1, s2));

                        Point3d s3 = new Point3d();
                        Point3d s4 = new Point3d();
                        Main.inters(pref2, Main.polar(pref2, ang, 1), vll_fl.getVertex(0).p1, vll_fl.getVertex(0).p2, false, ref s3);
                        Main.inters(pref2, Main.polar(pref2, ang, 1), pt, pt.move(Vector3d.kYAxis), false, ref s4);
                        vll_s = new VertexArray(new Vertex(s3, s4));

                        vll2 = new Vertex2Array();
                        // Same starting corner as LIN, except the y offset depends on arriving
                        // with an A step. With isAxFix and an A step on arrival, x is pulled back
                        // by ax_fix - ax.
                        Point3d p = new Point3d((isAxFix ? ax_fix - ax : u) + ((isAxFix && is_s_inter) ? 0 : t2)
                            , (!dep && is_a_step ? 0 : -sb) - t1);
                        if (!dep && isAxFix && is_a_step)
                        {
                            p.x = p.x - (ax_fix - ax);
                        }

                        if (dep && !is_a_step)
                        {
                            p = p.move(pref.asVector());
                        }

                        // Arriving without an A step onto a platform or intermediate landing adds
                        // a closed triangle from p to the start of the start cut and back to p.
                        if (landing_side == "PLATFORM" || landing_side == "LANDING")
                        {
                            if (!dep && !is_a_step)
                            {
                                Point3d px = new Point3d(vll_s.getVertex(0).p1);
                                Point3d pz = new Point3d(p.x, px.y);

                                VertexArray vllr = new VertexArray(new Vertex(p, px));
                                vllr.append(pz);
                                vllr.append(p);
                                vll2.append(vllr);
                            }
                        }

                        // Builds two traverse polygons, each closed by appending its start point
                        // again. When departing from an A step, the first polygon's corner moves
                        // to x = 0 and its start onto the y axis. That polygon is left out when
                        // the landing is a wall.
                        for (int i = 0; i < 2; i++)
                        {
                            Vector3d v1 = new Vector3d(dep && !is_a_step ? 0 : ax, dep ? sb : 0);
                            Vector3d v2 = new Vector3d(dep && is_a_step ? 0 : ax, sb);

                            if (!dep)
                            {
                                v1.scale(-1);
                                v2.scale(-1);
                            }

                            Point3d p3 = p.move(v1);
                            Point3d p2 = p.move(v2);

                            if (dep && i == 0 && is_a_step)
                            {
                                p2 = new Point3d(0, p3.y);
                                Main.inters(Point3d.kOrigin, Vector3d.kYAxis.asPoint(), p, p3, false, ref p);
                            }

                            VertexArray vll_trav = new VertexArray(new Vertex(p, p3));
                            vll_trav.append(p2);
                            vll_trav.append(p);

                            if (!(i == 0 && dep && is_a_step && landing_side == "WALL"))
                            {
                                vll2.append(vll_trav);
                            }

                            p = new Point3d(dep && is_a_step ? p3 : p.move(v2));
                        }
                    }
                    else if (leading == "STEP" && !(!dep && is_a_step))
                    {
                        // STEP lead. Arriving with an A step matches no branch, and vll_s and
                        // vll_e then stay null.
                        Point3d p = new Point3d((isAxFix ? ax_fix - ax : u) + ((isAxFix && is_s_inter) ? 0 : t2)
                            , (dep && !is_a_step ? -sb : 0) - t1);

                        if (dep && !is_a_step)
                        {
                            p = p.move(pref.asVector());
                        }

                        // The bottom outline starts top to the right and top below the top
                        // outline's start, so both staircases run parallel at that offset.
                        Point3d p2 = p.move(new Vector3d(top, -top));

                        vll_s = new VertexArray();
                        vll_e = new VertexArray();
                        for (int i = 0; i < 2; i++)
                        {
                            Vector3d v1 = is_a_step ? new Vector3d(ax, 0) : new Vector3d(0, sb);
                            Vector3d v2 = new Vector3d(ax, sb);

                            if (!dep)
                            {
                                v1.scale(-1);
                                v2.scale(-1);
                            }
                            Point3d p3 = p.move(v1);
                            Point3d p4 = p.move(v2);

                            vll_s.append(new Vertex(p, p3));
                            vll_s.append(p4);
                            p = new Point3d(p4);

                            p3 = p2.move(v1);
                            p4 = p2.move(v2);
                            vll_e.append(new Vertex(p2, p3));
                            vll_e.append(p4);
                            p2 = new Point3d(p4);
                        }

                        // floor and wall are read again through get_val, which yields 0.0 when
                        // PARM sets IS_FLOOR or IS_WALL to 0.
                        floor = get_val(parm, landing, "FLOOR");
                        wall = get_val(parm, landing, "WALL");

                        // ls: departing from an A step onto a wall with floor below t1 + top. le:
                        // arriving without an A step at a wall with the gap below t2 + top. Either
                        // one removes the first vertex of both outlines. Example: t1 40, top 30
                        // and floor 50 give 50 < 70, so ls is true.
                        bool ls = dep && is_a_step && landing_side == "WALL" && floor < t1 + top;
                        bool le = !dep && !is_a_step && landing_side == "WALL" && wall - (isAxFix ? ax_fix - ax : u) < t2 + top;

                        if (ls)
                        {
                            vll_e.remove(0);
                            vll_s.remove(0);
                        }
                        else if (le)
                        {
                            vll_e.remove(0);
                            vll_s.remove(0);
                        }

                        // Both outlines are joined to the girder outline at their intersection
                        // nearest that outline's first point, and the girder outline is trimmed to
                        // them.
                        Point3d pn = Main.gVxIntNear(vll_s.getVertex(0), vll_fl.getVertex(0), vll_fl.getVertex(0).p1);
                        Point3d pn2 = Main.gVxIntNear(vll_e.getVertex(0), vll_fl.getVertex(-1), vll_fl.getVertex(-1).p1);
                        vll_s.setStartPoint(pn);
                        vll_fl.setStartPoint(pn);
                        vll_e.setStartPoint(pn2);
                        vll_fl.setEndPoint(pn2);
                    }
                }

                // VL, TOP and BOT are stored under the mounting name. TOP and BOT may be null when
                // a branch did not set them, and LANDING/VL is stored only on arrival.
                rslt.set(new string[] { mounting, "VL" }, vll_fl);
                rslt.set(new string[] { mounting, "TOP" }, vll_s);
                rslt.set(new string[] { mounting, "BOT" }, vll_e);
                if (mounting == "GIRDER")
                {
                    rslt.set(new string[] { mounting, "TRAV" }, vll2);
                }
                rslt.set(new string[] { "LANDING", "TOP" }, vll_land1);
                rslt.set(new string[] { "LANDING", "BOT" }, vll_land2);
                if (!dep) rslt.set(new string[] { "LANDING", "VL" }, vll_top);
            }

            return rslt;
        }

        /// <summary>
        /// Builds the outline of the neighbouring landing in flight coordinates, with the flight
        /// end at the origin. With a valid flight index c it reads that flight's C entry; otherwise
        /// ARRIVE uses DEFAULT/FLOOR and DEPART uses DEFAULT/PLATFORM. Returns an empty array for a
        /// null pointer or for a CONS with no shape on that side.
        /// </summary>
        public static Vertex2Array cpl_stair_landing_cs_vll(DtaFilePointer obj, int? c, string side)
        {
            Vertex2Array rslt = new Vertex2Array();

            if (obj == null)
            {
                return rslt;
            }

            double ax = 0;
            double sb = 0;
            double u = 0;
            double t1 = 0;
            double t2 = 0;
            bool is_s_inter = false;

            // Step sizes always come from the entity's DEFAULT/STEP, even when a flight index is
            // given.
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A" }, ref ax);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S" }, ref sb);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "U" }, ref u);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_THICK" }, ref t1);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_THICK" }, ref t2);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref is_s_inter);

            bool is_a_step = false;
            string cons = "";
            double thick = 0;
            double dx = 0;
            double floor = 0;
            double wall = 0;
            double ceil = 0;

            object[] c_keys = new object[] { };
            obj.dir("C", ref c_keys);

            // c must be one of the keys under C; a null or unknown c falls through to the DEFAULT
            // branches.
            if (c.HasValue && CplArray.Contains(c_keys, (object)c.Value))
            {
                // A side-specific CONS under C/c/side takes precedence over the flight's own CONS.
                if (!obj.lobjGet(new object[] { "C", c, side, "CONS" }, ref cons))
                {
                    obj.lobjGet(new object[] { "C", c, "CONS" }, ref cons);
                }
                obj.lobjGet(new object[] { "C", c, "THICK" }, ref thick);
                obj.lobjGet(new object[] { "C", c, side, "DX" }, ref dx);
                obj.lobjGet(new object[] { "C", c, "FLOOR" }, ref floor);
                obj.lobjGet(new object[] { "C", c, "WALL" }, ref wall);
                obj.lobjGet(new object[] { "C", c, "CEIL" }, ref ceil);

                string step = "";
                // DEPART reads the neighbour's END step and ARRIVE its START step.
                is_a_step = obj.lobjGet(new object[] { "C", c, side == "DEPART" ? "END" : "START", "STEP" }, ref step) && step == "A";
            }
            else if (side == "ARRIVE")
            {
                obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref cons);
                if (cons == "FLOOR")
                {
                    cons = "WALL";
                }
                obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "THICK" }, ref thick);
                obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "DX" }, ref dx);
                obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "FLOOR" }, ref floor);
                obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "WALL" }, ref wall);
                obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "CEIL" }, ref ceil);

                string step = "";
                is_a_step = obj.lobjGet(new object[] { "DEFAULT", "STEP", "START" }, ref step) && step == "A";
            }
            else if (side == "DEPART")
            {
                obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref cons);
                obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "THICK" }, ref thick);
                obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "DX" }, ref dx);
                obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "FLOOR" }, ref floor);
                obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "WALL" }, ref wall);
                obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CEIL" }, ref ceil);

                string step = "";
                is_a_step = obj.lobjGet(new object[] { "DEFAULT", "STEP", "END" }, ref step) && step == "A";
            }

            VertexArray vll = null;
            if (side == "DEPART")
            {
                // PLATFORM slab from x = -dx to ax and from y = 0 to -thick. Example ax 250, dx
                // 100, thick 200: (250, -200), (-100, -200), (-100, 0), (250, 0). A second outline
                // for floor, wall and ceiling follows when any of them is non-zero.
                if (cons == "PLATFORM")
                {
                    vll = new VertexArray(new Vertex(new Point3d(ax, -thick), new Point3d(-dx, -thick)));
                    vll.append(new Point3d(-dx, 0));
                    vll.append(new Point3d(ax, 0));
                    rslt.append(vll);

                    if (floor != 0 || ceil != 0 || wall != 0)
                    {
                        vll = new VertexArray(new Vertex(new Point3d(ax, ceil - thick), new Point3d(wall - dx, ceil - thick)));
                        vll.append(new Point3d(wall - dx, -floor));
                        vll.append(new Point3d(ax, -floor));
                        rslt.append(vll);
                    }
                }
                else if (cons == "LANDING")
                {
                    // Intermediate landing: a band 2 * ax wide and t1 deep, ending at the origin.
                    vll = new VertexArray(new Vertex(new Point3d(2 * ax, -t1), new Point3d(0, -t1)));
                    vll.append(Point3d.kOrigin);
                    vll.append(new Point3d(2 * ax, 0));
                    rslt.append(vll);
                }
                else
                {
                    // Any other CONS draws an open wall edge: down 3 * sb at x = -dx, then across
                    // to ax. A second edge offset by wall and floor follows when either is
                    // non-zero.
                    vll = new VertexArray(new Vertex(new Point3d(-dx, -3 * sb), new Point3d(-dx, 0)));
                    vll.append(new Point3d(ax, 0));
                    rslt.append(vll);

                    if (floor != 0 || wall != 0)
                    {
                        vll = new VertexArray(new Vertex(new Point3d(wall - dx, -3 * sb), new Point3d(wall - dx, -floor)));
                        vll.append(new Point3d(ax, -floor));
                        rslt.append(vll);
                    }
                }
            }
            else if (side == "ARRIVE")
            {
                // ARRIVE mirrors the DEPART shapes; for a platform, x runs from -ax to dx.
                if (cons == "PLATFORM")
                {
                    vll = new VertexArray(new Vertex(new Point3d(-ax, -thick), new Point3d(dx, -thick)));
                    vll.append(new Point3d(dx, 0));
                    vll.append(new Point3d(-ax, 0));
                    rslt.append(vll);

                    if (floor != 0 || ceil != 0 || wall != 0)
                    {
                        vll = new VertexArray(new Vertex(new Point3d(-ax, ceil - thick), new Point3d(dx - wall, ceil - thick)));
                        vll.append(new Point3d(dx - wall, -floor));
                        vll.append(new Point3d(-ax, -floor));
                        rslt.append(vll);
                    }
                }
                else if (cons == "WALL")
                {
                    // Wall on arrival: a top line from -ax to ax, plus a floor line when floor is
                    // non-zero.
                    rslt.append(new VertexArray(new Vertex(new Point3d(-ax, 0), new Point3d(ax, 0))));
                    if (floor != 0)
                    {
                        rslt.append(new VertexArray(new Vertex(new Point3d(-ax, -floor), new Point3d(ax, -floor))));
                    }
                }
                else if (cons == "LANDING")
                {
                    vll = new VertexArray(new Vertex(new Point3d(-2 * ax, -t1), new Point3d(0, -t1)));
                    vll.append(Point3d.kOrigin);
                    vll.append(new Point3d(-2 * ax, 0));
                    // Without an A step, the landing is shifted right by u, or by u + t2 when
                    // S_INTER is set. Example with u 30 and t2 40: 70 with S_INTER, 30 without.
                    if (!is_a_step)
                    {
                        vll.move(new Vector3d(is_s_inter ? u + t2 : u, 0));
                    }
                    rslt.append(vll);
                }
            }

            return rslt;
        }

        /// <summary>
        /// Computes the beam outline where the flight meets the landing under edit, for the stored
        /// style, mounting and side. STRING is handled for STYLE_01, 02 and 03; GIRDER and LADDER
        /// only for STYLE_01. The result has FLIGHT/&lt;mounting&gt; plus LANDING/VL, TOP and BOT
        /// for the landing beam. It is null when data or the STAIR entity is missing, the style is
        /// unsupported, or no outline was built.
        /// </summary>
        public static DataItem cpl_stair_calc_beam_join()
        {
            DtaFilePointer ptr = DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kRead, "*STAIR_STYLE_EDIT*");

            if (ptr == null)
            {
                return null;
            }

            string style = "";
            string mounting = "";
            string side = "";
            ptr.get("STYLE", ref style);
            ptr.get("MOUNT", ref mounting);
            ptr.get("SIDE", ref side);

            DataItem parm = ptr.get("PARM");
            DataItem flight = ptr.get("FLIGHT");
            DataItem landing = ptr.get("LANDING");

            DtaFilePointer.close(ref ptr);

            if (flight == null || landing == null)
            {
                return null;
            }

            // is_dir guards every direct parm.get below; get_val checks this itself.
            bool is_dir = !(parm is null) && parm.isDir();

            // Tolerance for comparing coordinates; a stored _RNDL replaces the 1e-05 default.
            double diff = 1e-05;
            Main.cfgGet("_RNDL", ref diff);

            // Only a STAIR under edit supplies the beam defaults read below.
            Ename ename = null;
            if (!Main.editObj(ref ename, "STAIR"))
            {
                return null;
            }

            double ax = 0;
            double sb = 0;
            double u = 0;
            double t1 = 0;
            double t2 = 0;
            double ang = 0;
            string step = "";
            bool is_s_inter = false;

            flight.get(new string[] { "PROP", "A" }, ref ax);
            flight.get(new string[] { "PROP", "S" }, ref sb);
            flight.get(new string[] { "PROP", "U" }, ref u);
            flight.get(new string[] { "PROP", "A_THICK" }, ref t1);
            flight.get(new string[] { "PROP", "S_THICK" }, ref t2);

            bool is_a_step = flight.get("STEP", ref step) && step == "A";

            flight.get(new string[] { "PROP", "S_INTER" }, ref is_s_inter);
            flight.get("ANG", ref ang);

            double ax_fix = 0.0;
            bool isAxFix = false;
            flight.get(new string[] { "PROP", "A_FIX" }, ref ax_fix);
            flight.get(new string[] { "PROP", "IS_A_FIX" }, ref isAxFix);

            string landing_side = "";
            if (landing.get("CONS", ref landing_side) && landing_side == "FLOOR")
            {
                landing_side = "WALL";
            }

            double thick = 0;
            double dx = 0;
            landing.get("THICK", ref thick);
            // When the landing has no DX of its own, the DX of the opposite side is used, so
            // DEPART reads ARRIVE/DX.
            if (!landing.get("DX", ref dx))
            {
                landing.get(new string[] { side == "DEPART" ? "ARRIVE" : "DEPART", "DX" }, ref dx);
            }

            VertexArray vll_fl = null;
            VertexArray vll_vl = null;
            VertexArray vll_top = null;
            VertexArray vll_bot = null;

            Point3d pref = null;
            Point3d pref2 = null;

            // pref and pref2 are computed exactly as in cpl_stair_style_cs_vll, so the cuts here
            // line up with the step outline drawn there; both places must change together.
            if (side == "DEPART")
            {
                pref2 = is_a_step
                    ? new Point3d((isAxFix ? ax_fix : ax + u) + ((isAxFix && is_s_inter) ? 0 : t2), -t1)
                    : new Point3d((isAxFix ? ax_fix - ax : u) + ((isAxFix && is_s_inter) ? 0 : t2), -t1);
                pref = new Point3d(is_a_step ? ax : 0, sb);
            }
            else
            {
                pref = new Point3d(is_a_step ? -(isAxFix ? ax_fix : ax) : 0, 0);
                pref2 = pref.move(new Vector3d((isAxFix ? ax_fix - ax : u) + ((isAxFix && is_s_inter) ? 0 : t2), -(sb + t1)));
            }

            double pih = Math.PI / 2.0;

            // STRING: p_top lies top above pref. p_bot lies bot below pref2 when IS_BOT is set,
            // otherwise HEIGHT below pref.
            if (mounting == "STRING")
            {
                double top = 0;
                double bot = 0;
                flight.get(new string[] { "BEAM", mounting, "TOP" }, ref top);
                flight.get(new string[] { "BEAM", mounting, "BOT" }, ref bot);

                double height = 0;
                bool is_bot = false;

                DtaFilePointer ptrs = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, ename, new string[] { "DEFAULT", "BEAM", mounting });
                if (ptrs != null)
                {
                    ptrs.lobjGet("HEIGHT", ref height);
                    ptrs.lobjGet("IS_BOT", ref is_bot);
                    DtaFilePointer.close(ref ptrs);
                }

                Point3d p_top = Main.polar(pref, ang + pih, top);
                Point3d p_bot = Main.polar(is_bot ? pref2 : pref, ang - pih, is_bot ? bot : height);

                // STYLE_01 departing: the flight beam ends against the wall, an intermediate
                // landing beam, or the platform.
                if (style == "STYLE_01")
                {
                    if (side == "DEPART")
                    {
                        if (landing_side == "WALL")
                        {
                            // DTOP falls back to the beam's top when PARM lacks it or holds
                            // FROMSTRING. FLOOR comes from the landing unless PARM sets IS_FLOOR
                            // to 0.
                            double dtop = get_val(parm, "DTOP", top);
                            double floor = get_val(parm, landing, "FLOOR");

                            // The top edge is cut at the vertical x = -dtop and the bottom edge at
                            // the floor line y = -floor, joined by a right-angled corner. Example
                            // dtop 30, floor 100: s1 lies on x = -30, s2 on y = -100, and the
                            // corner is (-30, -100).
                            Point3d pw = new Point3d(-dtop, 0);
                            Point3d pf = new Point3d(0, -floor);

                            Point3d s1 = new Point3d();
                            Point3d s2 = new Point3d();
                            Main.inters(p_top, Main.polar(p_top, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s1);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pf, pf.move(Vector3d.kXAxis), false, ref s2);

                            Point3d pc = new Point3d(s1.x, s2.y);
                            vll_fl = new VertexArray(new Vertex(s1, pc));
                            vll_fl.append(s2);
                        }
                        else if (landing_side == "LANDING")
                        {
                            double l_top = top;
                            double l_bot = bot;
                            landing.get(new string[] { "BEAM", mounting, "TOP" }, ref l_top);
                            landing.get(new string[] { "BEAM", mounting, "BOT" }, ref l_bot);

                            // The landing beam's top edge is at l_top. Its bottom is at -(l_bot +
                            // t1) with IS_BOT, otherwise HEIGHT below l_top.
                            Point3d pl_top = new Point3d(0, l_top);
                            Point3d pl_bot = new Point3d(0, is_bot ? -(l_bot + t1) : l_top - height);

                            Point3d s1 = new Point3d();
                            Point3d s2 = new Point3d();
                            Main.inters(p_top, Main.polar(p_top, ang, 1), pl_top, pl_top.move(Vector3d.kXAxis), false, ref s1);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pl_bot, pl_bot.move(Vector3d.kXAxis), false, ref s2);

                            // Three cases by the cut x positions, compared within diff. Equal x
                            // gives one vertical cut. If the top cut is further left, the corner
                            // is at (s1.x, s2.y). Otherwise the corner lies on the vertical
                            // through s1, where the bottom edge meets it. vll_top and vll_bot
                            // extend the landing beam 2 * ax to the left.
                            if (Math.Abs(s1.x - s2.x) < diff)
                            {
                                vll_fl = new VertexArray(new Vertex(s1, s2));
                                vll_vl = new VertexArray(vll_fl);
                            }
                            else if (s1.x < s2.x)
                            {
                                Point3d pc = new Point3d(s1.x, s2.y);
                                vll_fl = new VertexArray(new Vertex(s1, pc));
                                vll_vl = new VertexArray(vll_fl);
                                vll_fl.append(s2);
                                vll_top = new VertexArray(new Vertex(s1, s1.move(new Vector3d(-2 * ax, 0))));
                                vll_bot = new VertexArray(new Vertex(pc, pc.move(new Vector3d(-2 * ax, 0))));
                            }
                            else
                            {
                                Point3d pc = new Point3d();
                                Main.inters(s1, s1.move(Vector3d.kYAxis), s2, Main.polar(s2, ang, 1), false, ref pc);
                                vll_fl = new VertexArray(new Vertex(s1, pc));
                                vll_vl = new VertexArray(vll_fl);
                                vll_vl.append(s2);
                                vll_top = new VertexArray(new Vertex(s1, s1.move(new Vector3d(-2 * ax, 0))));
                                vll_bot = new VertexArray(new Vertex(s2, s2.move(new Vector3d(-2 * ax, 0))));
                            }
                        }
                        else if (landing_side == "PLATFORM")
                        {
                            // DBOT and DCEIL default to 0 and are read only from a PARM directory.
                            double dtop = get_val(parm, "DTOP", top);
                            double dbot = 0;
                            double dceil = 0;
                            if (is_dir)
                            {
                                parm.get("DBOT", ref dbot);
                                parm.get("DCEIL", ref dceil);
                            }

                            double floor = get_val(parm, landing, "FLOOR");
                            double wall = get_val(parm, landing, "WALL");
                            double ceil = get_val(parm, landing, "CEIL");

                            Point3d pw = new Point3d(-dtop, 0);
                            // pf is the floor corner at x = dbot + dx - wall; pc lies on the
                            // ceiling line at -(thick - ceil + dceil).
                            Point3d pf = new Point3d(dbot + dx - wall, -floor);
                            Point3d pc = new Point3d(dbot + dx - wall, -(thick - ceil + dceil));

                            Point3d s1 = new Point3d();
                            Point3d s2 = new Point3d();
                            Point3d s3 = new Point3d();
                            Main.inters(p_top, Main.polar(p_top, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s1);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pf, pf.move(Vector3d.kYAxis), false, ref s2);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pc, pc.move(Vector3d.kXAxis), false, ref s3);

                            Point3d pm = new Point3d(s1.x, pf.y);
                            vll_fl = new VertexArray(new Vertex(s1, pm));
                            vll_fl.append(pf);

                            string dceil_exp = "";
                            // The short ending to s2 is used unless DCEIL is present and cannot be
                            // read as a string. In that case the outline goes via pc to s3 when s3
                            // lies right of s2.
                            if (!is_dir || parm.get("DCEIL") is null || parm.get("DCEIL", ref dceil_exp))
                            {
                                vll_fl.append(s2);
                            }
                            else if (s3.x > s2.x)
                            {
                                vll_fl.append(pc);
                                vll_fl.append(s3);
                            }
                            else
                            {
                                vll_fl.append(s2);
                            }
                        }
                    }
                    else if (side == "ARRIVE")
                    {
                        // STYLE_01 arriving: the flight beam ends against the wall, an
                        // intermediate landing beam, or the platform.
                        if (landing_side == "WALL")
                        {
                            double l_top = get_val(parm, "L_TOP", top);
                            double dtop = get_val(parm, "DTOP", top);
                            double dbot = 0;
                            if (is_dir)
                            {
                                parm.get("DBOT", ref dbot);
                            }

                            double floor = get_val(parm, landing, "FLOOR");
                            double wall = get_val(parm, landing, "WALL");

                            Point3d pw = new Point3d(dtop, l_top);
                            Point3d pf = new Point3d(wall - dx - dbot, -floor);

                            Point3d s1 = new Point3d();
                            Point3d s2 = new Point3d();
                            Main.inters(p_top, Main.polar(p_top, ang, 1), pw, pw.move(Vector3d.kXAxis), false, ref s1);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pf, pf.move(Vector3d.kYAxis), false, ref s2);

                            // An outline is built only when pw lies more than diff to the right of
                            // pf. Otherwise vll_fl stays null, the method returns null and no beam
                            // is drawn. When the heights match within diff, a single corner at pf
                            // is used.
                            if (!(Math.Abs(pw.x - pf.x) < diff) && pw.x > pf.x)
                            {
                                if (Math.Abs(pw.y - pf.y) < diff)
                                {
                                    vll_fl = new VertexArray(new Vertex(s1, pf));
                                    vll_fl.append(s2);
                                }
                                else
                                {
                                    Point3d pc = new Point3d(pw.x, pf.y);
                                    vll_fl = new VertexArray(new Vertex(s1, pw));
                                    vll_fl.append(pc);
                                    vll_fl.append(pf);
                                    vll_fl.append(s2);
                                }
                            }
                        }
                        else if (landing_side == "LANDING")
                        {
                            double l_top = top;
                            double l_bot = bot;
                            // The landing's own TOP and BOT win over its BEAM/<mounting> entries;
                            // both fall back to the flight beam's top and bot.
                            if (!landing.get("TOP", ref l_top))
                            {
                                landing.get(new string[] { "BEAM", mounting, "TOP" }, ref l_top);
                            }
                            if (!landing.get("BOT", ref l_bot))
                            {
                                landing.get(new string[] { "BEAM", mounting, "BOT" }, ref l_bot);
                            }

                            Point3d pl_top = new Point3d(0, l_top);
                            Point3d pl_bot = new Point3d(0, is_bot ? -(l_bot + t1) : l_top - height);

                            Point3d s1 = new Point3d();
                            Point3d s2 = new Point3d();
                            Main.inters(p_top, Main.polar(p_top, ang, 1), pl_top, pl_top.move(Vector3d.kXAxis), false, ref s1);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pl_bot, pl_bot.move(Vector3d.kXAxis), false, ref s2);

                            // The same three cases as on departure, mirrored: the landing beam
                            // edges extend 2 * ax to the right.
                            if (Math.Abs(s1.x - s2.x) < diff)
                            {
                                vll_fl = new VertexArray(new Vertex(s1, s2));
                                vll_vl = new VertexArray(vll_fl);
                                vll_top = new VertexArray(new Vertex(s1, s1.move(new Vector3d(2 * ax, 0))));
                                vll_bot = new VertexArray(new Vertex(s2, s2.move(new Vector3d(2 * ax, 0))));
                            }
                            else if (s1.x < s2.x)
                            {
                                Point3d pc = new Point3d(s2.x, s1.y);
                                vll_fl = new VertexArray(new Vertex(s1, pc));
                                vll_fl.append(s2);
                                vll_vl = new VertexArray(new Vertex(pc, s2));
                                vll_top = new VertexArray(new Vertex(pc, pc.move(new Vector3d(2 * ax, 0))));
                                vll_bot = new VertexArray(new Vertex(s2, s2.move(new Vector3d(2 * ax, 0))));
                            }
                            else
                            {
                                Point3d pc = new Point3d();
                                Main.inters(s2, s2.move(Vector3d.kYAxis), s1, Main.polar(s1, ang, 1), false, ref pc);
                                vll_fl = new VertexArray(new Vertex(pc, s2));
                                vll_vl = new VertexArray(new Vertex(s1, pc));
                                vll_vl.append(s2);
                                vll_top = new VertexArray(new Vertex(s1, s1.move(new Vector3d(2 * ax, 0))));
                                vll_bot = new VertexArray(new Vertex(s2, s2.move(new Vector3d(2 * ax, 0))));
                            }
                        }
                        else if (landing_side == "PLATFORM")
                        {
                            double l_top = get_val(parm, "L_TOP", top);
                            double dtop = get_val(parm, "DTOP", top);
                            double l_bot = get_val(parm, "L_BOT", bot);
                            double floor = get_val(parm, landing, "FLOOR");
                            double wall = get_val(parm, landing, "WALL");
                            double ceil = get_val(parm, landing, "CEIL");

                            Point3d pw = new Point3d(dtop, l_top);
                            // pc's x is l_bot + wall - dx with an A step, otherwise the larger of
                            // u + t2 and l_bot; its y is the ceiling line -(thick - ceil). Example
                            // u 30, t2 40, l_bot 50: x = 70.
                            Point3d pc = new Point3d(is_a_step ? l_bot + wall - dx : Math.Max(u + t2, l_bot), -(thick - ceil));

                            Point3d s1 = new Point3d();
                            Main.inters(p_top, Main.polar(p_top, ang, 1), pw, pw.move(Vector3d.kXAxis), false, ref s1);

                            Point3d pf = new Point3d(wall - dx, -floor);
                            Point3d p_ceil = new Point3d(wall - dx, ceil - thick);
                            Point3d pm = new Point3d(pw.x, pf.y);

                            Point3d s2 = new Point3d();
                            Point3d s3 = new Point3d();
                            Main.inters(pc, pc.move(Vector3d.kYAxis), p_bot, Main.polar(p_bot, ang, 1), false, ref s2);
                            Main.inters(pc, pc.move(Vector3d.kXAxis), p_bot, Main.polar(p_bot, ang, 1), false, ref s3);

                            vll_fl = new VertexArray(new Vertex(s1, pw));
                            vll_fl.append(pm);
                            vll_fl.append(pf);
                            vll_fl.append(p_ceil);

                            string l_bot_exp = "";
                            // As with DCEIL on departure, a missing PARM, a missing L_BOT or a
                            // string-readable L_BOT ends the outline at s3. Otherwise the outline
                            // steps via pc to s2 when s3 lies right of pc.
                            if (!is_dir || parm.get("L_BOT") is null || parm.get("L_BOT", ref l_bot_exp))
                            {
                                vll_fl.append(s3);
                            }
                            else if (s3.x > pc.x)
                            {
                                vll_fl.append(pc);
                                vll_fl.append(s2);
                            }
                            else
                            {
                                vll_fl.append(s3);
                            }
                        }
                    }
                }
                else if (style == "STYLE_02")
                {
                    // STYLE_02 departing: wall and platform share one branch, and the wall offset
                    // is used only for a platform.
                    if (side == "DEPART")
                    {
                        if (landing_side == "WALL" || landing_side == "PLATFORM")
                        {
                            double dtop = get_val(parm, "DTOP", top);
                            double parm_dx = 0;
                            if (is_dir)
                            {
                                parm.get("DX", ref parm_dx);
                            }

                            double floor = get_val(parm, landing, "FLOOR");
                            double wall = landing_side == "PLATFORM" ? get_val(parm, landing, "WALL") : 0;

                            // pf is on the floor line lowered by PARM DX; pw is on the vertical at
                            // -(dtop + wall).
                            Point3d pf = new Point3d(0, -(parm_dx + floor));
                            Point3d pw = new Point3d(-(dtop + wall), 0);

                            Point3d s1 = new Point3d();
                            Point3d s2 = new Point3d();
                            Point3d s3 = new Point3d();
                            Main.inters(p_top, Main.polar(p_top, ang, 1), pf, pf.move(Vector3d.kXAxis), false, ref s1);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pf, pf.move(Vector3d.kXAxis), false, ref s2);
                            Main.inters(p_top, Main.polar(p_top, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s3);

                            string dtop_exp = "";
                            // A plain cut across the floor line, unless DTOP is present and not a
                            // string. In that case the top edge is cut at pw and dropped to the
                            // floor line.
                            if (!is_dir || parm.get("DTOP") is null || parm.get("DTOP", ref dtop_exp))
                            {
                                vll_fl = new VertexArray(new Vertex(s1, s2));
                            }
                            else
                            {
                                Point3d pc = new Point3d(pw.x, s1.y);
                                vll_fl = new VertexArray(new Vertex(s3, pc));
                                vll_fl.append(s2);
                            }
                        }
                    }
                    else if (side == "ARRIVE" && (landing_side == "WALL" || landing_side == "PLATFORM"))
                    {
                        // STYLE_02 arriving at a wall or platform: both edges are cut at the
                        // horizontal through pf. With DTOP set as a number, the outline turns down
                        // the vertical at dtop + wall to the bottom edge.
                        double l_top = get_val(parm, "L_TOP", top);
                        double dtop = get_val(parm, "DTOP", top);
                        double dbot = 0;
                        if (is_dir)
                        {
                            parm.get("DBOT", ref dbot);
                        }

                        double floor = get_val(parm, landing, "FLOOR");
                        double wall = get_val(parm, landing, "WALL");

                        Point3d pf = new Point3d(dtop, l_top - floor);
                        Point3d pw = new Point3d(dtop + wall, 0);

                        Point3d s1 = new Point3d();
                        Point3d s2 = new Point3d();
                        Point3d s3 = new Point3d();
                        Main.inters(p_top, Main.polar(p_top, ang, 1), pf, pf.move(Vector3d.kXAxis), false, ref s1);
                        Main.inters(p_bot, Main.polar(p_bot, ang, 1), pf, pf.move(Vector3d.kXAxis), false, ref s2);
                        Main.inters(p_bot, Main.polar(p_bot, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s3);

                        string dtop_exp = "";
                        if (!is_dir || parm.get("DTOP") is null || parm.get("DTOP", ref dtop_exp))
                        {
                            vll_fl = new VertexArray(new Vertex(s1, s2));
                        }
                        else
                        {
                            Point3d pc = new Point3d(pw.x, pf.y);
                            vll_fl = new VertexArray(new Vertex(s1, pc));
                            vll_fl.append(s3);
                        }
                    }
                }
                else if (style == "STYLE_03")
                {
                    // STYLE_03 departing: cuts against the vertical at -dtop, optionally stepped
                    // down to a lower line.
                    if (side == "DEPART")
                    {
                        if (landing_side == "WALL")
                        {
                            double dtop = get_val(parm, "DTOP", top);
                            double l_bot = get_val(parm, "L_BOT", bot);
                            double floor = get_val(parm, landing, "FLOOR");

                            Point3d pw = new Point3d(-dtop, 0);
                            Point3d pb = new Point3d(-dtop, -(floor + l_bot));

                            Point3d s1 = new Point3d();
                            Point3d s2 = new Point3d();
                            Point3d s3 = new Point3d();
                            Main.inters(p_top, Main.polar(p_top, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s1);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s2);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pb, pb.move(Vector3d.kXAxis), false, ref s3);

                            string l_bot_exp = "";
                            // The stepped end via pb applies only when L_BOT is a number and s3
                            // lies right of pb; every other case is a vertical cut at -dtop.
                            if (!is_dir || parm.get("L_BOT") is null || parm.get("L_BOT", ref l_bot_exp))
                            {
                                vll_fl = new VertexArray(new Vertex(s1, s2));
                            }
                            else if (s3.x > pb.x)
                            {
                                vll_fl = new VertexArray(new Vertex(s1, pb));
                                vll_fl.append(s3);
                            }
                            else
                            {
                                vll_fl = new VertexArray(new Vertex(s1, s2));
                            }
                        }
                        else if (landing_side == "PLATFORM")
                        {
                            double dtop = get_val(parm, "DTOP", top);
                            double l_bot = get_val(parm, "L_BOT", bot);
                            double ceil = get_val(parm, landing, "CEIL");

                            Point3d pw = new Point3d(-dtop, 0);
                            Point3d pb = new Point3d(-dtop, -(thick - ceil + l_bot));

                            Point3d s1 = new Point3d();
                            Point3d s2 = new Point3d();
                            Main.inters(p_top, Main.polar(p_top, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s1);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s2);

                            Point3d pc = new Point3d(p_bot.x, pb.y);

                            string dtop_exp = "";
                            // The stepped ending applies only when DTOP is a number, pc lies right
                            // of pb and s2 lies below pc. Every other case is a vertical cut at
                            // -dtop.
                            if (!is_dir || parm.get("DTOP") is null || parm.get("DTOP", ref dtop_exp))
                            {
                                vll_fl = new VertexArray(new Vertex(s1, s2));
                            }
                            else if (pc.x > pb.x && s2.y < pc.y)
                            {
                                vll_fl = new VertexArray(new Vertex(s1, pb));
                                vll_fl.append(pc);
                            }
                            else
                            {
                                vll_fl = new VertexArray(new Vertex(s1, s2));
                            }
                        }
                    }
                    else if (side == "ARRIVE" && (landing_side == "WALL" || landing_side == "PLATFORM"))
                    {
                        // STYLE_03 arriving at a wall or platform: a vertical cut at x = dtop, or,
                        // with L_TOP set as a number, a top cut on the horizontal through pf that
                        // turns down at pf.
                        double l_top = get_val(parm, "L_TOP", top);
                        double dtop = get_val(parm, "DTOP", top);
                        double dbot = 0;
                        if (is_dir)
                        {
                            parm.get("DBOT", ref dbot);
                        }

                        double floor = get_val(parm, landing, "FLOOR");
                        get_val(parm, landing, "WALL");

                        Point3d pf = new Point3d(dtop, l_top - floor);

                        Point3d s1 = new Point3d();
                        Point3d s2 = new Point3d();
                        Point3d s3 = new Point3d();
                        Main.inters(p_top, Main.polar(p_top, ang, 1), pf, pf.move(Vector3d.kYAxis), false, ref s1);
                        Main.inters(p_bot, Main.polar(p_bot, ang, 1), pf, pf.move(Vector3d.kYAxis), false, ref s2);
                        Main.inters(p_top, Main.polar(p_top, ang, 1), pf, pf.move(Vector3d.kXAxis), false, ref s3);

                        string l_top_exp = "";
                        if (!is_dir || parm.get("L_TOP") is null || parm.get("L_TOP", ref l_top_exp))
                        {
                            vll_fl = new VertexArray(new Vertex(s1, s2));
                        }
                        else
                        {
                            vll_fl = new VertexArray(new Vertex(s3, pf));
                            vll_fl.append(s2);
                        }
                    }
                }
            }
            else if (mounting == "GIRDER")
            {
                // Girder and ladder joins exist only for STYLE_01; other styles return null and no
                // beam is drawn.
                if (style != "STYLE_01")
                {
                    return null;
                }

                // The lead is read from the STAIR entity's DEFAULT/BEAM/GIRDER, not from the
                // stored selection.
                string lead = "";
                DtaFilePointer ptrs = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, ename, new string[] { "DEFAULT", "BEAM", mounting });
                if (ptrs != null)
                {
                    ptrs.lobjGet("LEAD", ref lead);
                    DtaFilePointer.close(ref ptrs);
                }

                if (lead == "LIN" || lead == "TRAV")
                {
                    double bot = 0;
                    flight.get(new string[] { "BEAM", mounting, "BOT" }, ref bot);

                    // For LIN and TRAV girders, the top edge is the line through pref2 and the
                    // bottom edge lies bot below it.
                    Point3d p_bot = Main.polar(pref2, ang - pih, bot);

                    if (side == "DEPART")
                    {
                        if (landing_side == "WALL")
                        {
                            double floor = get_val(parm, landing, "FLOOR");
                            Point3d pf = new Point3d(0, -floor);

                            Point3d s1 = new Point3d();
                            Point3d s2 = new Point3d();
                            Main.inters(pref2, Main.polar(pref2, ang, 1), pf, pf.move(Vector3d.kXAxis), false, ref s1);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pf, pf.move(Vector3d.kXAxis), false, ref s2);
                            vll_fl = new VertexArray(new Vertex(s1, s2));
                        }
                        else if (landing_side == "PLATFORM")
                        {
                            double floor = get_val(parm, landing, "FLOOR");
                            double wall = get_val(parm, landing, "WALL");

                            // LIN cuts against the horizontal through pf, TRAV against the
                            // vertical. Both also test the vertical and keep the cut with the
                            // smaller x.
                            Vector3d dir = lead == "LIN" ? Vector3d.kXAxis : Vector3d.kYAxis;
                            Point3d pf = new Point3d(dx - wall, -floor);

                            Point3d s1 = new Point3d();
                            Point3d s2 = new Point3d();
                            Point3d p_top_cut = null;
                            Main.inters(pref2, Main.polar(pref2, ang, 1), pf, pf.move(dir), false, ref s1);
                            Main.inters(pref2, Main.polar(pref2, ang, 1), pf, pf.move(Vector3d.kYAxis), false, ref s2);
                            // Picks the cut further left; within diff either one serves.
                            if (Math.Abs(s1.x - s2.x) < diff)
                            {
                                p_top_cut = new Point3d(s1);
                            }
                            else if (s1.x < s2.x)
                            {
                                p_top_cut = new Point3d(s1);
                            }
                            else
                            {
                                p_top_cut = new Point3d(s2);
                            }

                            Point3d s3 = new Point3d();
                            Point3d s4 = new Point3d();
                            Point3d p_bot_cut = null;
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pf, pf.move(dir), false, ref s3);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pf, pf.move(Vector3d.kYAxis), false, ref s4);
                            if (Math.Abs(s3.x - s4.x) < diff)
                            {
                                p_bot_cut = new Point3d(s3);
                            }
                            else if (s3.x < s4.x)
                            {
                                p_bot_cut = new Point3d(s3);
                            }
                            else
                            {
                                p_bot_cut = new Point3d(s4);
                            }

                            // The order of checks matters. A vertical cut without an A step under
                            // LIN gets a short ledge of length ax left of pf. Other vertical or
                            // horizontal cuts are straight, and the rest turn at pf.
                            if (Math.Abs(p_top_cut.x - p_bot_cut.x) < diff && !is_a_step && lead == "LIN")
                            {
                                vll_fl = new VertexArray(new Vertex(pf.move(new Vector3d(-ax, 0)), pf));
                                vll_fl.append(p_bot_cut);
                            }
                            else if (Math.Abs(p_top_cut.x - p_bot_cut.x) < diff)
                            {
                                vll_fl = new VertexArray(new Vertex(p_top_cut, p_bot_cut));
                            }
                            else if (Math.Abs(p_top_cut.y - p_bot_cut.y) < diff)
                            {
                                vll_fl = new VertexArray(new Vertex(p_top_cut, p_bot_cut));
                            }
                            else
                            {
                                vll_fl = new VertexArray(new Vertex(p_top_cut, pf));
                                vll_fl.append(p_bot_cut);
                            }
                        }
                        else if (landing_side == "LANDING")
                        {
                            // Intermediate landing on departure: the landing beam's bottom is bot
                            // below pref2, and the landing beam edges extend ax to the left.
                            Point3d pl = pref2.move(new Vector3d(0, -bot));
                            Point3d s1 = new Point3d();
                            Point3d pc = new Point3d(pref2.x, pl.y);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pl, pl.move(Vector3d.kXAxis), false, ref s1);

                            vll_fl = new VertexArray(new Vertex(pref2, pc));
                            vll_vl = new VertexArray(vll_fl);
                            vll_fl.append(s1);
                            vll_top = new VertexArray(new Vertex(pref2, pref2.move(new Vector3d(-ax, 0))));
                            vll_bot = new VertexArray(new Vertex(pc, pc.move(new Vector3d(-ax, 0))));
                        }
                    }
                    else if (side == "ARRIVE")
                    {
                        // Arriving at a wall: both girder edges are cut at the vertical x = WALL.
                        if (landing_side == "WALL")
                        {
                            Point3d pw = new Point3d(get_val(parm, landing, "WALL"), 0);

                            Point3d s1 = new Point3d();
                            Point3d s2 = new Point3d();
                            Main.inters(pref2, Main.polar(pref2, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s1);
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s2);
                            vll_fl = new VertexArray(new Vertex(s1, s2));
                        }
                        else if (landing_side == "PLATFORM")
                        {
                            double ceil = get_val(parm, landing, "CEIL");
                            Point3d pc = new Point3d(get_val(parm, landing, "WALL") - dx, -(thick - ceil));
                            // Arriving at a platform uses cut_at_platform with the ceiling corner
                            // pc, as LADDER does below.
                            vll_fl = cut_at_platform(pref2, p_bot, pc, ang, diff);
                        }
                        else if (landing_side == "LANDING")
                        {
                            // Arriving at an intermediate landing: the bottom edge is cut bot + t1
                            // below pref and the top edge bot above that point. The landing beam
                            // runs ax to the right.
                            Point3d pl = pref.move(new Vector3d(0, -(bot + t1)));
                            Point3d s1 = new Point3d();
                            Main.inters(p_bot, Main.polar(p_bot, ang, 1), pl, pl.move(Vector3d.kXAxis), false, ref s1);

                            Point3d pu = s1.move(new Vector3d(0, bot));
                            Point3d s2 = new Point3d();
                            Main.inters(pref2, Main.polar(pref2, ang, 1), pu, pu.move(Vector3d.kXAxis), false, ref s2);

                            vll_fl = new VertexArray(new Vertex(s2, pu));
                            vll_fl.append(s1);
                            vll_vl = new VertexArray(new Vertex(pu, s1));
                            vll_top = new VertexArray(new Vertex(pu, pu.move(new Vector3d(ax, 0))));
                            vll_bot = new VertexArray(new Vertex(s1, s1.move(new Vector3d(ax, 0))));
                        }
                    }
                }
                else if (lead == "STEP")
                {
                    // STEP girders use the flight's BEAM/GIRDER/HEIGHT instead of the entity
                    // defaults.
                    double height = 0;
                    flight.get(new string[] { "BEAM", mounting, "HEIGHT" }, ref height);

                    if (side == "DEPART")
                    {
                        if (landing_side == "WALL")
                        {
                            double floor = get_val(parm, landing, "FLOOR");
                            // With an A step and a floor of at least height + t1, the cut is a
                            // vertical of length height at x = dx, below -t1. Otherwise it is a
                            // horizontal of length height on the floor line, starting at pref2.x.
                            // Example with an A step, height 200 and t1 40: floor 240 takes the
                            // vertical, floor 239 the horizontal.
                            if (is_a_step && floor >= height + t1)
                            {
                                Point3d p1 = new Point3d(0, -t1);
                                Point3d p2 = p1.move(new Vector3d(0, -height));
                                Point3d pd = new Point3d(dx, 0);
                                Point3d p3 = new Point3d(pd.x, p1.y);
                                Point3d p4 = new Point3d(pd.x, p2.y);
                                vll_fl = new VertexArray(new Vertex(p3, p4));
                            }
                            else
                            {
                                Point3d p1 = pref2.move(new Vector3d(height, 0));
                                Point3d pf = new Point3d(0, -floor);
                                Point3d p3 = new Point3d(pref2.x, pf.y);
                                Point3d p4 = new Point3d(p1.x, pf.y);
                                vll_fl = new VertexArray(new Vertex(p3, p4));
                            }
                        }
                        else if (landing_side == "PLATFORM")
                        {
                            double floor = get_val(parm, landing, "FLOOR");
                            double wall = get_val(parm, landing, "WALL");
                            if (is_a_step)
                            {
                                Point3d p1 = new Point3d(0, -t1);
                                Point3d p2 = p1.move(new Vector3d(0, -height));
                                Point3d pd = new Point3d(dx - wall, 0);
                                Point3d p3 = new Point3d(pd.x, p1.y);
                                Point3d p4 = new Point3d(pd.x, p2.y);
                                vll_fl = new VertexArray(new Vertex(p3, p4));
                            }
                            else
                            {
                                Point3d p0 = new Point3d(pref2);
                                Point3d p1 = p0.move(new Vector3d(height, 0));
                                Point3d pf = new Point3d(dx - wall, -floor);
                                Point3d pfb = pf.move(new Vector3d(0, -height));
                                Point3d p3 = new Point3d(p0.x, pf.y);
                                Point3d p4 = new Point3d(p1.x, pfb.y);
                                Point3d p5 = new Point3d(p1.x, pf.y);
                                // When the girder end passes the platform edge (p5 right of pf),
                                // the outline wraps around the edge with an ax ledge. Otherwise it
                                // is a horizontal on the floor line.
                                if (p5.x > pf.x)
                                {
                                    vll_fl = new VertexArray(new Vertex(pf.move(new Vector3d(-ax, 0)), pf));
                                    vll_fl.append(new Point3d(pf.x, p4.y));
                                    vll_fl.append(p4);
                                }
                                else
                                {
                                    vll_fl = new VertexArray(new Vertex(p3, p5));
                                }
                            }
                        }
                        else if (landing_side == "LANDING")
                        {
                            if (is_a_step)
                            {
                                Point3d p1 = new Point3d(0, -t1);
                                Point3d p2 = p1.move(new Vector3d(0, -height));
                                Point3d pd = new Point3d(dx, 0);
                                Point3d p3 = new Point3d(pd.x, p1.y);
                                Point3d p4 = new Point3d(pd.x, p2.y);
                                vll_fl = new VertexArray(new Vertex(p3, p4));
                                vll_vl = new VertexArray(vll_fl);
                                // The landing beam extends 2 * ax to the left from both ends of
                                // the vertical cut.
                                vll_top = new VertexArray(new Vertex(p3, p3.move(new Vector3d(-2 * ax, 0))));
                                vll_bot = new VertexArray(new Vertex(p4, p4.move(new Vector3d(-2 * ax, 0))));
                            }
                            else
                            {
                                Point3d p0 = new Point3d(pref2);
                                Point3d p1 = p0.move(new Vector3d(height, 0));
                                Point3d p2 = p1.move(new Vector3d(0, -height));
                                vll_fl = new VertexArray(new Vertex(p0, p1));
                                vll_vl = new VertexArray(new Vertex(p1, p2));
                                vll_top = new VertexArray(new Vertex(p1, p1.move(new Vector3d(-2 * ax, 0))));
                                vll_bot = new VertexArray(new Vertex(p1, p2));
                                vll_bot.append(p2.move(new Vector3d(-2 * ax, 0)));
                            }
                        }
                    }
                    else if (side == "ARRIVE")
                    {
                        if (landing_side == "WALL")
                        {
                            double wall = get_val(parm, landing, "WALL");
                            // Vertical cut at the wall with an A step or when the wall gap is
                            // below height + t2; otherwise a horizontal at y = 0 from pref2.x.
                            // Example with isAxFix false: wall 250, u 30, height 200 and t2 40
                            // give 220 < 240, so the cut is vertical.
                            if (is_a_step || wall - (isAxFix ? ax_fix - ax : u) < height + t2)
                            {
                                Point3d p1 = pref.move(new Vector3d(0, -t1));
                                Point3d p2 = p1.move(new Vector3d(0, -height));
                                Point3d pw = new Point3d(wall, 0);
                                Point3d p3 = new Point3d(pw.x, p1.y);
                                Point3d p4 = new Point3d(pw.x, p2.y);
                                vll_fl = new VertexArray(new Vertex(p3, p4));
                            }
                            else
                            {
                                Point3d p0 = new Point3d(pref2);
                                Point3d p1 = p0.move(new Vector3d(height, 0));
                                Point3d pz = new Point3d(0, 0);
                                Point3d p3 = new Point3d(p0.x, pz.y);
                                Point3d p4 = new Point3d(p1.x, pz.y);
                                vll_fl = new VertexArray(new Vertex(p3, p4));
                            }
                        }
                        else if (landing_side == "PLATFORM")
                        {
                            if (is_a_step)
                            {
                                double wall = get_val(parm, landing, "WALL");
                                Point3d p1 = pref.move(new Vector3d(0, -t1));
                                Point3d p2 = p1.move(new Vector3d(0, -height));
                                Point3d pw = new Point3d(wall - dx, 0);
                                Point3d p3 = new Point3d(pw.x, p1.y);
                                Point3d p4 = new Point3d(pw.x, p2.y);
                                vll_fl = new VertexArray(new Vertex(p3, p4));
                            }
                            else
                            {
                                double ceil = get_val(parm, landing, "CEIL");
                                Point3d p0 = new Point3d(pref2);
                                Point3d p1 = p0.move(new Vector3d(height, 0));
                                Point3d pc = new Point3d(0, -(thick - ceil));
                                Point3d p3 = new Point3d(p0.x, pc.y);
                                Point3d p4 = new Point3d(p1.x, pc.y);
                                vll_fl = new VertexArray(new Vertex(p3, p4));
                            }
                        }
                        else if (landing_side == "LANDING")
                        {
                            if (is_a_step)
                            {
                                Point3d p1 = pref.move(new Vector3d(0, -t1));
                                Point3d p2 = p1.move(new Vector3d(0, -height));
                                Point3d pd = new Point3d(-dx, 0);
                                Point3d p3 = new Point3d(pd.x, p1.y);
                                Point3d p4 = new Point3d(pd.x, p2.y);
                                vll_fl = new VertexArray(new Vertex(p3, p4));
                                vll_vl = new VertexArray(vll_fl);
                                // Arriving landing beams extend 1.5 * ax to the right, unlike the
                                // 2 * ax used when departing.
                                vll_top = new VertexArray(new Vertex(p3, p3.move(new Vector3d(1.5 * ax, 0))));
                                vll_bot = new VertexArray(new Vertex(p4, p4.move(new Vector3d(1.5 * ax, 0))));
                            }
                            else
                            {
                                Point3d p1 = new Point3d(0, -t1);
                                Point3d p2 = p1.move(new Vector3d(0, -height));
                                Point3d p3 = new Point3d(pref2.x, p2.y);
                                Point3d p4 = p3.move(new Vector3d(height, 0));
                                Point3d p5 = new Point3d(pref2.x, p1.y);
                                vll_fl = new VertexArray(new Vertex(p3, p4));
                                vll_vl = new VertexArray(new Vertex(p5, p3));
                                vll_top = new VertexArray(new Vertex(p5, p5.move(new Vector3d(1.5 * ax, 0))));
                                vll_bot = new VertexArray(new Vertex(p3, p3.move(new Vector3d(1.5 * ax, 0))));
                            }
                        }
                    }
                }
            }
            else if (mounting == "LADDER")
            {
                if (style != "STYLE_01")
                {
                    return null;
                }

                double height = 0;
                double off = 0;
                DtaFilePointer ptrs = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, ename, new string[] { "DEFAULT", "BEAM", mounting });
                if (ptrs != null)
                {
                    ptrs.lobjGet("HEIGHT", ref height);
                    DtaFilePointer.close(ref ptrs);
                }
                flight.get(new string[] { "BEAM", "LADDER", "OFF" }, ref off);

                // Ladder edges are centred on the midpoint of pref and pref2, raised by off plus
                // half height, with the bottom edge height below, the same construction as in
                // cpl_stair_style_cs_vll.
                Point3d p_top = Main.polar(new Vertex(pref, pref2).mid(), ang + pih, off + 0.5 * height);
                Point3d p_bot = Main.polar(p_top, ang - pih, height);

                if (side == "DEPART")
                {
                    if (landing_side == "WALL")
                    {
                        double floor = get_val(parm, landing, "FLOOR");
                        Point3d pf = new Point3d(0, -floor);

                        Point3d s1 = new Point3d();
                        Point3d s2 = new Point3d();
                        Main.inters(pf, pf.move(Vector3d.kXAxis), p_top, Main.polar(p_top, ang, 1), false, ref s1);
                        Main.inters(pf, pf.move(Vector3d.kXAxis), p_bot, Main.polar(p_bot, ang, 1), false, ref s2);
                        vll_fl = new VertexArray(new Vertex(s1, s2));
                    }
                    else if (landing_side == "PLATFORM")
                    {
                        double floor = get_val(parm, landing, "FLOOR");
                        double wall = get_val(parm, landing, "WALL");
                        Point3d pf = new Point3d(dx - wall, -floor);

                        Point3d s1 = new Point3d();
                        Point3d s2 = new Point3d();
                        Main.inters(pf, pf.move(Vector3d.kXAxis), p_top, Main.polar(p_top, ang, 1), false, ref s1);
                        Main.inters(pf, pf.move(Vector3d.kYAxis), p_top, Main.polar(p_top, ang, 1), false, ref s2);
                        // Keeps the lower of the two cuts for each edge.
                        Point3d p_top_cut = new Point3d(s1.y < s2.y ? s1 : s2);

                        Point3d s3 = new Point3d();
                        Point3d s4 = new Point3d();
                        Main.inters(pf, pf.move(Vector3d.kXAxis), p_bot, Main.polar(p_bot, ang, 1), false, ref s3);
                        Main.inters(pf, pf.move(Vector3d.kYAxis), p_bot, Main.polar(p_bot, ang, 1), false, ref s4);
                        Point3d p_bot_cut = new Point3d(s3.y < s4.y ? s3 : s4);

                        if (Math.Abs(p_top_cut.x - p_bot_cut.x) < diff)
                        {
                            vll_fl = new VertexArray(new Vertex(p_top_cut, p_bot_cut));
                        }
                        else if (Math.Abs(p_top_cut.y - p_bot_cut.y) < diff)
                        {
                            vll_fl = new VertexArray(new Vertex(p_top_cut, p_bot_cut));
                        }
                        else
                        {
                            vll_fl = new VertexArray(new Vertex(p_top_cut, pf));
                            vll_fl.append(p_bot_cut);
                        }
                    }
                    else if (landing_side == "LANDING")
                    {
                        double off_landing = off;
                        landing.get(new string[] { "BEAM", "LADDER", "OFF" }, ref off_landing);

                        // The landing ladder's centre sits at -t1/2, raised by the landing's OFF,
                        // which defaults to the flight's.
                        Point3d pl_top = new Point3d(0, -0.5 * t1).move(new Vector3d(0, off_landing + 0.5 * height));
                        Point3d pl_bot = pl_top.move(new Vector3d(0, -height));

                        Point3d s1 = new Point3d();
                        Point3d s2 = new Point3d();
                        Main.inters(pl_top, pl_top.move(Vector3d.kXAxis), p_top, Main.polar(p_top, ang, 1), false, ref s1);
                        Main.inters(pl_bot, pl_bot.move(Vector3d.kXAxis), p_bot, Main.polar(p_bot, ang, 1), false, ref s2);

                        vll_fl = new VertexArray(new Vertex(s1, s2));
                        vll_vl = new VertexArray(vll_fl);
                        vll_top = new VertexArray(new Vertex(s1, pl_top.move(new Vector3d(-2 * ax, 0))));
                        vll_bot = new VertexArray(new Vertex(s2, pl_bot.move(new Vector3d(-2 * ax, 0))));
                    }
                }
                else if (side == "ARRIVE")
                {
                    if (landing_side == "WALL")
                    {
                        double floor = get_val(parm, landing, "FLOOR");
                        double wall = get_val(parm, landing, "WALL");
                        // Arriving at a wall, the cut is the vertical at x = wall - dx on the
                        // floor level.
                        Point3d pw = new Point3d(-(dx - wall), -floor);

                        Point3d s1 = new Point3d();
                        Point3d s2 = new Point3d();
                        Main.inters(p_top, Main.polar(p_top, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s1);
                        Main.inters(p_bot, Main.polar(p_bot, ang, 1), pw, pw.move(Vector3d.kYAxis), false, ref s2);
                        vll_fl = new VertexArray(new Vertex(s1, s2));
                    }
                    else if (landing_side == "PLATFORM")
                    {
                        double wall = get_val(parm, landing, "WALL");
                        double ceil = get_val(parm, landing, "CEIL");
                        Point3d pc = new Point3d(wall - dx, -(thick - ceil));
                        vll_fl = cut_at_platform(p_top, p_bot, pc, ang, diff);
                    }
                    else if (landing_side == "LANDING")
                    {
                        double off_landing = off;
                        landing.get(new string[] { "BEAM", "LADDER", "OFF" }, ref off_landing);

                        Point3d pl_top = new Point3d(0, -0.5 * t1).move(new Vector3d(0, off_landing + 0.5 * height));
                        Point3d pl_bot = pl_top.move(new Vector3d(0, -height));

                        Point3d s1 = new Point3d();
                        Point3d s2 = new Point3d();
                        Main.inters(p_top, Main.polar(p_top, ang, 1), pl_top, pl_top.move(Vector3d.kXAxis), false, ref s1);
                        Main.inters(p_bot, Main.polar(p_bot, ang, 1), pl_bot, pl_bot.move(Vector3d.kXAxis), false, ref s2);

                        vll_fl = new VertexArray(new Vertex(s1, s2));
                        vll_vl = new VertexArray(vll_fl);
                        vll_top = new VertexArray(new Vertex(s1, pl_top.move(new Vector3d(2 * ax, 0))));
                        vll_bot = new VertexArray(new Vertex(s2, pl_bot.move(new Vector3d(2 * ax, 0))));
                    }
                }
            }

            // Every branch that builds nothing leaves vll_fl null, including unknown mountings,
            // sides, leads and landing types.
            if (vll_fl == null)
            {
                return null;
            }

            // The LANDING entries are set even when null; only the branches for intermediate
            // landings fill them.
            DataItem rslt = new DataItem();
            rslt.set(new string[] { "FLIGHT", mounting }, vll_fl);
            rslt.set(new string[] { "LANDING", "VL" }, vll_vl);
            rslt.set(new string[] { "LANDING", "TOP" }, vll_top);
            rslt.set(new string[] { "LANDING", "BOT" }, vll_bot);

            return rslt;
        }

        /// <summary>
        /// Cuts two parallel edges at the corner pl2x. Each edge is intersected with the vertical
        /// and the horizontal through pl2x, and the two points are sorted along ang; the second is
        /// kept. Equal x or equal y within diff gives a straight cut; otherwise the path turns at
        /// pl2x.
        /// </summary>
        private static VertexArray cut_at_platform(Point3d pf_top, Point3d pf_bot, Point3d pl2x, double ang, double diff)
        {
            Point3d s1 = new Point3d();
            Point3d s2 = new Point3d();
            Main.inters(pf_top, Main.polar(pf_top, ang, 1), pl2x, pl2x.move(Vector3d.kYAxis), false, ref s1);
            Main.inters(pf_top, Main.polar(pf_top, ang, 1), pl2x, pl2x.move(Vector3d.kXAxis), false, ref s2);

            Point3dArray vllpt_pl2 = new Point3dArray();
            vllpt_pl2.append(s1);
            vllpt_pl2.append(s2);
            // Sorting along the flight direction makes index 1 the crossing further along the
            // edge.
            vllpt_pl2.sort(ang);
            Point3d pp_out_top = vllpt_pl2.getPt(1);

            Point3d s3 = new Point3d();
            Point3d s4 = new Point3d();
            Main.inters(pf_bot, Main.polar(pf_bot, ang, 1), pl2x, pl2x.move(Vector3d.kYAxis), false, ref s3);
            Main.inters(pf_bot, Main.polar(pf_bot, ang, 1), pl2x, pl2x.move(Vector3d.kXAxis), false, ref s4);

            Point3dArray vllpt_pl = new Point3dArray();
            vllpt_pl.append(s3);
            vllpt_pl.append(s4);
            vllpt_pl.sort(ang);
            Point3d pp_out_bot = vllpt_pl.getPt(1);

            VertexArray vll_path = null;
            if (Math.Abs(pp_out_top.x - pp_out_bot.x) < diff)
            {
                vll_path = new VertexArray(new Vertex(pp_out_top, pp_out_bot));
            }
            else if (Math.Abs(pp_out_top.y - pp_out_bot.y) < diff)
            {
                vll_path = new VertexArray(new Vertex(pp_out_top, pp_out_bot));
            }
            else
            {
                vll_path = new VertexArray(new Vertex(pp_out_top, pl2x));
                vll_path.append(pp_out_bot);
            }

            return vll_path;
        }

        /// <summary>
        /// Reads a numeric PARM entry with a fallback. A missing PARM, a non-directory PARM or an
        /// absent key gives f_top, and a number is returned as is. The string FROMSTRING also gives
        /// f_top. Example: DTOP 25.0 returns 25.0, while DTOP FROMSTRING or no DTOP returns the
        /// beam's top passed as f_top.
        /// </summary>
        private static double get_val(DataItem parm, string key, double f_top)
        {
            double result = 0.0;

            string key_exp = "";

            bool is_dir = !(parm is null) && parm.isDir();

            // The absent-key test comes first, so a key that exists only as a string goes on to
            // the FROMSTRING check.
            if (!is_dir || parm.get(key) is null)
            {
                result = f_top;
            }
            else if (!parm.get(key, ref result))
            {
                if (parm.get(key, ref key_exp) && key_exp == "FROMSTRING")
                {
                    result = f_top;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads a landing dimension unless PARM switches it off. An absent or non-zero
        /// IS_&lt;key&gt; keeps the landing value, while IS_&lt;key&gt; 0 or a null landing gives
        /// 0.0. Example: IS_FLOOR 0 with landing FLOOR 120 returns 0.0; without IS_FLOOR it returns
        /// 120.
        /// </summary>
        public static double get_val(DataItem parm, DataItem landing, string key)
        {
            double parm_side = 0.0;

            bool parm_is_valid = true;
            bool is_dir = !(parm is null) && parm.isDir();
            if (is_dir)
            {
                int is_p = 1;
                // is_p starts at 1, so only a readable IS_<key> equal to 0 marks the value as
                // switched off.
                parm_is_valid = !parm.get("IS_" + key, ref is_p) || is_p != 0;
            }

            if (parm_is_valid && !(landing is null))
            {
                landing.get(key, ref parm_side);
            }

            return parm_side;
        }

        #endregion
        #region Windows Form Designer generated code
        ///
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StairStyleEditDlg));
            this.img_dp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.parm5_panel = new System.Windows.Forms.Panel();
            this.toggle5_txt_lbl = new System.Windows.Forms.Label();
            this.toggle5_chk = new System.Windows.Forms.CheckBox();
            this.parm5_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.parm5_txt_lbl = new System.Windows.Forms.Label();
            this.parm4_panel = new System.Windows.Forms.Panel();
            this.toggle4_txt_lbl = new System.Windows.Forms.Label();
            this.toggle4_chk = new System.Windows.Forms.CheckBox();
            this.parm4_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.parm4_txt_lbl = new System.Windows.Forms.Label();
            this.parm3_panel = new System.Windows.Forms.Panel();
            this.toggle3_txt_lbl = new System.Windows.Forms.Label();
            this.toggle3_chk = new System.Windows.Forms.CheckBox();
            this.parm3_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.parm3_txt_lbl = new System.Windows.Forms.Label();
            this.parm2_panel = new System.Windows.Forms.Panel();
            this.toggle2_txt_lbl = new System.Windows.Forms.Label();
            this.toggle2_chk = new System.Windows.Forms.CheckBox();
            this.parm2_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.parm2_txt_lbl = new System.Windows.Forms.Label();
            this.parm1_panel = new System.Windows.Forms.Panel();
            this.toggle1_txt_lbl = new System.Windows.Forms.Label();
            this.toggle1_chk = new System.Windows.Forms.CheckBox();
            this.parm1_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.parm1_txt_lbl = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.toggle12_panel = new System.Windows.Forms.Panel();
            this.toggle12_chk = new System.Windows.Forms.CheckBox();
            this.toggle12_txt_lbl = new System.Windows.Forms.Label();
            this.toggle11_panel = new System.Windows.Forms.Panel();
            this.toggle11_chk = new System.Windows.Forms.CheckBox();
            this.toggle11_txt_lbl = new System.Windows.Forms.Label();
            this.toggle10_panel = new System.Windows.Forms.Panel();
            this.toggle10_chk = new System.Windows.Forms.CheckBox();
            this.toggle10_txt_lbl = new System.Windows.Forms.Label();
            this.error_panel = new System.Windows.Forms.Panel();
            this.error_msg_lbl = new System.Windows.Forms.Label();
            this.error_pb = new System.Windows.Forms.PictureBox();
            this.path_txt_lbl = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_dp)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.gb1.SuspendLayout();
            this.parm5_panel.SuspendLayout();
            this.parm4_panel.SuspendLayout();
            this.parm3_panel.SuspendLayout();
            this.parm2_panel.SuspendLayout();
            this.parm1_panel.SuspendLayout();
            this.gb2.SuspendLayout();
            this.toggle12_panel.SuspendLayout();
            this.toggle11_panel.SuspendLayout();
            this.toggle10_panel.SuspendLayout();
            this.error_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(589, 381);
            this.panel4.TabIndex = 0;
            // 
            // img_dp
            // 
            this.img_dp.Anchor = ((System.Windows.Forms.AnchorStyles)
                (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right));
            this.img_dp.BackColor = System.Drawing.SystemColors.Control;
            this.img_dp.Cursor = System.Windows.Forms.Cursors.Default;
            this.img_dp.Location = new System.Drawing.Point(12, 12);
            this.img_dp.MinimumSize = new System.Drawing.Size(386, 349);
            this.img_dp.Name = "img_dp";
            this.img_dp.Size = new System.Drawing.Size(386, 363);
            this.img_dp.TabIndex = 1;
            this.img_dp.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.gb1);
            this.flowLayoutPanel1.Controls.Add(this.gb2);
            this.flowLayoutPanel1.Controls.Add(this.error_panel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(405, 55);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(414, 320);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // gb1
            // 
            this.gb1.AutoSize = true;
            this.gb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb1.Controls.Add(this.parm5_panel);
            this.gb1.Controls.Add(this.parm4_panel);
            this.gb1.Controls.Add(this.parm3_panel);
            this.gb1.Controls.Add(this.parm2_panel);
            this.gb1.Controls.Add(this.parm1_panel);
            this.gb1.Location = new System.Drawing.Point(3, 3);
            this.gb1.Name = "gb1";
            this.gb1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.gb1.Size = new System.Drawing.Size(402, 165);
            this.gb1.TabIndex = 0;
            this.gb1.TabStop = false;
            this.gb1.Text = "Parameter";
            // 
            // parm5_panel
            // 
            this.parm5_panel.Controls.Add(this.toggle5_txt_lbl);
            this.parm5_panel.Controls.Add(this.toggle5_chk);
            this.parm5_panel.Controls.Add(this.parm5_tb);
            this.parm5_panel.Controls.Add(this.parm5_txt_lbl);
            this.parm5_panel.Location = new System.Drawing.Point(6, 127);
            this.parm5_panel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.parm5_panel.Name = "parm5_panel";
            this.parm5_panel.Size = new System.Drawing.Size(390, 25);
            this.parm5_panel.TabIndex = 28;
            // 
            // toggle5_txt_lbl
            // 
            this.toggle5_txt_lbl.AutoSize = true;
            this.toggle5_txt_lbl.Location = new System.Drawing.Point(289, 4);
            this.toggle5_txt_lbl.Name = "toggle5_txt_lbl";
            this.toggle5_txt_lbl.Size = new System.Drawing.Size(46, 13);
            this.toggle5_txt_lbl.TabIndex = 3;
            this.toggle5_txt_lbl.Text = "Toggle5";
            // 
            // toggle5_chk
            // 
            this.toggle5_chk.AutoSize = true;
            this.toggle5_chk.Location = new System.Drawing.Point(268, 4);
            this.toggle5_chk.Name = "toggle5_chk";
            this.toggle5_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle5_chk.TabIndex = 2;
            this.toggle5_chk.UseVisualStyleBackColor = true;
            this.toggle5_chk.CheckedChanged += new System.EventHandler(this.toggle5_chk_CheckedChanged);
            // 
            // parm5_tb
            // 
            this.parm5_tb.Location = new System.Drawing.Point(174, 2);
            this.parm5_tb.Name = "parm5_tb";
            this.parm5_tb.Size = new System.Drawing.Size(75, 20);
            this.parm5_tb.TabIndex = 1;
            this.parm5_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.parm5_tb.Validating += new System.ComponentModel.CancelEventHandler(this.parm5_tb_Validating);
            // 
            // parm5_txt_lbl
            // 
            this.parm5_txt_lbl.AutoSize = true;
            this.parm5_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.parm5_txt_lbl.Name = "parm5_txt_lbl";
            this.parm5_txt_lbl.Size = new System.Drawing.Size(37, 13);
            this.parm5_txt_lbl.TabIndex = 0;
            this.parm5_txt_lbl.Text = "Parm5";
            // 
            // parm4_panel
            // 
            this.parm4_panel.Controls.Add(this.toggle4_txt_lbl);
            this.parm4_panel.Controls.Add(this.toggle4_chk);
            this.parm4_panel.Controls.Add(this.parm4_tb);
            this.parm4_panel.Controls.Add(this.parm4_txt_lbl);
            this.parm4_panel.Location = new System.Drawing.Point(6, 99);
            this.parm4_panel.Name = "parm4_panel";
            this.parm4_panel.Size = new System.Drawing.Size(390, 25);
            this.parm4_panel.TabIndex = 27;
            // 
            // toggle4_txt_lbl
            // 
            this.toggle4_txt_lbl.AutoSize = true;
            this.toggle4_txt_lbl.Location = new System.Drawing.Point(289, 4);
            this.toggle4_txt_lbl.Name = "toggle4_txt_lbl";
            this.toggle4_txt_lbl.Size = new System.Drawing.Size(46, 13);
            this.toggle4_txt_lbl.TabIndex = 3;
            this.toggle4_txt_lbl.Text = "Toggle4";
            // 
            // toggle4_chk
            // 
            this.toggle4_chk.AutoSize = true;
            this.toggle4_chk.Location = new System.Drawing.Point(268, 4);
            this.toggle4_chk.Name = "toggle4_chk";
            this.toggle4_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle4_chk.TabIndex = 2;
            this.toggle4_chk.UseVisualStyleBackColor = true;
            this.toggle4_chk.CheckedChanged += new System.EventHandler(this.toggle4_chk_CheckedChanged);
            // 
            // parm4_tb
            // 
            this.parm4_tb.Location = new System.Drawing.Point(174, 2);
            this.parm4_tb.Name = "parm4_tb";
            this.parm4_tb.Size = new System.Drawing.Size(75, 20);
            this.parm4_tb.TabIndex = 1;
            this.parm4_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.parm4_tb.Validating += new System.ComponentModel.CancelEventHandler(this.parm4_tb_Validating);
            // 
            // parm4_txt_lbl
            // 
            this.parm4_txt_lbl.AutoSize = true;
            this.parm4_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.parm4_txt_lbl.Name = "parm4_txt_lbl";
            this.parm4_txt_lbl.Size = new System.Drawing.Size(37, 13);
            this.parm4_txt_lbl.TabIndex = 0;
            this.parm4_txt_lbl.Text = "Parm4";
            // 
            // parm3_panel
            // 
            this.parm3_panel.Controls.Add(this.toggle3_txt_lbl);
            this.parm3_panel.Controls.Add(this.toggle3_chk);
            this.parm3_panel.Controls.Add(this.parm3_tb);
            this.parm3_panel.Controls.Add(this.parm3_txt_lbl);
            this.parm3_panel.Location = new System.Drawing.Point(6, 71);
            this.parm3_panel.Name = "parm3_panel";
            this.parm3_panel.Size = new System.Drawing.Size(390, 25);
            this.parm3_panel.TabIndex = 26;
            // 
            // toggle3_txt_lbl
            // 
            this.toggle3_txt_lbl.AutoSize = true;
            this.toggle3_txt_lbl.Location = new System.Drawing.Point(289, 4);
            this.toggle3_txt_lbl.Name = "toggle3_txt_lbl";
            this.toggle3_txt_lbl.Size = new System.Drawing.Size(46, 13);
            this.toggle3_txt_lbl.TabIndex = 3;
            this.toggle3_txt_lbl.Text = "Toggle3";
            // 
            // toggle3_chk
            // 
            this.toggle3_chk.AutoSize = true;
            this.toggle3_chk.Location = new System.Drawing.Point(268, 4);
            this.toggle3_chk.Name = "toggle3_chk";
            this.toggle3_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle3_chk.TabIndex = 2;
            this.toggle3_chk.UseVisualStyleBackColor = true;
            this.toggle3_chk.CheckedChanged += new System.EventHandler(this.toggle3_chk_CheckedChanged);
            // 
            // parm3_tb
            // 
            this.parm3_tb.Location = new System.Drawing.Point(174, 2);
            this.parm3_tb.Name = "parm3_tb";
            this.parm3_tb.Size = new System.Drawing.Size(75, 20);
            this.parm3_tb.TabIndex = 1;
            this.parm3_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.parm3_tb.Validating += new System.ComponentModel.CancelEventHandler(this.parm3_tb_Validating);
            // 
            // parm3_txt_lbl
            // 
            this.parm3_txt_lbl.AutoSize = true;
            this.parm3_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.parm3_txt_lbl.Name = "parm3_txt_lbl";
            this.parm3_txt_lbl.Size = new System.Drawing.Size(37, 13);
            this.parm3_txt_lbl.TabIndex = 0;
            this.parm3_txt_lbl.Text = "Parm3";
            // 
            // parm2_panel
            // 
            this.parm2_panel.Controls.Add(this.toggle2_txt_lbl);
            this.parm2_panel.Controls.Add(this.toggle2_chk);
            this.parm2_panel.Controls.Add(this.parm2_tb);
            this.parm2_panel.Controls.Add(this.parm2_txt_lbl);
            this.parm2_panel.Location = new System.Drawing.Point(6, 42);
            this.parm2_panel.Name = "parm2_panel";
            this.parm2_panel.Size = new System.Drawing.Size(390, 25);
            this.parm2_panel.TabIndex = 25;
            // 
            // toggle2_txt_lbl
            // 
            this.toggle2_txt_lbl.AutoSize = true;
            this.toggle2_txt_lbl.Location = new System.Drawing.Point(289, 4);
            this.toggle2_txt_lbl.Name = "toggle2_txt_lbl";
            this.toggle2_txt_lbl.Size = new System.Drawing.Size(46, 13);
            this.toggle2_txt_lbl.TabIndex = 3;
            this.toggle2_txt_lbl.Text = "Toggle2";
            // 
            // toggle2_chk
            // 
            this.toggle2_chk.AutoSize = true;
            this.toggle2_chk.Location = new System.Drawing.Point(268, 4);
            this.toggle2_chk.Name = "toggle2_chk";
            this.toggle2_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle2_chk.TabIndex = 2;
            this.toggle2_chk.UseVisualStyleBackColor = true;
            this.toggle2_chk.CheckedChanged += new System.EventHandler(this.toggle2_chk_CheckedChanged);
            // 
            // parm2_tb
            // 
            this.parm2_tb.Location = new System.Drawing.Point(174, 2);
            this.parm2_tb.Name = "parm2_tb";
            this.parm2_tb.Size = new System.Drawing.Size(75, 20);
            this.parm2_tb.TabIndex = 1;
            this.parm2_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.parm2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.parm2_tb_Validating);
            // 
            // parm2_txt_lbl
            // 
            this.parm2_txt_lbl.AutoSize = true;
            this.parm2_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.parm2_txt_lbl.Name = "parm2_txt_lbl";
            this.parm2_txt_lbl.Size = new System.Drawing.Size(37, 13);
            this.parm2_txt_lbl.TabIndex = 0;
            this.parm2_txt_lbl.Text = "Parm2";
            // 
            // parm1_panel
            // 
            this.parm1_panel.Controls.Add(this.toggle1_txt_lbl);
            this.parm1_panel.Controls.Add(this.toggle1_chk);
            this.parm1_panel.Controls.Add(this.parm1_tb);
            this.parm1_panel.Controls.Add(this.parm1_txt_lbl);
            this.parm1_panel.Location = new System.Drawing.Point(6, 14);
            this.parm1_panel.Name = "parm1_panel";
            this.parm1_panel.Size = new System.Drawing.Size(390, 25);
            this.parm1_panel.TabIndex = 24;
            // 
            // toggle1_txt_lbl
            // 
            this.toggle1_txt_lbl.AutoSize = true;
            this.toggle1_txt_lbl.Location = new System.Drawing.Point(289, 4);
            this.toggle1_txt_lbl.Name = "toggle1_txt_lbl";
            this.toggle1_txt_lbl.Size = new System.Drawing.Size(46, 13);
            this.toggle1_txt_lbl.TabIndex = 3;
            this.toggle1_txt_lbl.Text = "Toggle1";
            // 
            // toggle1_chk
            // 
            this.toggle1_chk.AutoSize = true;
            this.toggle1_chk.Location = new System.Drawing.Point(268, 4);
            this.toggle1_chk.Name = "toggle1_chk";
            this.toggle1_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle1_chk.TabIndex = 2;
            this.toggle1_chk.UseVisualStyleBackColor = true;
            this.toggle1_chk.CheckedChanged += new System.EventHandler(this.toggle1_chk_CheckedChanged);
            // 
            // parm1_tb
            // 
            this.parm1_tb.Location = new System.Drawing.Point(174, 2);
            this.parm1_tb.Name = "parm1_tb";
            this.parm1_tb.Size = new System.Drawing.Size(75, 20);
            this.parm1_tb.TabIndex = 1;
            this.parm1_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.parm1_tb.Validating += new System.ComponentModel.CancelEventHandler(this.parm1_tb_Validating);
            // 
            // parm1_txt_lbl
            // 
            this.parm1_txt_lbl.AutoSize = true;
            this.parm1_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.parm1_txt_lbl.Name = "parm1_txt_lbl";
            this.parm1_txt_lbl.Size = new System.Drawing.Size(37, 13);
            this.parm1_txt_lbl.TabIndex = 0;
            this.parm1_txt_lbl.Text = "Parm1";
            // 
            // gb2
            // 
            this.gb2.AutoSize = true;
            this.gb2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb2.Controls.Add(this.toggle12_panel);
            this.gb2.Controls.Add(this.toggle11_panel);
            this.gb2.Controls.Add(this.toggle10_panel);
            this.gb2.Location = new System.Drawing.Point(3, 174);
            this.gb2.Name = "gb2";
            this.gb2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.gb2.Size = new System.Drawing.Size(402, 110);
            this.gb2.TabIndex = 1;
            this.gb2.TabStop = false;
            this.gb2.Text = "Schalter";
            // 
            // toggle12_panel
            // 
            this.toggle12_panel.Controls.Add(this.toggle12_chk);
            this.toggle12_panel.Controls.Add(this.toggle12_txt_lbl);
            this.toggle12_panel.Location = new System.Drawing.Point(6, 72);
            this.toggle12_panel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.toggle12_panel.Name = "toggle12_panel";
            this.toggle12_panel.Size = new System.Drawing.Size(390, 25);
            this.toggle12_panel.TabIndex = 27;
            // 
            // toggle12_chk
            // 
            this.toggle12_chk.AutoSize = true;
            this.toggle12_chk.Location = new System.Drawing.Point(142, 5);
            this.toggle12_chk.Name = "toggle12_chk";
            this.toggle12_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle12_chk.TabIndex = 1;
            this.toggle12_chk.UseVisualStyleBackColor = true;
            this.toggle12_chk.CheckedChanged += new System.EventHandler(this.toggle12_chk_CheckedChanged);
            // 
            // toggle12_txt_lbl
            // 
            this.toggle12_txt_lbl.AutoSize = true;
            this.toggle12_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.toggle12_txt_lbl.Name = "toggle12_txt_lbl";
            this.toggle12_txt_lbl.Size = new System.Drawing.Size(48, 13);
            this.toggle12_txt_lbl.TabIndex = 0;
            this.toggle12_txt_lbl.Text = "toggle12";
            // 
            // toggle11_panel
            // 
            this.toggle11_panel.Controls.Add(this.toggle11_chk);
            this.toggle11_panel.Controls.Add(this.toggle11_txt_lbl);
            this.toggle11_panel.Location = new System.Drawing.Point(6, 44);
            this.toggle11_panel.Name = "toggle11_panel";
            this.toggle11_panel.Size = new System.Drawing.Size(390, 25);
            this.toggle11_panel.TabIndex = 26;
            // 
            // toggle11_txt_lbl
            // 
            this.toggle11_txt_lbl.AutoSize = true;
            this.toggle11_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.toggle11_txt_lbl.Name = "toggle11_txt_lbl";
            this.toggle11_txt_lbl.Size = new System.Drawing.Size(48, 13);
            this.toggle11_txt_lbl.TabIndex = 0;
            this.toggle11_txt_lbl.Text = "toggle11";
            // 
            // toggle11_chk
            // 
            this.toggle11_chk.AutoSize = true;
            this.toggle11_chk.Location = new System.Drawing.Point(142, 3);
            this.toggle11_chk.Name = "toggle11_chk";
            this.toggle11_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle11_chk.TabIndex = 1;
            this.toggle11_chk.UseVisualStyleBackColor = true;
            this.toggle11_chk.CheckedChanged += new System.EventHandler(this.toggle11_chk_CheckedChanged);
            // 
            // toggle10_panel
            // 
            this.toggle10_panel.Controls.Add(this.toggle10_chk);
            this.toggle10_panel.Controls.Add(this.toggle10_txt_lbl);
            this.toggle10_panel.Location = new System.Drawing.Point(6, 16);
            this.toggle10_panel.Name = "toggle10_panel";
            this.toggle10_panel.Size = new System.Drawing.Size(390, 25);
            this.toggle10_panel.TabIndex = 25;
            // 
            // toggle10_chk
            // 
            this.toggle10_chk.AutoSize = true;
            this.toggle10_chk.Location = new System.Drawing.Point(142, 5);
            this.toggle10_chk.Name = "toggle10_chk";
            this.toggle10_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle10_chk.TabIndex = 1;
            this.toggle10_chk.UseVisualStyleBackColor = true;
            this.toggle10_chk.CheckedChanged += new System.EventHandler(this.toggle10_chk_CheckedChanged);
            // 
            // toggle10_txt_lbl
            // 
            this.toggle10_txt_lbl.AutoSize = true;
            this.toggle10_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.toggle10_txt_lbl.Name = "toggle10_txt_lbl";
            this.toggle10_txt_lbl.Size = new System.Drawing.Size(48, 13);
            this.toggle10_txt_lbl.TabIndex = 0;
            this.toggle10_txt_lbl.Text = "toggle10";
            // 
            // error_panel
            // 
            this.error_panel.Controls.Add(this.error_msg_lbl);
            this.error_panel.Controls.Add(this.error_pb);
            this.error_panel.Location = new System.Drawing.Point(3, 290);
            this.error_panel.Name = "error_panel";
            this.error_panel.Size = new System.Drawing.Size(407, 22);
            this.error_panel.TabIndex = 2;
            // 
            // error_msg_lbl
            // 
            this.error_msg_lbl.AutoSize = true;
            this.error_msg_lbl.Location = new System.Drawing.Point(23, 5);
            this.error_msg_lbl.Name = "error_msg_lbl";
            this.error_msg_lbl.Size = new System.Drawing.Size(44, 13);
            this.error_msg_lbl.TabIndex = 0;
            this.error_msg_lbl.Text = "warning";
            // 
            // error_pb
            // 
            this.error_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_pb.Image = ((System.Drawing.Image)(QuavaNorSharp.Properties.Resources.Attention));
            this.error_pb.Location = new System.Drawing.Point(3, 4);
            this.error_pb.Name = "error_pb";
            this.error_pb.Size = new System.Drawing.Size(14, 14);
            this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_pb.TabIndex = 20;
            this.error_pb.TabStop = false;
            // 
            // path_txt_lbl
            // 
            this.path_txt_lbl.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.path_txt_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point
                , ((byte)(0)));
            this.path_txt_lbl.Location = new System.Drawing.Point(404, 12);
            this.path_txt_lbl.Name = "path_txt_lbl";
            this.path_txt_lbl.Size = new System.Drawing.Size(415, 40);
            this.path_txt_lbl.TabIndex = 1;
            this.path_txt_lbl.Text = "description";
            // 
            // StairStyleEditDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 413);
            this.Controls.Add(this.img_dp);
            this.Controls.Add(this.path_txt_lbl);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(842, 438);
            this.Name = "AthStairStyleEditDlg";
            this.Text = "Parameter Stil";
            this.Controls.SetChildIndex(flowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.path_txt_lbl, 0);
            this.Controls.SetChildIndex(this.img_dp, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.img_dp)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.parm5_panel.ResumeLayout(false);
            this.parm5_panel.PerformLayout();
            this.parm4_panel.ResumeLayout(false);
            this.parm4_panel.PerformLayout();
            this.parm3_panel.ResumeLayout(false);
            this.parm3_panel.PerformLayout();
            this.parm2_panel.ResumeLayout(false);
            this.parm2_panel.PerformLayout();
            this.parm1_panel.ResumeLayout(false);
            this.parm1_panel.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.toggle12_panel.ResumeLayout(false);
            this.toggle12_panel.PerformLayout();
            this.toggle11_panel.ResumeLayout(false);
            this.toggle11_panel.PerformLayout();
            this.toggle10_panel.ResumeLayout(false);
            this.toggle10_panel.PerformLayout();
            this.error_panel.ResumeLayout(false);
            this.error_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }

}
