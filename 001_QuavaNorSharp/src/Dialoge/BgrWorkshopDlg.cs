/*
 * Shows and edits the settings for an assembly extract: which orders are evaluated, the output
 * target, and the workshop drawing options. All state lives in the configuration tree reached
 * through Main.cfgGet, cfgSet and cfgDir: settings under "*BGR_EXT*", the assembly's orders under
 * "*BGR_ORDER*" and positions under "*BGR_CPOS*". DlgInit applies control texts, then defaults()
 * fills the evaluation lists and target radios, and drawing_defaults() fills template, layout and
 * scale. Each handler returns while m_defaults_is_running is set, writes one value, and then
 * usually calls defaults() or drawing_defaults() so the controls follow the stored state. List box
 * indices are mapped back through sorted arrays that each handler rebuilds the same way the fill
 * code built them.
 */
namespace QuavaNorSharp.Dialoge
{
    using QuavaNorSharp.Basics;
    using Cpl_Net;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using Color = System.Drawing.Color;
    using System.Linq;
    using System.Windows.Forms;

    public class BgrWorkshopDlg : CplForm
    {
        #region Fields 

        /// <summary>
        /// Raised by defaults() only around its SetSelected loops. Only the two list box handlers
        /// check it, so that selecting rows one by one from code does not store a partial
        /// selection.
        /// </summary>
        private bool m_action_is_running;
        /// <summary>
        /// Dispose disposes this only when it is not null. InitializeComponent here never creates
        /// it.
        /// </summary>
        private IContainer components;
        private GroupBox gb1;
        private GroupBox gb10;
        private GroupBox gb11;
        private GroupBox gb12;
        private GroupBox gb13;
        private GroupBox gb5;
        private GroupBox gb6;
        private Label lbl;
        /// <summary>
        /// Stacks panel6, which holds the dimension and label checkboxes, above the popup,
        /// top-down.
        /// </summary>
        private QuavaNorSharp.Controls.CplFlowLayoutForPopup peldetroFlowLayoutForPopup1;
        /// <summary>
        /// Its InternalGroupBox holds the drawing section: template, layout, scale, save options
        /// and the attribute button. Expand and Collapse follow the stored "*BGR_EXT*" MODE.
        /// </summary>
        private QuavaNorSharp.Controls.CplModalPopup peldetroModalPopup1;
        /// <summary>
        /// The three target radios correspond to the stored TARGET values "DRAWING", "UCS" and
        /// "WCS". defaults() checks one of them from the stored value.
        /// </summary>
        private RadioButton wblock_radio;
        private RadioButton ucs_radio;
        private RadioButton wcs_radio;
        /// <summary>
        /// Filled by drawing_defaults() with the template's layouts in their returned order, so
        /// SelectedIndex indexes that same layout array.
        /// </summary>
        private ComboBox layouts_cb;
        /// <summary>
        /// Shows the path that belongs to the current template key.
        /// </summary>
        private QuavaNorSharp.Controls.CplScrollLabel dwt_path_lbl;
        /// <summary>
        /// Rows are the template keys in key-list order with the "peldetro_work" part removed, so
        /// SelectedIndex is an index into the key list.
        /// </summary>
        private ComboBox dwt_cb;
        private Panel panel6;

        #endregion Fields 

        #region Constructors 

        public BgrWorkshopDlg()
        {
            this.InitializeComponent();
            // Set only after InitializeComponent, once every control field has been assigned.
            this.m_isInitialized = true;
        }

        #endregion Constructors 

        #region Methods 

        // Protected Methods 

        /// <summary>
        /// Verwendete Ressourcen freigeben.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose (disposing true). base.Dispose
            // runs in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Public Methods 

        /// <summary>
        /// Initialisieren des Dialoges
        /// </summary>
        public override void DlgInit()
        {
            // The message key and the fallback title are passed together. m_helpTopic and m_bez
            // are set before any control is filled.
            this.setFormText("PELDETRO_BGR_150", "Auszug Baugruppe");
            this.m_helpTopic = "~_BGR_WORKSHOP";
            this.m_bez = "BGR_WORKSHOP";

            // Control texts are registered and applied before defaults() fills lists and
            // selections.
            this.setRscMAP();

            // defaults() already runs drawing_defaults() when MODE is "DRAWING". The call below
            // runs it again in every case, so the drawing controls are filled even while the
            // section is collapsed.
            this.defaults();

            this.drawing_defaults();
        }

        // Private Methods 

        private void att_attach_btn_Click(object sender, EventArgs e)
        {
            // Every handler in this class starts with this guard, so value changes made by
            // defaults() or drawing_defaults() do not write back into the configuration.
            if (this.m_defaults_is_running)
            {
                return;
            }

            // Opens the attribute assignment dialog modally for the "*BGR_EXT*" scope. The
            // ShowDialog result is not read here.
            BarWorkshopAttDlg dlg = new BarWorkshopAttDlg("*BGR_EXT*");
            dlg.ShowDialog();
        }

        /// <summary>
        /// Toggles the workshop drawing section. Only a stored mode of exactly "MAIN" expands it
        /// and switches to "DRAWING"; any other or empty value collapses it and switches to "MAIN".
        /// </summary>
        private void peldetroModalPopup1_InternalButton_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            string sDrawMode = "";
            // If MODE is not stored, sDrawMode stays empty, so the else branch stores "MAIN" and
            // collapses the section.
            Main.cfgGet(new object[] { "*BGR_EXT*", "MODE" }, ref sDrawMode);
            if (sDrawMode == "MAIN")
            {
                Main.cfgSet(new object[] { "*BGR_EXT*", "MODE" }, "DRAWING");

                this.peldetroModalPopup1.Expand();

                // Only expanding refreshes the drawing controls. Collapsing leaves their contents
                // as they were.
                this.drawing_defaults();
            }
            else
            {
                Main.cfgSet(new object[] { "*BGR_EXT*", "MODE" }, "MAIN");

                this.peldetroModalPopup1.Collapse();
            }
        }

        /// <summary>
        /// Rebuilds the order list shown in bgr_list_lb and stores the orders at the selected
        /// indices as ACT_ORDER. It then runs defaults() so that dependent lists and controls
        /// follow the new selection.
        /// </summary>
        private void bgr_list_lb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // defaults() itself selects rows in this list box. Because m_action_is_running is
            // raised around those SetSelected calls, the handler ignores them and does not store a
            // partial selection after each single row.
            if (this.m_defaults_is_running || this.m_action_is_running)
            {
                return;
            }

            bool isObject = false;
            bool isUuid = false;
            Ename bgr_ent = new Ename();
            string sUuid = "";

            // cfgDir fills this with the keys below "*BGR_ORDER*". It stays an empty array if
            // there are none.
            object[] oBgrOrderKeys = new object[0];
            Main.cfgDir("*BGR_ORDER*", ref oBgrOrderKeys);
            if (oBgrOrderKeys.Length > 0)
            {
                // Under *BGR_ORDER*, only the first key is read. If it is a string, the assembly
                // is treated as identified by a UUID; any other value is cast to Ename. If there
                // are no keys, neither flag is set, and the order list stays empty in item mode.
                if ((oBgrOrderKeys[0].GetType() == typeof(string)))
                {
                    sUuid = (string)oBgrOrderKeys[0];
                    isObject = false;
                    isUuid = true;
                }
                else
                {
                    bgr_ent = (Ename)oBgrOrderKeys[0];
                    isObject = true;
                    isUuid = false;
                }
            }

            object[] oOrders = new object[0];
            string sEvalMode = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "EVAL_MODE" }, ref sEvalMode);
            // Only the exact value "POSITION" selects this branch. Any other value, empty
            // included, rebuilds the list from the assembly's own orders.
            if (sEvalMode == "POSITION")
            {
                string[] sOrderCpos = new string[0];
                // These are the positions defaults() last wrote back. If none are stored, the loop
                // below adds nothing and oOrders stays empty.
                Main.cfgGet(new object[] { "*BGR_EXT*", "ACT_CPOS" }, ref sOrderCpos);

                object[] oTags = new object[0];
                Main.cfgDir("*BGR_CPOS*", ref oTags);
                // This sorted copy of the position keys is not used later in this handler.
                if (oTags.Length > 0)
                {
                    Array.Sort(oTags);
                }

                foreach (string cpos in sOrderCpos)
                {
                    object[] oOrdersByTag = new object[0];
                    Main.cfgDir(new object[] { "*BGR_CPOS*", cpos }, ref oOrdersByTag);
                    foreach (object order in oOrdersByTag)
                    {
                        // The cast to string assumes every order key under *BGR_CPOS* is a string.
                        // Empty keys are skipped, and orders that belong to several selected
                        // positions are added only once. For example, positions A={o2,o1} and
                        // B={o1,o3} give o1,o2,o3 after the sort below.
                        if (((string)order != "") && !CplArray.Contains(oOrders, order))
                        {
                            oOrders = CplArray.Append(oOrders, order);
                        }
                    }
                }
                if (oOrders.Length > 0)
                {
                    // Sorting here matches the sort defaults() applies before adding rows, so row
                    // n of bgr_list_lb is oOrders[n].
                    Array.Sort(oOrders);
                }
            }
            else
            {
                if (isObject)
                {
                    Main.cfgDir(new object[] { "*BGR_ORDER*", bgr_ent }, ref oOrders);
                }
                else if (isUuid)
                {
                    Main.cfgDir(new object[] { "*BGR_ORDER*", sUuid }, ref oOrders);
                }
                if (oOrders.Length > 0)
                {
                    // The same sort as in defaults() in item mode, so list indices line up with
                    // this array.
                    Array.Sort(oOrders);
                }
            }
            string[] sActOrder = new string[0];
            // SelectedIndices gives positions in the rebuilt oOrders. An index outside that array
            // throws, so the rebuilt list has to match the list box row for row.
            int[] itPath = new int[this.bgr_list_lb.SelectedIndices.Count];
            this.bgr_list_lb.SelectedIndices.CopyTo(itPath, 0);
            foreach (int ip in itPath)
            {
                sActOrder = CplArray.Append(sActOrder, (string)oOrders[ip]);
            }
            // An empty selection is stored as an empty array. defaults() then treats it as
            // "nothing valid left" and selects every order.
            Main.cfgSet(new object[] { "*BGR_EXT*", "ACT_ORDER" }, sActOrder);

            // Refreshes all lists from the new ACT_ORDER. The rows are selected again under
            // m_action_is_running, so this handler does not run again for them.
            this.defaults();
        }

        /// <summary>
        /// Rebuilds the sorted position list that fills cpos_lst_lb and stores the positions at the
        /// selected indices as ACT_CPOS. It then runs defaults() so the order list shows only the
        /// orders of those positions.
        /// </summary>
        private void cpos_lst_lb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running || this.m_action_is_running)
            {
                return;
            }

            bool isObject = false;
            bool isUuid = false;
            Ename bgr_ent = new Ename();
            string sUuid = "";

            object[] oBgrOrderKeys = new object[0];
            Main.cfgDir("*BGR_ORDER*", ref oBgrOrderKeys);
            if (oBgrOrderKeys.Length > 0)
            {
                if ((oBgrOrderKeys[0].GetType() == typeof(string)))
                {
                    sUuid = (string)oBgrOrderKeys[0];
                    isObject = false;
                    isUuid = true;
                }
                else
                {
                    bgr_ent = (Ename)oBgrOrderKeys[0];
                    isObject = true;
                    isUuid = false;
                }
            }

            object[] oOrders = new object[0];
            string[] sActTags = new string[0];
            object[] oTags = new object[0];
            string sEvalMode = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "EVAL_MODE" }, ref sEvalMode);
            if (sEvalMode == "POSITION")
            {
                // The previously stored positions, read here only to rebuild oOrders. The new
                // selection replaces them further down.
                Main.cfgGet(new object[] { "*BGR_EXT*", "ACT_CPOS" }, ref sActTags);

                // oTags is the sorted list of position keys, the same one defaults() shows in
                // cpos_lst_lb, so list box indices map directly into it. The oOrders built below
                // is not read again in this handler.
                Main.cfgDir("*BGR_CPOS*", ref oTags);
                if (oTags.Length > 0)
                {
                    // Without this sort the indices from cpos_lst_lb would point to the wrong
                    // positions, because defaults() adds the sorted keys as rows.
                    Array.Sort(oTags);
                }

                foreach (string cpos in sActTags)
                {
                    object[] oOrdersByTag = new object[0];
                    Main.cfgDir(new object[] { "*BGR_CPOS*", cpos }, ref oOrdersByTag);
                    foreach (object order in oOrdersByTag)
                    {
                        if (((string)order != "") && !CplArray.Contains(oOrders, order))
                        {
                            oOrders = CplArray.Append(oOrders, order);
                        }
                    }
                }
                if (oOrders.Length > 0)
                {
                    Array.Sort(oOrders);
                }
            }
            else
            {
                if (isObject)
                {
                    Main.cfgDir(new object[] { "*BGR_ORDER*", bgr_ent }, ref oOrders);
                }
                else if (isUuid)
                {
                    Main.cfgDir(new object[] { "*BGR_ORDER*", sUuid }, ref oOrders);
                }
                if (oOrders.Length > 0)
                {
                    Array.Sort(oOrders);
                }
            }
            // sActTags was first used for the previously stored ACT_CPOS. It is reset here to collect
            // the new selection.
            sActTags = new string[0];
            int[] itPath = new int[this.cpos_lst_lb.SelectedIndices.Count];
            this.cpos_lst_lb.SelectedIndices.CopyTo(itPath, 0);
            foreach (int ip in itPath)
            {
                sActTags = CplArray.Append(sActTags, (string)oTags[ip]);
            }
            // An empty selection stores an empty array, and defaults() then selects all positions
            // and rebuilds the order list from all of them. For example, deselecting every
            // position row leads to all positions being selected again.
            Main.cfgSet(new object[] { "*BGR_EXT*", "ACT_CPOS" }, sActTags);

            // defaults() rebuilds bgr_list_lb from the new positions and prunes ACT_ORDER to
            // orders that still exist in that list.
            this.defaults();
        }

        private void cpos_radio_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            // defaults() then enables cpos_lst_lb and shows the orders of the selected positions.
            Main.cfgSet(new object[] { "*BGR_EXT*", "EVAL_MODE" }, "POSITION");

            this.defaults();
        }

        /// <summary>
        /// Stores the template chosen in dwt_cb as DWT, and only does so when it differs from the
        /// stored one. It then reloads the drawing settings for that template.
        /// </summary>
        private void dwt_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            // The template list may be null. Each access in this handler checks for that, and with
            // no list both key arrays stay empty.
            DataItem dwtForms = BarWorkshopDlg.peldetro_bar_work_form_lst("PELDETRO", "peldetro_work");
            string sDwt = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "DWT" }, ref sDwt);
            object[] oDwtKeys = new object[0];
            if ((dwtForms != null))
            {
                dwtForms.getKeyList(ref oDwtKeys);
            }
            // If the stored template is no longer in the template list, the first template is used
            // for the comparison. With an unknown DWT, choosing the first entry therefore counts
            // as no change.
            if ((oDwtKeys.Length > 0) && (System.Array.IndexOf(oDwtKeys, sDwt) == -1))
            {
                sDwt = (string)oDwtKeys[0];
            }

            // dwt_cb rows were added in key order, so this index is used directly on the key list.
            int bgr_sel = this.dwt_cb.SelectedIndex;
            string sDwtSelect = "";
            oDwtKeys = new object[0];
            if ((dwtForms != null))
            {
                dwtForms.getKeyList(ref oDwtKeys);
            }
            // SelectedIndex is -1 when nothing is selected. In that case sDwtSelect stays empty
            // and an empty DWT gets stored.
            if (((oDwtKeys.Length > 0) && (bgr_sel != -1)))
            {
                sDwtSelect = (string)oDwtKeys[bgr_sel];
            }

            // When the chosen template equals the stored (or fallback) one, nothing is written and
            // the template is not read again.
            if (sDwt != sDwtSelect)
            {
                Main.cfgSet(new object[] { "*BGR_EXT*", "DWT" }, sDwtSelect);

                // drawing_defaults() reads the new template, refills layouts and scales and
                // corrects the stored layout for it.
                this.drawing_defaults();
            }
        }

        /// <summary>
        /// Loads the workshop drawing settings from the configuration, falls back to the first
        /// available entry where a stored value is no longer valid, writes the corrected values
        /// back, and fills the template, layout and scale controls. While it runs,
        /// m_defaults_is_running is true so that the change handlers of the controls being filled
        /// return at once. It must also be cleared at the end, or every later user action would be
        /// ignored.
        /// </summary>
        private void drawing_defaults()
        {
            // From here until the final line of this method, every control handler returns at
            // once.
            this.m_defaults_is_running = true;

            DataItem dwtForms = BarWorkshopDlg.peldetro_bar_work_form_lst("PELDETRO", "peldetro_work");

            string sDwt = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "DWT" }, ref sDwt);

            object[] oDwtKeys = new object[0];
            if ((dwtForms != null))
            {
                dwtForms.getKeyList(ref oDwtKeys);
            }
            // The same fallback as in the template handler. With an empty key list, sDwt keeps the
            // stored value, which may be empty.
            if ((oDwtKeys.Length > 0) && (System.Array.IndexOf(oDwtKeys, sDwt) == -1))
            {
                sDwt = (string)oDwtKeys[0];
            }

            string sDwtPath = "";
            // Unlike the other accesses, this call does not check dwtForms for null.
            dwtForms.get(sDwt, ref sDwtPath);

            string sDwgPath = "";
            // PATH and PREFIX are only displayed here. They are changed through path_get_btn and
            // prefix_tb.
            Main.cfgGet(new object[] { "*BGR_EXT*", "DRAWING", "PATH" }, ref sDwgPath);

            string sDwgName = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "DRAWING", "PREFIX" }, ref sDwgName);

            if (sDwt.Length > 0)
            {
                // The template is read before its layouts are queried below, through
                // dwg_bkr_layouts.
                cpl.dwg_bkr_read(sDwt, sDwtPath);
            }

            // Written back even when nothing changed, so an unknown stored template is replaced in
            // the configuration by the first key.
            Main.cfgSet(new object[] { "*BGR_EXT*", "DWT" }, sDwt);

            oDwtKeys = new object[0];
            if ((dwtForms != null))
            {
                dwtForms.getKeyList(ref oDwtKeys);
            }
            // dwt_cb is rebuilt on each call. Its selection is set further down, only inside the
            // non-empty template branch.
            this.dwt_cb.Items.Clear();
            foreach (string e in oDwtKeys)
            {
                string sName = e;
                // The list box shows the template name without the "peldetro_work" part, in either
                // case with or without the trailing underscore. The list index still matches the
                // key list, because names are added in key order. For example, "PELDETRO_WORK_A3"
                // is shown as "A3".
                if (e.ToLower().Contains("peldetro_work"))
                {
                    sName = sName.Replace("peldetro_work_", "");
                    sName = sName.Replace("PELDETRO_WORK_", "");
                    sName = sName.Replace("peldetro_work", "");
                    sName = sName.Replace("PELDETRO_WORK", "");
                }
                this.dwt_cb.Items.Add(sName);
            }

            // With an empty template name this whole block is skipped. The layout, scale, path and
            // prefix controls then keep their previous contents, and LAYOUT, CANNOSCALE and
            // SCALEMODE are not written back.
            if (sDwt.Length > 0)
            {
                // Layouts of the template that was read just above.
                string[] dwtEntLayouts = cpl.dwg_bkr_layouts(sDwt);

                string sDwtLayout = "";
                Main.cfgGet(new object[] { "*BGR_EXT*", "DRAWING", "LAYOUT" }, ref sDwtLayout);
                // A stored layout that the template no longer has is replaced by the template's
                // first layout. It stays unchanged if the template has no layouts.
                if ((dwtEntLayouts.Length > 0) && (Array.IndexOf(dwtEntLayouts, sDwtLayout) == -1))
                {
                    sDwtLayout = dwtEntLayouts[0];
                }

                // A null result from acadScales is treated as an empty scale list.
                NamedScale[] dwtFotoScales = Main.acadScales() ?? new NamedScale[] { };

                string sDwtCAnnoScale = "";
                Main.cfgGet(new object[] { "*BGR_EXT*", "DRAWING", "CANNOSCALE" }, ref sDwtCAnnoScale);
                // A stored annotation scale that is not among the drawing's named scales is
                // replaced by the first scale. If that scale has no name, the stored value is
                // kept.
                if ((dwtFotoScales.Length > 0) && (Array.FindIndex(dwtFotoScales, (namedScale => namedScale.m_name == sDwtCAnnoScale)) == -1))
                {
                    sDwtCAnnoScale = dwtFotoScales[0].m_name ?? sDwtCAnnoScale;
                }

                string sDwtScaleMode = "";
                Main.cfgGet(new object[] { "*BGR_EXT*", "DRAWING", "SCALEMODE" }, ref sDwtScaleMode);

                // The corrected layout and scale are stored before the controls are filled, so the
                // configuration and the controls agree afterwards.
                Main.cfgSet(new object[] { "*BGR_EXT*", "DRAWING", "LAYOUT" }, sDwtLayout);
                Main.cfgSet(new object[] { "*BGR_EXT*", "DRAWING", "CANNOSCALE" }, sDwtCAnnoScale);
                // The scale mode is written back unchanged, so an empty value stays empty. Below,
                // only "FIX" selects the fixed scale; any other value shows "fit" and disables the
                // scale list.
                Main.cfgSet(new object[] { "*BGR_EXT*", "DRAWING", "SCALEMODE" }, sDwtScaleMode);

                oDwtKeys = new object[0];
                if ((dwtForms != null))
                {
                    dwtForms.getKeyList(ref oDwtKeys);
                }
                if ((oDwtKeys.Length > 0) && (System.Array.IndexOf(oDwtKeys, sDwt) != -1))
                {
                    // This assignment would raise dwt_cb's change event, which returns at once
                    // because m_defaults_is_running is still set.
                    this.dwt_cb.SelectedIndex = System.Array.IndexOf(oDwtKeys, sDwt);
                }

                // The path belongs to the key in sDwt after the fallback, not necessarily the
                // stored one.
                this.dwt_path_lbl.Text = sDwtPath;

                this.path_lbl.Text = sDwgPath;
                this.prefix_tb.Text = sDwgName;

                this.layouts_cb.Items.Clear();
                foreach (string e in dwtEntLayouts)
                {
                    this.layouts_cb.Items.Add(e);
                }
                // With no layouts, or a layout not in the list, no row is selected, and layouts_cb
                // keeps SelectedIndex -1.
                if ((dwtEntLayouts.Length > 0) && (Array.IndexOf(dwtEntLayouts, sDwtLayout) != -1))
                {
                    this.layouts_cb.SelectedIndex = System.Array.IndexOf(dwtEntLayouts, sDwtLayout);
                }

                // If the stored scale is not found, the first scale is selected. With no scales at
                // all, no scale is selected.
                int sel = 0;
                this.scales_cb.Items.Clear();

                for (int i = 0; i < dwtFotoScales.Length; i++)
                {
                    // Rows follow the acadScales order, so scales_cb_SelectedIndexChanged can
                    // index the same array. For example, with scales S0, S1 and S2 and stored name
                    // S1, sel becomes 1.
                    this.scales_cb.Items.Add(dwtFotoScales[i].m_name);
                    if (dwtFotoScales[i].m_name == sDwtCAnnoScale)
                    {
                        sel = i;
                    }
                }
                if (dwtFotoScales.Length > 0)
                {
                    this.scales_cb.SelectedIndex = sel;
                }

                // Only the exact value "FIX" enables the scale list. "FIT", empty or any other
                // value shows fit and disables it.
                if (sDwtScaleMode == "FIX")
                {
                    this.fix_radio.Checked = true;
                    this.fit_radio.Checked = false;
                    this.scales_cb.Enabled = true;
                }
                else
                {
                    this.fix_radio.Checked = false;
                    this.fit_radio.Checked = true;
                    this.scales_cb.Enabled = false;
                }
            }

            this.m_defaults_is_running = false;
        }

        private void fit_radio_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            // drawing_defaults() then checks fit_radio and disables scales_cb. The stored
            // CANNOSCALE is kept.
            Main.cfgSet(new object[] { "*BGR_EXT*", "DRAWING", "SCALEMODE" }, "FIT");

            this.drawing_defaults();
        }

        private void fix_radio_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            // drawing_defaults() then checks fix_radio and enables scales_cb with the stored scale
            // selected.
            Main.cfgSet(new object[] { "*BGR_EXT*", "DRAWING", "SCALEMODE" }, "FIX");

            this.drawing_defaults();
        }

        private void files_btn_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            // The stored PATH and PREFIX are passed, not the text box contents. Text typed into
            // prefix_tb reaches PREFIX only through its Validating handler.
            string sDwgPath = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "DRAWING", "PATH" }, ref sDwgPath);

            string sDwgName = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "DRAWING", "PREFIX" }, ref sDwgName);

            BarWorkshopDlg.peldetro_bar_workshop_files(sDwgPath, sDwgName);
        }

        /// <summary>
        /// Creates and places the controls, wires every handler, and brackets the changes with
        /// SuspendLayout and ResumeLayout so layout runs once at the end. panel4, btn_OK and
        /// btn_Cancel are not declared in this class, so they come from CplForm. The popup button
        /// is tagged "btn_drawing", which setRscMAP uses as its resource name.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BgrWorkshopDlg));
            this.gb1 = new GroupBox();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.panel1 = new Panel();
            this.item_radio = new RadioButton();
            this.cpos_radio = new RadioButton();
            this.panel3 = new Panel();
            this.label1 = new Label();
            this.lbl = new Label();
            this.panel2 = new Panel();
            this.bgr_list_lb = new ListBox();
            this.cpos_lst_lb = new ListBox();
            this.class_txt_lbl = new Label();
            this.panel5 = new Panel();
            this.error_pb = new PictureBox();
            this.gb5 = new GroupBox();
            this.error_tagging_pb = new PictureBox();
            this.error_tagging_lbl = new QuavaNorSharp.Controls.CplScrollLabel();
            this.peldetroFlowLayoutForPopup1 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
            this.panel6 = new Panel();
            this.is_dim_chk = new CheckBox();
            this.is_label_chk = new CheckBox();
            this.peldetroModalPopup1 = new QuavaNorSharp.Controls.CplModalPopup();
            this.gb13 = new GroupBox();
            this.files_btn = new Button();
            this.prefix_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.path_get_btn = new Button();
            this.prefix_lbl = new Label();
            this.path_lbl = new QuavaNorSharp.Controls.CplScrollLabel();
            this.att_attach_btn = new Button();
            this.gb12 = new GroupBox();
            this.scales_cb = new ComboBox();
            this.fix_radio = new RadioButton();
            this.fit_radio = new RadioButton();
            this.gb11 = new GroupBox();
            this.layouts_cb = new ComboBox();
            this.gb10 = new GroupBox();
            this.dwt_path_lbl = new QuavaNorSharp.Controls.CplScrollLabel();
            this.dwt_cb = new ComboBox();
            this.gb6 = new GroupBox();
            this.wblock_radio = new RadioButton();
            this.ucs_radio = new RadioButton();
            this.wcs_radio = new RadioButton();
            this.InternalGroupBox = new GroupBox();
            this.InternalCheckBox = new CheckBox();
            this.InternalButton = new Button();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            ((ISupportInitialize)(this.error_pb)).BeginInit();
            this.gb5.SuspendLayout();
            ((ISupportInitialize)(this.error_tagging_pb)).BeginInit();
            this.peldetroFlowLayoutForPopup1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.peldetroModalPopup1.InternalGroupBox.SuspendLayout();
            this.peldetroModalPopup1.SuspendLayout();
            this.gb13.SuspendLayout();
            this.gb12.SuspendLayout();
            this.gb11.SuspendLayout();
            this.gb10.SuspendLayout();
            this.gb6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new Point(739, 613);
            this.panel4.Margin = new Padding(5, 6, 5, 6);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.flowLayoutPanel1);
            this.gb1.Location = new Point(16, 15);
            this.gb1.Margin = new Padding(4);
            this.gb1.Name = "gb1";
            this.gb1.Padding = new Padding(4);
            this.gb1.Size = new Size(561, 250);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Auswerten";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.class_txt_lbl);
            this.flowLayoutPanel1.Controls.Add(this.panel5);
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(8, 16);
            this.flowLayoutPanel1.Margin = new Padding(4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(545, 230);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.item_radio);
            this.panel1.Controls.Add(this.cpos_radio);
            this.panel1.Location = new Point(4, 4);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(531, 30);
            this.panel1.TabIndex = 0;
            // 
            // item_radio
            // 
            this.item_radio.AutoSize = true;
            this.item_radio.Location = new Point(13, 4);
            this.item_radio.Margin = new Padding(4);
            this.item_radio.Name = "item_radio";
            this.item_radio.Size = new Size(68, 21);
            this.item_radio.TabIndex = 0;
            this.item_radio.Text = "Artikel";
            this.item_radio.Click += new EventHandler(this.item_radio_Click);
            // 
            // cpos_radio
            // 
            this.cpos_radio.AutoSize = true;
            this.cpos_radio.Location = new Point(168, 4);
            this.cpos_radio.Margin = new Padding(4);
            this.cpos_radio.Name = "cpos_radio";
            this.cpos_radio.Size = new Size(79, 21);
            this.cpos_radio.TabIndex = 1;
            this.cpos_radio.Text = "Position";
            this.cpos_radio.Click += new EventHandler(this.cpos_radio_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.lbl);
            this.panel3.Location = new Point(4, 42);
            this.panel3.Margin = new Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(531, 30);
            this.panel3.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(336, 7);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(58, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Position";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Location = new Point(9, 7);
            this.lbl.Margin = new Padding(4, 0, 4, 0);
            this.lbl.Name = "lbl";
            this.lbl.Size = new Size(78, 17);
            this.lbl.TabIndex = 0;
            this.lbl.Text = "Baugruppe";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bgr_list_lb);
            this.panel2.Controls.Add(this.cpos_lst_lb);
            this.panel2.Location = new Point(4, 80);
            this.panel2.Margin = new Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(531, 111);
            this.panel2.TabIndex = 1;
            // 
            // bgr_list_lb
            // 
            this.bgr_list_lb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.bgr_list_lb.FormattingEnabled = true;
            this.bgr_list_lb.ItemHeight = 16;
            this.bgr_list_lb.Location = new Point(12, 6);
            this.bgr_list_lb.Margin = new Padding(4);
            this.bgr_list_lb.Name = "bgr_list_lb";
            this.bgr_list_lb.SelectionMode = SelectionMode.MultiExtended;
            this.bgr_list_lb.Size = new Size(317, 100);
            this.bgr_list_lb.TabIndex = 1;
            this.bgr_list_lb.SelectedIndexChanged += new EventHandler(this.bgr_list_lb_SelectedIndexChanged);
            // 
            // cpos_lst_lb
            // 
            this.cpos_lst_lb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cpos_lst_lb.FormattingEnabled = true;
            this.cpos_lst_lb.ItemHeight = 16;
            this.cpos_lst_lb.Location = new Point(339, 6);
            this.cpos_lst_lb.Margin = new Padding(4);
            this.cpos_lst_lb.Name = "cpos_lst_lb";
            this.cpos_lst_lb.SelectionMode = SelectionMode.MultiExtended;
            this.cpos_lst_lb.Size = new Size(187, 100);
            this.cpos_lst_lb.TabIndex = 45;
            this.cpos_lst_lb.SelectedIndexChanged += new EventHandler(this.cpos_lst_lb_SelectedIndexChanged);
            // 
            // class_txt_lbl
            // 
            this.class_txt_lbl.AutoSize = true;
            this.class_txt_lbl.Location = new Point(4, 195);
            this.class_txt_lbl.Margin = new Padding(4, 0, 4, 0);
            this.class_txt_lbl.Name = "class_txt_lbl";
            this.class_txt_lbl.Size = new Size(49, 17);
            this.class_txt_lbl.TabIndex = 4;
            this.class_txt_lbl.Text = "Teil(e)";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.error_pb);
            this.panel5.Location = new Point(543, 4);
            this.panel5.Margin = new Padding(4);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(531, 30);
            this.panel5.TabIndex = 3;
            // 
            // error_pb
            // 
            this.error_pb.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.error_pb.BackColor = Color.Transparent;
            this.error_pb.Image = global::QuavaNorSharp.Properties.Resources.Attention;
            this.error_pb.Location = new Point(241, 5);
            this.error_pb.Margin = new Padding(4);
            this.error_pb.Name = "error_pb";
            this.error_pb.Size = new Size(19, 17);
            this.error_pb.SizeMode = PictureBoxSizeMode.StretchImage;
            this.error_pb.TabIndex = 44;
            this.error_pb.TabStop = false;
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.error_tagging_pb);
            this.gb5.Controls.Add(this.error_tagging_lbl);
            this.gb5.Controls.Add(this.peldetroFlowLayoutForPopup1);
            this.gb5.Controls.Add(this.gb6);
            this.gb5.Location = new Point(585, 15);
            this.gb5.Margin = new Padding(4);
            this.gb5.Name = "gb5";
            this.gb5.Padding = new Padding(4);
            this.gb5.Size = new Size(460, 591);
            this.gb5.TabIndex = 5;
            this.gb5.TabStop = false;
            this.gb5.Text = "Ausgabe";
            // 
            // error_tagging_pb
            // 
            this.error_tagging_pb.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.error_tagging_pb.BackColor = Color.Transparent;
            this.error_tagging_pb.Image = global::QuavaNorSharp.Properties.Resources.Attention;
            this.error_tagging_pb.Location = new Point(17, 560);
            this.error_tagging_pb.Margin = new Padding(4);
            this.error_tagging_pb.Name = "error_tagging_pb";
            this.error_tagging_pb.Size = new Size(19, 17);
            this.error_tagging_pb.SizeMode = PictureBoxSizeMode.StretchImage;
            this.error_tagging_pb.TabIndex = 46;
            this.error_tagging_pb.TabStop = false;
            this.error_tagging_pb.Visible = false;
            // 
            // error_tagging_lbl
            // 
            this.error_tagging_lbl.BackColor = SystemColors.Control;
            this.error_tagging_lbl.BorderStyle = BorderStyle.None;
            this.error_tagging_lbl.Location = new Point(43, 562);
            this.error_tagging_lbl.Margin = new Padding(4);
            this.error_tagging_lbl.Name = "error_tagging_lbl";
            this.error_tagging_lbl.ReadOnly = true;
            this.error_tagging_lbl.Size = new Size(401, 15);
            this.error_tagging_lbl.TabIndex = 45;
            this.error_tagging_lbl.Text = "error";
            this.error_tagging_lbl.Visible = false;
            // 
            // peldetroFlowLayoutForPopup1
            // 
            this.peldetroFlowLayoutForPopup1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.peldetroFlowLayoutForPopup1.Controls.Add(this.panel6);
            this.peldetroFlowLayoutForPopup1.Controls.Add(this.peldetroModalPopup1);
            this.peldetroFlowLayoutForPopup1.FlowDirection = FlowDirection.TopDown;
            this.peldetroFlowLayoutForPopup1.Location = new Point(17, 87);
            this.peldetroFlowLayoutForPopup1.Margin = new Padding(4);
            this.peldetroFlowLayoutForPopup1.Name = "peldetroFlowLayoutForPopup1";
            this.peldetroFlowLayoutForPopup1.Size = new Size(432, 500);
            this.peldetroFlowLayoutForPopup1.TabIndex = 1;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.is_dim_chk);
            this.panel6.Controls.Add(this.is_label_chk);
            this.panel6.Location = new Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(418, 52);
            this.panel6.TabIndex = 38;
            // 
            // is_dim_chk
            // 
            this.is_dim_chk.AutoSize = true;
            this.is_dim_chk.Location = new Point(18, 12);
            this.is_dim_chk.Name = "is_dim_chk";
            this.is_dim_chk.Size = new Size(99, 21);
            this.is_dim_chk.TabIndex = 3;
            this.is_dim_chk.Text = "Bemaßung";
            this.is_dim_chk.UseVisualStyleBackColor = true;
            this.is_dim_chk.CheckedChanged += new EventHandler(this.is_dim_chk_CheckedChanged);
            // 
            // is_label_chk
            // 
            this.is_label_chk.AutoSize = true;
            this.is_label_chk.Location = new Point(203, 12);
            this.is_label_chk.Name = "is_label_chk";
            this.is_label_chk.Size = new Size(109, 21);
            this.is_label_chk.TabIndex = 47;
            this.is_label_chk.Text = "Beschriftung";
            this.is_label_chk.UseVisualStyleBackColor = true;
            this.is_label_chk.CheckedChanged += new EventHandler(this.is_label_chk_CheckedChanged);
            // 
            // peldetroModalPopup1
            // 
            this.peldetroModalPopup1.AutoSize = true;
            this.peldetroModalPopup1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.peldetroModalPopup1.BackColor = Color.Transparent;
            this.peldetroModalPopup1.InternalButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.peldetroModalPopup1.InternalButton.Image = ((Image)(resources.GetObject("peldetroModalPopup1.InternalButton.Image")));
            this.peldetroModalPopup1.InternalButton.ImageAlign = ContentAlignment.MiddleRight;
            this.peldetroModalPopup1.InternalButton.Location = new Point(25, 0);
            this.peldetroModalPopup1.InternalButton.Name = "InternalButton";
            this.peldetroModalPopup1.InternalButton.Size = new Size(392, 23);
            this.peldetroModalPopup1.InternalButton.TabIndex = 0;
            this.peldetroModalPopup1.InternalButton.Tag = "btn_drawing";
            this.peldetroModalPopup1.InternalButton.Text = "Werkstattzeichnung";
            this.peldetroModalPopup1.InternalButton.UseVisualStyleBackColor = true;
            this.peldetroModalPopup1.InternalButton.Click += new EventHandler(this.peldetroModalPopup1_InternalButton_Click);
            // 
            // peldetroModalPopup1.InternalGroupBox
            // 
            this.peldetroModalPopup1.InternalGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.peldetroModalPopup1.InternalGroupBox.Controls.Add(this.gb13);
            this.peldetroModalPopup1.InternalGroupBox.Controls.Add(this.att_attach_btn);
            this.peldetroModalPopup1.InternalGroupBox.Controls.Add(this.gb12);
            this.peldetroModalPopup1.InternalGroupBox.Controls.Add(this.gb11);
            this.peldetroModalPopup1.InternalGroupBox.Controls.Add(this.gb10);
            this.peldetroModalPopup1.InternalGroupBox.Location = new Point(3, 26);
            this.peldetroModalPopup1.InternalGroupBox.Margin = new Padding(3, 0, 3, 3);
            this.peldetroModalPopup1.InternalGroupBox.Name = "InternalGroupBox";
            this.peldetroModalPopup1.InternalGroupBox.Size = new Size(414, 377);
            this.peldetroModalPopup1.InternalGroupBox.TabIndex = 1;
            this.peldetroModalPopup1.InternalGroupBox.TabStop = false;
            this.peldetroModalPopup1.InternalGroupBox.Visible = false;
            this.peldetroModalPopup1.Location = new Point(4, 62);
            this.peldetroModalPopup1.Margin = new Padding(4);
            this.peldetroModalPopup1.Name = "peldetroModalPopup1";
            this.peldetroModalPopup1.Size = new Size(423, 406);
            this.peldetroModalPopup1.TabIndex = 2;
            // 
            // gb13
            // 
            this.gb13.Controls.Add(this.files_btn);
            this.gb13.Controls.Add(this.prefix_tb);
            this.gb13.Controls.Add(this.path_get_btn);
            this.gb13.Controls.Add(this.prefix_lbl);
            this.gb13.Controls.Add(this.path_lbl);
            this.gb13.Location = new Point(14, 266);
            this.gb13.Name = "gb13";
            this.gb13.Size = new Size(388, 81);
            this.gb13.TabIndex = 4;
            this.gb13.TabStop = false;
            this.gb13.Text = "Speichern";
            // 
            // files_btn
            // 
            this.files_btn.Location = new Point(272, 45);
            this.files_btn.Name = "files_btn";
            this.files_btn.Size = new Size(105, 23);
            this.files_btn.TabIndex = 4;
            this.files_btn.Text = "Dateien...";
            this.files_btn.UseVisualStyleBackColor = true;
            this.files_btn.Click += new EventHandler(this.files_btn_Click);
            // 
            // prefix_tb
            // 
            this.prefix_tb.Location = new Point(60, 46);
            this.prefix_tb.Name = "prefix_tb";
            this.prefix_tb.Size = new Size(100, 22);
            this.prefix_tb.TabIndex = 3;
            this.prefix_tb.Validating += new CancelEventHandler(this.prefix_tb_Validating);
            // 
            // path_get_btn
            // 
            this.path_get_btn.Location = new Point(341, 17);
            this.path_get_btn.Name = "path_get_btn";
            this.path_get_btn.Size = new Size(36, 23);
            this.path_get_btn.TabIndex = 1;
            this.path_get_btn.Text = "...";
            this.path_get_btn.UseVisualStyleBackColor = true;
            this.path_get_btn.Click += new EventHandler(this.path_get_btn_Click);
            // 
            // prefix_lbl
            // 
            this.prefix_lbl.AutoSize = true;
            this.prefix_lbl.Location = new Point(10, 49);
            this.prefix_lbl.Name = "prefix_lbl";
            this.prefix_lbl.Size = new Size(43, 17);
            this.prefix_lbl.TabIndex = 2;
            this.prefix_lbl.Text = "Präfix";
            // 
            // path_lbl
            // 
            this.path_lbl.BackColor = SystemColors.Control;
            this.path_lbl.BorderStyle = BorderStyle.None;
            this.path_lbl.Location = new Point(10, 20);
            this.path_lbl.Name = "path_lbl";
            this.path_lbl.ReadOnly = true;
            this.path_lbl.Size = new Size(219, 15);
            this.path_lbl.TabIndex = 0;
            this.path_lbl.Text = "path";
            // 
            // att_attach_btn
            // 
            this.att_attach_btn.Location = new Point(22, 237);
            this.att_attach_btn.Name = "att_attach_btn";
            this.att_attach_btn.Size = new Size(369, 23);
            this.att_attach_btn.TabIndex = 3;
            this.att_attach_btn.Text = "Zuordnung Attribute...";
            this.att_attach_btn.UseVisualStyleBackColor = true;
            this.att_attach_btn.Click += new EventHandler(this.att_attach_btn_Click);
            // 
            // gb12
            // 
            this.gb12.Controls.Add(this.scales_cb);
            this.gb12.Controls.Add(this.fix_radio);
            this.gb12.Controls.Add(this.fit_radio);
            this.gb12.Location = new Point(13, 142);
            this.gb12.Name = "gb12";
            this.gb12.Size = new Size(389, 89);
            this.gb12.TabIndex = 2;
            this.gb12.TabStop = false;
            this.gb12.Text = "Maßstab";
            // 
            // scales_cb
            // 
            this.scales_cb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.scales_cb.FormattingEnabled = true;
            this.scales_cb.Location = new Point(154, 42);
            this.scales_cb.Name = "scales_cb";
            this.scales_cb.Size = new Size(224, 24);
            this.scales_cb.TabIndex = 1;
            this.scales_cb.SelectedIndexChanged += new EventHandler(this.scales_cb_SelectedIndexChanged);
            // 
            // fix_radio
            // 
            this.fix_radio.AutoSize = true;
            this.fix_radio.Location = new Point(6, 45);
            this.fix_radio.Name = "fix_radio";
            this.fix_radio.Size = new Size(56, 21);
            this.fix_radio.TabIndex = 2;
            this.fix_radio.TabStop = true;
            this.fix_radio.Text = "Fest";
            this.fix_radio.UseVisualStyleBackColor = true;
            this.fix_radio.Click += new EventHandler(this.fix_radio_Click);
            // 
            // fit_radio
            // 
            this.fit_radio.AutoSize = true;
            this.fit_radio.Location = new Point(6, 19);
            this.fit_radio.Name = "fit_radio";
            this.fit_radio.Size = new Size(92, 21);
            this.fit_radio.TabIndex = 0;
            this.fit_radio.TabStop = true;
            this.fit_radio.Text = "Anpassen";
            this.fit_radio.UseVisualStyleBackColor = true;
            this.fit_radio.Click += new EventHandler(this.fit_radio_Click);
            // 
            // gb11
            // 
            this.gb11.Controls.Add(this.layouts_cb);
            this.gb11.Location = new Point(13, 92);
            this.gb11.Name = "gb11";
            this.gb11.Size = new Size(389, 55);
            this.gb11.TabIndex = 1;
            this.gb11.TabStop = false;
            this.gb11.Text = "Layout";
            // 
            // layouts_cb
            // 
            this.layouts_cb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.layouts_cb.FormattingEnabled = true;
            this.layouts_cb.Location = new Point(9, 20);
            this.layouts_cb.Name = "layouts_cb";
            this.layouts_cb.Size = new Size(369, 24);
            this.layouts_cb.TabIndex = 0;
            this.layouts_cb.SelectedIndexChanged += new EventHandler(this.layouts_cb_SelectedIndexChanged);
            // 
            // gb10
            // 
            this.gb10.Controls.Add(this.dwt_path_lbl);
            this.gb10.Controls.Add(this.dwt_cb);
            this.gb10.Location = new Point(13, 14);
            this.gb10.Name = "gb10";
            this.gb10.Size = new Size(389, 72);
            this.gb10.TabIndex = 0;
            this.gb10.TabStop = false;
            this.gb10.Text = "Prototyp";
            // 
            // dwt_path_lbl
            // 
            this.dwt_path_lbl.BackColor = SystemColors.Control;
            this.dwt_path_lbl.BorderStyle = BorderStyle.None;
            this.dwt_path_lbl.Location = new Point(9, 49);
            this.dwt_path_lbl.Name = "dwt_path_lbl";
            this.dwt_path_lbl.ReadOnly = true;
            this.dwt_path_lbl.Size = new Size(369, 15);
            this.dwt_path_lbl.TabIndex = 1;
            this.dwt_path_lbl.Text = "label14";
            // 
            // dwt_cb
            // 
            this.dwt_cb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dwt_cb.FormattingEnabled = true;
            this.dwt_cb.Location = new Point(9, 20);
            this.dwt_cb.Name = "dwt_cb";
            this.dwt_cb.Size = new Size(369, 24);
            this.dwt_cb.TabIndex = 0;
            this.dwt_cb.SelectedIndexChanged += new EventHandler(this.dwt_cb_SelectedIndexChanged);
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.wblock_radio);
            this.gb6.Controls.Add(this.ucs_radio);
            this.gb6.Controls.Add(this.wcs_radio);
            this.gb6.Location = new Point(17, 21);
            this.gb6.Margin = new Padding(4);
            this.gb6.Name = "gb6";
            this.gb6.Padding = new Padding(4);
            this.gb6.Size = new Size(421, 59);
            this.gb6.TabIndex = 0;
            this.gb6.TabStop = false;
            this.gb6.Text = "Ziel";
            // 
            // wblock_radio
            // 
            this.wblock_radio.AutoSize = true;
            this.wblock_radio.Location = new Point(236, 23);
            this.wblock_radio.Margin = new Padding(4);
            this.wblock_radio.Name = "wblock_radio";
            this.wblock_radio.Size = new Size(148, 21);
            this.wblock_radio.TabIndex = 2;
            this.wblock_radio.TabStop = true;
            this.wblock_radio.Text = "Einzelzeichnungen";
            this.wblock_radio.UseVisualStyleBackColor = true;
            this.wblock_radio.Click += new EventHandler(this.wblock_radio_Click);
            // 
            // ucs_radio
            // 
            this.ucs_radio.AutoSize = true;
            this.ucs_radio.Location = new Point(132, 23);
            this.ucs_radio.Margin = new Padding(4);
            this.ucs_radio.Name = "ucs_radio";
            this.ucs_radio.Size = new Size(56, 21);
            this.ucs_radio.TabIndex = 1;
            this.ucs_radio.TabStop = true;
            this.ucs_radio.Text = "BKS";
            this.ucs_radio.UseVisualStyleBackColor = true;
            this.ucs_radio.Click += new EventHandler(this.ucs_radio_Click);
            // 
            // wcs_radio
            // 
            this.wcs_radio.AutoSize = true;
            this.wcs_radio.Location = new Point(20, 23);
            this.wcs_radio.Margin = new Padding(4);
            this.wcs_radio.Name = "wcs_radio";
            this.wcs_radio.Size = new Size(60, 21);
            this.wcs_radio.TabIndex = 0;
            this.wcs_radio.TabStop = true;
            this.wcs_radio.Text = "WKS";
            this.wcs_radio.UseVisualStyleBackColor = true;
            this.wcs_radio.Click += new EventHandler(this.wcs_radio_Click);
            // 
            // InternalGroupBox
            // 
            this.InternalGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.InternalGroupBox.Location = new Point(3, 26);
            this.InternalGroupBox.Margin = new Padding(3, 0, 3, 3);
            this.InternalGroupBox.Name = "InternalGroupBox";
            this.InternalGroupBox.Size = new Size(310, 172);
            this.InternalGroupBox.TabIndex = 1;
            this.InternalGroupBox.TabStop = false;
            this.InternalGroupBox.Visible = false;
            // 
            // InternalCheckBox
            // 
            this.InternalCheckBox.Location = new Point(3, 5);
            this.InternalCheckBox.Name = "InternalCheckBox";
            this.InternalCheckBox.Size = new Size(15, 14);
            this.InternalCheckBox.TabIndex = 2;
            this.InternalCheckBox.Tag = "mode2";
            this.InternalCheckBox.UseVisualStyleBackColor = true;
            // 
            // InternalButton
            // 
            this.InternalButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.InternalButton.Image = ((Image)(resources.GetObject("InternalButton.Image")));
            this.InternalButton.ImageAlign = ContentAlignment.MiddleRight;
            this.InternalButton.Location = new Point(24, 0);
            this.InternalButton.Name = "InternalButton";
            this.InternalButton.Size = new Size(289, 23);
            this.InternalButton.TabIndex = 0;
            this.InternalButton.Tag = "btn_dimension";
            this.InternalButton.Text = "Bemaßung";
            this.InternalButton.UseVisualStyleBackColor = true;
            // 
            // BgrWorkshopDlg
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.ClientSize = new Size(1055, 653);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(5, 6, 5, 6);
            this.Name = "BgrWorkshopDlg";
            this.Text = "Auszug Baugruppe";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.gb5, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((ISupportInitialize)(this.error_pb)).EndInit();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            ((ISupportInitialize)(this.error_tagging_pb)).EndInit();
            this.peldetroFlowLayoutForPopup1.ResumeLayout(false);
            this.peldetroFlowLayoutForPopup1.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.peldetroModalPopup1.InternalGroupBox.ResumeLayout(false);
            this.peldetroModalPopup1.ResumeLayout(false);
            this.gb13.ResumeLayout(false);
            this.gb13.PerformLayout();
            this.gb12.ResumeLayout(false);
            this.gb12.PerformLayout();
            this.gb11.ResumeLayout(false);
            this.gb10.ResumeLayout(false);
            this.gb10.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Stores the dimension setting as 1 or 0. defaults() reads it back as a bool.
        /// </summary>
        private void is_dim_chk_CheckedChanged(object sender, EventArgs e)
        {
            // The guard keeps defaults() from storing IS_DIM while it fills the checkbox, unless
            // the flag has already been cleared at that point.
            if (this.m_defaults_is_running)
            {
                return;
            }

            // Stored as the integer 1 or 0.
            Main.cfgSet(new object[] { "*BGR_EXT*", "IS_DIM" }, (this.is_dim_chk.Checked ? 1 : 0));
        }

        /// <summary>
        /// Stores the label setting under IS_LABEL as the integer 1 or 0. defaults() reads the
        /// value back into a bool and checks is_label_chk with it.
        /// </summary>
        private void is_label_chk_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is registered on the index change of bgr_list_lb. When the user selects
            // rows, each index is mapped back into an order list that is rebuilt here. For the
            // mapping to work, that list must be produced exactly the way defaults() filled the
            // list box. That means the same source (items of the assembly, or the union over the
            // selected positions), the same removal of empty and duplicate entries, and the same
            // sort.
            if (this.m_defaults_is_running)
            {
                return;
            }

            Main.cfgSet(new object[] { "*BGR_EXT*", "IS_LABEL" }, (this.is_label_chk.Checked ? 1 : 0));
        }

        private void item_radio_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            // defaults() then disables cpos_lst_lb, clears it, and lists every order of the
            // assembly in bgr_list_lb.
            Main.cfgSet(new object[] { "*BGR_EXT*", "EVAL_MODE" }, "ITEM");

            this.defaults();
        }

        /// <summary>
        /// Stores the layout chosen in layouts_cb when it differs from the stored one, or from the
        /// first layout if the stored one is unknown. Before storing, the attribute bindings for
        /// the current drawing mode are handled through peldetro_bar_workshop_att_binds. The
        /// drawing settings are then reloaded.
        /// </summary>
        private void layouts_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            // The template is resolved the same way as in drawing_defaults(), so dwtEntLayouts
            // below has the same order as the rows of layouts_cb.
            DataItem dwtForms = BarWorkshopDlg.peldetro_bar_work_form_lst("PELDETRO", "peldetro_work");

            string sDwt = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "DWT" }, ref sDwt);

            object[] dwtForm = new object[0];
            if ((dwtForms != null))
            {
                dwtForms.getKeyList(ref dwtForm);
            }
            if ((dwtForm.Length > 0) && (Array.IndexOf(dwtForm, sDwt) == -1))
            {
                sDwt = (string)dwtForm[0];
            }

            // If the key list is empty, sDwt is the stored value as it is, and it may be empty.
            string[] dwtEntLayouts = cpl.dwg_bkr_layouts(sDwt);
            string sDwtLayout = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "DRAWING", "LAYOUT" }, ref sDwtLayout);
            // The stored layout gets the same fallback as in drawing_defaults(). If the stored
            // layout is unknown, choosing the first layout therefore counts as no change.
            if ((dwtEntLayouts.Length > 0) && (Array.IndexOf(dwtEntLayouts, sDwtLayout) == -1))
            {
                sDwtLayout = dwtEntLayouts[0];
            }

            int bgr_sel = this.layouts_cb.SelectedIndex;
            string cmsg_sel = "";
            // layouts_cb is filled from the same layout list in the same order, so the selected
            // index is a direct index into dwtEntLayouts. An index of -1 with a non-empty list
            // would throw here.
            if (dwtEntLayouts.Length > 0)
            {
                cmsg_sel = dwtEntLayouts[bgr_sel];
            }

            // Nothing happens if the chosen layout equals the stored or fallback layout.
            if (sDwtLayout != cmsg_sel)
            {
                string sMode = "";
                Main.cfgGet(new object[] { "*BGR_EXT*", "DRAWING", "MODE" }, ref sMode);

                // Runs while the old layout is still stored, using the stored drawing MODE.
                BarWorkshopAttDlg.ath_bar_workshop_att_binds(sMode, true);

                Main.cfgSet(new object[] { "*BGR_EXT*", "DRAWING", "LAYOUT" }, cmsg_sel);

                // Refills the layout list and writes the new layout back after checking it against
                // the template's layouts.
                drawing_defaults();
            }
        }

        private void path_get_btn_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            string sDwgPath = "";
            // The current path is passed by reference, so dlFolder can start from it and return
            // the new choice in the same variable.
            Main.cfgGet(new object[] { "*BGR_EXT*", "DRAWING", "PATH" }, ref sDwgPath);

            // The key and fallback text give the title of the folder dialog.
            string sTitle = Main.msgGet("PELDETRO_BAR_120", "Werkstattzeichnungen");

            // Stores the folder only when the folder dialog returns true and gives a non-empty
            // path. Otherwise the stored path is left as it was.
            if (Main.dlFolder(ref sDwgPath, sTitle) && (sDwgPath.Length > 0))
            {
                Main.cfgSet(new object[] { "*BGR_EXT*", "DRAWING", "PATH" }, sDwgPath);

                // Refreshes path_lbl, and the rest of the drawing controls, from the new PATH.
                this.drawing_defaults();
            }
        }

        /// <summary>
        /// Normalises the file prefix through strName. If the typed text ended in a space, one
        /// trailing space is added back, so "A " stays "A " and "A" stays "A". An empty result is
        /// stored without a space. The normalised value is written back into the text box and into
        /// PREFIX.
        /// </summary>
        private void prefix_tb_Validating(object sender, CancelEventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            // Decides whether one trailing space is added back after strName runs. The three
            // branches cover whitespace-only text, text ending in a space, and all other text.
            string sDwgSpacer = "";
            // This test runs first so that Substring is never reached for an empty text, where
            // Length - 1 would be -1.
            if (this.prefix_tb.Text.Trim() == "")
            {
                sDwgSpacer = " ";
            }
            else if (this.prefix_tb.Text.Substring(this.prefix_tb.Text.Length - 1, 1) == " ")
            {
                sDwgSpacer = " ";
            }
            else
            {
                sDwgSpacer = "";
            }

            // strName gets the whole typed text, trailing space included. The spacer chosen above
            // is appended only to a non-empty result.
            string sDwgPrefix = this.prefix_tb.Text;
            sDwgPrefix = Main.strName(sDwgPrefix);
            if (sDwgPrefix != "")
            {
                sDwgPrefix += sDwgSpacer;
            }
            // Writing the text back shows the user the exact value that is stored.
            this.prefix_tb.Text = sDwgPrefix;

            // PREFIX is stored on every validation, even when it is unchanged.
            Main.cfgSet(new object[] { "*BGR_EXT*", "DRAWING", "PREFIX" }, sDwgPrefix);
        }

        /// <summary>
        /// Stores the annotation scale chosen in scales_cb when it differs from the stored one, or
        /// from the first scale if the stored one is unknown. The range check maps SelectedIndex
        /// -1, or an index past the list, to an empty selection.
        /// </summary>
        private void scales_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            // A null list from acadScales becomes empty. Every selection then maps to an empty
            // name.
            NamedScale[] adAnnoScales = Main.acadScales() ?? new NamedScale[] { };

            string sDwtCAnnoScale = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "DRAWING", "CANNOSCALE" }, ref sDwtCAnnoScale);
            // The same fallback as in drawing_defaults(), so choosing the first scale while the
            // stored name is unknown counts as no change.
            if ((adAnnoScales.Length > 0) && (Array.FindIndex(adAnnoScales, (namedScale => namedScale.m_name == sDwtCAnnoScale)) == -1))
            {
                sDwtCAnnoScale = adAnnoScales[0].m_name ?? sDwtCAnnoScale;
            }

            string sCAnnoScaleSelect = "";
            int iCAnnoScaleSelect = -1;

            iCAnnoScaleSelect = this.scales_cb.SelectedIndex;
            // Range(0, n) holds 0 to n−1. With three scales, indices 0, 1 and 2 are accepted,
            // while -1 and 3 leave sCAnnoScaleSelect empty.
            if (Enumerable.Range(0, adAnnoScales.Length).Contains(iCAnnoScaleSelect))
            {
                // A scale without a name gives an empty selection name.
                sCAnnoScaleSelect = adAnnoScales[iCAnnoScaleSelect].m_name ?? "";
            }

            if (sDwtCAnnoScale != sCAnnoScaleSelect)
            {
                // Unlike the template and layout handlers, no drawing_defaults() call follows, so
                // the controls stay as the user left them.
                Main.cfgSet(new object[] { "*BGR_EXT*", "DRAWING", "CANNOSCALE" }, sCAnnoScaleSelect);
            }
        }

        /// <summary>
        /// Links each control to a message key and a fallback text, then applies the texts through
        /// upd. The popup button is registered by its Tag "btn_drawing", not by a control name.
        /// </summary>
        private void setRscMAP()
        {
            // Each entry ties a control name to a message key and a German fallback text. upd at
            // the end applies them to the controls.
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb1.Name, "PELDETRO_DCL_ST3D_196", "Auswerten"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.item_radio.Name, "PELDETRO_BGR_153", "Artikel"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.cpos_radio.Name, "PELDETRO_BGR_154", "Position"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl.Name, "PELDETRO_DCL_BGR_115", "Baugruppe"));
            // label1 and cpos_radio use the same key and the same fallback.
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.label1.Name, "PELDETRO_BGR_154", "Position"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb5.Name, "PELDETRO_BAR_119", "Ausgabe"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb6.Name, "PELDETRO_BAR_121", "Ziel"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.wcs_radio.Name, "PELDETRO_BAR_122", "WKS"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.ucs_radio.Name, "PELDETRO_BAR_123", "BKS"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.wblock_radio.Name, "PELDETRO_BAR_124", "Einzelzeichnungen"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.is_dim_chk.Name, "PELDETRO_BGR_151", "Bemassung"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.is_label_chk.Name, "PELDETRO_BGR_152", "Beschriftung"));
            // The popup button is registered under its Tag value rather than a control Name.
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_drawing", "PELDETRO_BAR_120", "Werkstattzeichnung"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb10.Name, "PELDETRO_BAR_138", "Prototyp"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb11.Name, "PELDETRO_BAR_139", "Layout"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb12.Name, "PELDETRO_BAR_140", "Maßstab"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.fit_radio.Name, "PELDETRO_BAR_141", "Anpassen"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.fix_radio.Name, "PELDETRO_BAR_142", "Fest"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.att_attach_btn.Name, "PELDETRO_BAR_143", "Zuordnung Attribute"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb13.Name, "PELDETRO_BAR_144", "Speichern"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.prefix_lbl.Name, "PELDETRO_BAR_145\\...", "Praefix"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.files_btn.Name, "PELDETRO_BAR_146", "Dateien..."));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb5.Name, "PELDETRO_BAR_119", "Ausgabe"));
            // btn_OK and btn_Cancel come from CplForm. They are not created in InitializeComponent
            // here.
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            this.upd("RSC", this.Controls);
        }

        /// <summary>
        /// Choosing user coordinates leaves drawing mode. The main controls and the drawing
        /// settings are refreshed only when the mode actually changes. The same applies to
        /// wcs_radio_Click.
        /// </summary>
        private void ucs_radio_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            string sDrawMode = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "MODE" }, ref sDrawMode);

            // TARGET is stored in every case, before the mode is checked.
            Main.cfgSet(new object[] { "*BGR_EXT*", "TARGET" }, "UCS");

            // Only a switch away from "DRAWING" refreshes the dialog. In other modes the radios
            // keep whatever state the click left them in.
            if (sDrawMode == "DRAWING")
            {
                Main.cfgSet(new object[] { "*BGR_EXT*", "MODE" }, "MAIN");

                // defaults() collapses the popup because MODE is now "MAIN", and it sets the
                // target radios from the new TARGET.
                this.defaults();

                // Runs even though the section is now collapsed, so the drawing controls stay
                // filled.
                this.drawing_defaults();
            }
        }

        /// <summary>
        /// Choosing single drawings switches to drawing mode and stores TARGET as "DRAWING". A
        /// refresh happens only when the mode was not already "DRAWING".
        /// </summary>
        private void wblock_radio_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            string sDrawMode = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "MODE" }, ref sDrawMode);

            // "DRAWING" here is the TARGET value for single drawings. It is a separate setting
            // from MODE.
            Main.cfgSet(new object[] { "*BGR_EXT*", "TARGET" }, "DRAWING");

            // Any mode other than "DRAWING", empty included, switches to drawing mode.
            if (sDrawMode != "DRAWING")
            {
                Main.cfgSet(new object[] { "*BGR_EXT*", "MODE" }, "DRAWING");

                // With MODE now "DRAWING", defaults() expands the popup and runs
                // drawing_defaults() itself. The call below runs it a second time.
                this.defaults();

                this.drawing_defaults();
            }
        }

        private void wcs_radio_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }
            string sDrawMode = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "MODE" }, ref sDrawMode);

            // Stored in every case. The refresh below happens only when leaving drawing mode.
            Main.cfgSet(new object[] { "*BGR_EXT*", "TARGET" }, "WCS");

            if (sDrawMode == "DRAWING")
            {
                Main.cfgSet(new object[] { "*BGR_EXT*", "MODE" }, "MAIN");

                this.defaults();

                this.drawing_defaults();
            }

        }

        #region defaults()

        /// <summary>
        /// Definition der Defaultwerte 
        /// </summary>
        private void defaults()
        {
            // Fills all controls from the configuration. Stored selections that are no longer
            // valid are corrected and written back. m_defaults_is_running is raised the whole time
            // so that control handlers do not write half-set state back. Where rows are selected,
            // m_action_is_running is raised as well so the list box handlers do not fire for each
            // row.
            this.m_defaults_is_running = true;

            /**
             * Stückliste
             */
            bool isObject = false;
            bool isUuid = false;
            Ename bgr_ent = new Ename();
            string sUuid = "";

            object[] oBgrOrderKeys = new object[0];
            // The first key decides the assembly type: a string means a UUID, anything else is
            // cast to Ename. Every later lookup in this method uses that key.
            Main.cfgDir("*BGR_ORDER*", ref oBgrOrderKeys);
            if (oBgrOrderKeys.Length > 0)
            {
                if ((oBgrOrderKeys[0].GetType() == typeof(string)))
                {
                    sUuid = (string)oBgrOrderKeys[0];
                    isObject = false;
                    isUuid = true;
                }
                else
                {
                    bgr_ent = (Ename)oBgrOrderKeys[0];
                    isObject = true;
                    isUuid = false;
                }
            }

            // Single drawings and the drawing section need an assembly given as a non-empty Ename.
            // An assembly known only by UUID leaves both disabled.
            bool hasBGR = (isObject && !Ename.isNullOrEmpty(bgr_ent));

            /**
             * Ziel und Modus setzen
             */
            string sTarget = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "TARGET" }, ref sTarget);

            // class_txt_lbl is emptied on each refresh. Nothing in this class sets it again.
            this.class_txt_lbl.Text = "";
            // Any TARGET other than "WCS" or "UCS", empty included, checks wblock_radio. For
            // example, a missing TARGET shows single drawings.
            if (sTarget == "WCS")
            {
                this.wcs_radio.Checked = true;
                this.ucs_radio.Checked = false;
                this.wblock_radio.Checked = false;
            }
            else if (sTarget == "UCS")
            {
                this.wcs_radio.Checked = false;
                this.ucs_radio.Checked = true;
                this.wblock_radio.Checked = false;
            }
            else
            {
                this.wcs_radio.Checked = false;
                this.ucs_radio.Checked = false;
                this.wblock_radio.Checked = true;
            }
            // If TARGET falls into the single-drawing branch without an assembly Ename,
            // wblock_radio can end up checked and disabled at the same time.
            this.wblock_radio.Enabled = hasBGR;

            /**
             * Setzen der Stacking-Listen für die Modi Artikel/Position
             */
            string sEvalMode = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "EVAL_MODE" }, ref sEvalMode);
            // Only the exact value "ITEM" selects item mode. An empty or unknown EVAL_MODE falls
            // into position mode below.
            if (sEvalMode == "ITEM")
            {
                this.item_radio.Checked = true;
                this.cpos_lst_lb.Enabled = false;

                object[] oOrders = new object[0];
                // With no key under "*BGR_ORDER*", neither branch runs and the list stays empty.
                if (isObject)
                {
                    Main.cfgDir(new object[] { "*BGR_ORDER*", bgr_ent }, ref oOrders);
                }
                else if (isUuid)
                {
                    Main.cfgDir(new object[] { "*BGR_ORDER*", sUuid }, ref oOrders);
                }
                if (oOrders.Length > 0)
                {
                    // The sort fixes the row order that bgr_list_lb_SelectedIndexChanged relies on
                    // when it maps indices back to orders.
                    Array.Sort(oOrders);
                }

                this.bgr_list_lb.Items.Clear();
                // Each order key is cast to string here. Rows are added in sorted order, so row n
                // is oOrders[n].
                foreach (string oOrder in oOrders)
                {
                    string sOrderBez = "";
                    if (isObject)
                    {
                        Main.cfgGet(new object[] { "*BGR_ORDER*", bgr_ent, oOrder, "LABEL" }, ref sOrderBez);
                    }
                    else if (isUuid)
                    {
                        Main.cfgGet(new object[] { "*BGR_ORDER*", sUuid, oOrder, "LABEL" }, ref sOrderBez);
                    }

                    // Orders whose key is a UUID are shown by their label only. Other keys are
                    // shown as the key, then a tab, then the label.
                    string sOrderText = (Main.strUuidp(oOrder) ? "" : oOrder);
                    // For example, key "A1" gives "A1 \t" followed by bezGet of its LABEL, while a
                    // UUID key gives " \t" followed by the same.
                    sOrderText = (sOrderText + " \t" + Main.bezGet(sOrderBez));

                    this.bgr_list_lb.Items.Add(sOrderText);
                }

                // In item mode the position list is emptied as well as disabled.
                this.cpos_lst_lb.Items.Clear();

                string[] sActOrder = new string[0];
                // If no ACT_ORDER is stored, sActOrder stays empty and the fallback below selects
                // every order.
                Main.cfgGet(new object[] { "*BGR_EXT*", "ACT_ORDER" }, ref sActOrder);

                foreach (string sActOrders in sActOrder)
                {
                    // Stored selections that no longer exist are dropped. CplArray.Remove returns
                    // a new array, so the foreach keeps running over the original array. If
                    // nothing is left, every order is selected.
                    if (!CplArray.Contains(oOrders, sActOrders))
                    {
                        sActOrder = CplArray.Remove(sActOrder, sActOrders);
                    }
                }
                if (sActOrder.Length == 0)
                {
                    // For example, with orders o1, o2 and o3, a stored {o2, o9} keeps only o2, and
                    // a stored {o9} ends up empty and is replaced by all three orders.
                    sActOrder = new string[oOrders.Length];
                    if (oOrders.Length > 0)
                    {
                        oOrders.CopyTo(sActOrder, 0);
                    }
                }

                // Indices are taken from the same sorted array the rows were added from, so index
                // n addresses row n.
                int[] iActPath = new int[0];
                foreach (string oAct_tag in sActOrder)
                {
                    iActPath = CplArray.Append(iActPath, CplArray.IndexOf(oOrders, oAct_tag));
                }

                // Clearing first means only the stored orders end up selected, not those left over
                // from the previous fill.
                this.bgr_list_lb.SelectedItems.Clear();
                this.m_action_is_running = true;
                foreach (int i in iActPath)
                {
                    this.bgr_list_lb.SetSelected(i, true);
                }
                this.m_action_is_running = false;

                // The corrected selection is written back, so stale orders disappear from
                // ACT_ORDER.
                Main.cfgSet(new object[] { "*BGR_EXT*", "ACT_ORDER" }, sActOrder);
            }
            else
            {
                this.cpos_radio.Checked = true;
                // Enabled in position mode, so the user can narrow the orders by position.
                this.cpos_lst_lb.Enabled = true;

                object[] oTags = new object[0];
                Main.cfgDir("*BGR_CPOS*", ref oTags);
                if (oTags.Length > 0)
                {
                    // Rows are the sorted position keys. cpos_lst_lb_SelectedIndexChanged sorts
                    // the same keys to map indices back.
                    Array.Sort(oTags);
                }

                this.cpos_lst_lb.Items.Clear();
                foreach (string oTag in oTags)
                {
                    this.cpos_lst_lb.Items.Add(oTag);
                }

                string[] sActTags = new string[0];
                Main.cfgGet(new object[] { "*BGR_EXT*", "ACT_CPOS" }, ref sActTags);
                // Stored positions that no longer exist are dropped. If nothing is left, all
                // positions are selected, as with orders in item mode.
                foreach (string sActPath in sActTags)
                {
                    if (!CplArray.Contains(oTags, sActPath))
                    {
                        sActTags = CplArray.Remove(sActTags, sActPath);
                    }
                }
                if (sActTags.Length == 0)
                {
                    sActTags = new string[oTags.Length];
                    if (oTags.Length > 0)
                    {
                        oTags.CopyTo(sActTags, 0);
                    }
                }

                int[] iActPath = new int[0];
                foreach (string oAct_tag in sActTags)
                {
                    iActPath = CplArray.Append(iActPath, CplArray.IndexOf(oTags, oAct_tag));
                }

                this.cpos_lst_lb.SelectedItems.Clear();
                this.m_action_is_running = true;
                foreach (int i in iActPath)
                {
                    this.cpos_lst_lb.SetSelected(i, true);
                }
                this.m_action_is_running = false;

                // Written back before the order list is built, so the order list follows exactly
                // these positions.
                Main.cfgSet(new object[] { "*BGR_EXT*", "ACT_CPOS" }, sActTags);

                // The order list in position mode is the sorted union of the orders of the
                // selected positions, without empty or duplicate keys. The list box handlers must
                // rebuild it the same way to map indices back to orders.
                string[] sOrders = new string[0];
                foreach (string sActTag in sActTags)
                {
                    object[] oOrdersByTag = new object[0];
                    Main.cfgDir(new object[] { "*BGR_CPOS*", sActTag }, ref oOrdersByTag);
                    foreach (object order in oOrdersByTag)
                    {
                        if (((string)order != "") && !CplArray.Contains(sOrders, (string)order))
                        {
                            sOrders = CplArray.Append(sOrders, (string)order);
                        }
                    }
                }
                if (sOrders.Length > 0)
                {
                    Array.Sort(sOrders);
                }

                this.bgr_list_lb.Items.Clear();
                foreach (string oOrder in sOrders)
                {
                    string sOrderBez = "";
                    if (isObject)
                    {
                        // Labels are still read from the assembly under "*BGR_ORDER*", even though
                        // the order keys come from the positions.
                        Main.cfgGet(new object[] { "*BGR_ORDER*", bgr_ent, oOrder, "LABEL" }, ref sOrderBez);
                    }
                    else if (isUuid)
                    {
                        Main.cfgGet(new object[] { "*BGR_ORDER*", sUuid, oOrder, "LABEL" }, ref sOrderBez);
                    }

                    string sOrderText = (Main.strUuidp(oOrder) ? "" : oOrder);
                    sOrderText = (sOrderText + " \t" + Main.bezGet(sOrderBez));

                    this.bgr_list_lb.Items.Add(sOrderText);
                }

                /**
                 * Überprüfen der Auswahl
                 */
                string[] sActOrder = new string[0];
                // Pruned against the position-based order list, so an order of a deselected
                // position drops out of ACT_ORDER.
                Main.cfgGet(new object[] { "*BGR_EXT*", "ACT_ORDER" }, ref sActOrder);

                foreach (string f in sActOrder)
                {
                    if (!CplArray.Contains(sOrders, f))
                    {
                        sActOrder = CplArray.Remove(sActOrder, f);
                    }
                }
                if (sActOrder.Length == 0)
                {
                    sActOrder = new string[sOrders.Length];
                    if (sOrders.Length > 0)
                    {
                        sOrders.CopyTo(sActOrder, 0);
                    }
                }

                // iActPath is reused. Its position indices were already applied to cpos_lst_lb
                // above.
                iActPath = new int[0];
                foreach (string oAct_tag in sActOrder)
                {
                    iActPath = CplArray.Append(iActPath, CplArray.IndexOf(sOrders, oAct_tag));
                }

                this.bgr_list_lb.SelectedItems.Clear();
                this.m_action_is_running = true;
                foreach (int i in iActPath)
                {
                    this.bgr_list_lb.SetSelected(i, true);
                }
                this.m_action_is_running = false;

                // Stores the corrected order selection for position mode.
                Main.cfgSet(new object[] { "*BGR_EXT*", "ACT_ORDER" }, sActOrder);
            }

            /**
             * Setzen des Edit Popup
             */
            this.peldetroModalPopup1.Enabled = hasBGR;

            string sDrawMode = "";
            Main.cfgGet(new object[] { "*BGR_EXT*", "MODE" }, ref sDrawMode);
            // In drawing mode, drawing_defaults() runs as a nested call. When it finishes it
            // clears m_defaults_is_running, so the checkbox assignments below fire their handlers
            // and store IS_DIM and IS_LABEL again.
            if (sDrawMode == "DRAWING")
            {
                // Any MODE other than "DRAWING", empty included, collapses the section.
                this.peldetroModalPopup1.Expand();

                drawing_defaults();
            }
            else
            {
                this.peldetroModalPopup1.Collapse();
            }

            /**
             * Setzen der Bemassung / Beschriftung
             */
            bool isDim = false;
            // The handlers store IS_DIM and IS_LABEL as 1 or 0, and they are read here into bools.
            Main.cfgGet(new object[] { "*BGR_EXT*", "IS_DIM" }, ref isDim);
            bool isLabel = false;
            Main.cfgGet(new object[] { "*BGR_EXT*", "IS_LABEL" }, ref isLabel);

            this.is_dim_chk.Checked = isDim;
            this.is_label_chk.Checked = isLabel;

            // Cleared last, so the checkbox assignments above run while the guard is set, unless
            // the nested drawing_defaults() has already cleared it.
            this.m_defaults_is_running = false;
        }

        #endregion defaults()
        #endregion Methods 

        #region Fields 

        private CheckBox is_dim_chk;
        private CheckBox is_label_chk;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel5;
        private GroupBox InternalGroupBox;
        private CheckBox InternalCheckBox;
        private Button InternalButton;
        private Button att_attach_btn;
        /// <summary>
        /// Rows are the names from acadScales in their returned order. It is enabled only in
        /// fixed-scale mode.
        /// </summary>
        private ComboBox scales_cb;
        private RadioButton fix_radio;
        private RadioButton fit_radio;
        private Label prefix_lbl;
        private QuavaNorSharp.Controls.CplScrollLabel path_lbl;
        /// <summary>
        /// Its text is normalised and stored as PREFIX only when the box validates.
        /// </summary>
        private QuavaNorSharp.Controls.cplTextBox prefix_tb;
        private Button path_get_btn;
        private Button files_btn;
        private Label label1;
        private Label class_txt_lbl;
        /// <summary>
        /// Multi-select list whose rows are order texts in sorted key order. Its selected indices
        /// are stored as ACT_ORDER.
        /// </summary>
        private ListBox bgr_list_lb;
        private RadioButton item_radio;
        private RadioButton cpos_radio;
        private PictureBox error_pb;
        private PictureBox error_tagging_pb;
        private QuavaNorSharp.Controls.CplScrollLabel error_tagging_lbl;
        /// <summary>
        /// Multi-select list whose rows are sorted position keys. Its selected indices are stored
        /// as ACT_CPOS, and it is enabled only in position mode.
        /// </summary>
        private ListBox cpos_lst_lb;

        #endregion Fields 

    }
}
