/*
 * Edits the parameters of one bar assembly in a modal dialog and keeps all working values in the
 * configuration tree under "*BAR_PARM*" (OBJ, MODE, BT, PARM, IS_GD1, IS_GD2) rather than in
 * fields. ath_bar_parm stores the object and the start mode, holds the subtree, shows the dialog,
 * and writes the held subtree back when m_ret is 0. Six collapsible panels (plane angle, glazing,
 * variants, surface, stretch, strut) each pair a *_defaults method with a *_action method: the
 * defaults method reads limits from the object given by open_obj, normalises the stored value,
 * writes it back and refills the controls; the action method checks user input, stores it and
 * calls the same defaults method. While a defaults method refills controls it sets
 * m_defaults_is_running, and every action method returns at once while that flag is set, so the
 * change events fired by those writes do not loop back. Each defaults method ends by redrawing the
 * preview in dp_img.
 */
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;

using QuavaNorSharp.Controls;
using System;
using System.Drawing;

using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    public class BarParmDlg : CplForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Preview canvas; image() and surface_defaults clear its display list, draw into it and
        /// zoom to the extents.
        /// </summary>
        private CplDisplayImage dp_img;

        /// <summary>
        /// m_isInitialized is set only after InitializeComponent, so it is true only once every
        /// control exists.
        /// </summary>
        public BarParmDlg()
        {
            InitializeComponent();

            m_isInitialized = true;
        }

        /// <summary>
        /// Initialisierung des Hauptdialoges.
        /// </summary>
        public override void DlgInit()
        {
            // DlgInit sets up text, help and resources, configures the edit boxes, opens the panel
            // named by MODE and fills only that panel, in this order, because the defaults methods
            // need the edit flags and the open panel.
            setFormText("ATH_DCL_ST3D_569", "Parameter Stabbaugruppe");
            m_helpTopic = "~_BAR_PARM";
            m_bez = "BAR_PARM";

            //Ressourcen setzen
            setRscMAP();

            //-- planang
            cplEditProp planang_prop = new cplEditProp();
            // The root item of the bar object supplies the base units for the angle boxes; when
            // the root is missing or lobjUnit cannot read units from it, the CAD units from
            // acadUnitGet are used instead. The pointer is closed at once because only the units
            // are needed here.
            DtaFilePointer obj = open_obj();
            DataItem baseUnits = obj.get(null);
            if (baseUnits == null || (!Main.lobjUnit(baseUnits, ref planang_prop.baseUnits)))
            {
                planang_prop.baseUnits = Main.acadUnitGet();
            }
            DtaFilePointer.close(ref obj);

            // The three plane-angle boxes share angle type and two decimals; the min and max boxes
            // are disabled in the designer, so only the set box takes input.
            planang_prop.type = cplTextBox.type.kAngle;
            planang_prop.flag = 129;
            planang_prop.prec = 2;
            tb_planang_max.setEditFlags(planang_prop);
            tb_planang_min.setEditFlags(planang_prop);


            tb_planang_set.setEditFlags(planang_prop);

            //-- stretch
            cplEditProp stretch_prop = planang_prop;
            // The width and thickness boxes become float boxes using the format from getFormat, on
            // top of the unit and precision fields already set above.
            stretch_prop.type = cplTextBox.type.kFloat;
            stretch_prop.format = (lFormat)getFormat();

            tb_db_max.setEditFlags(stretch_prop);
            tb_db_min.setEditFlags(stretch_prop);
            tb_db_set.setEditFlags(stretch_prop);

            tb_dd_max.setEditFlags(stretch_prop);
            tb_dd_min.setEditFlags(stretch_prop);
            tb_dd_set.setEditFlags(stretch_prop);

            // MODE is written by ath_bar_parm before the dialog opens; an empty or unknown value
            // collapses all panels.
            string mode = "";
            Main.cfgGet(new object[] { "*BAR_PARM*", "MODE" }, ref mode);
            switch (mode)
            {
                case "PLANANG":
                    athFlowLayoutForPopup1.UpdateView(pop_planang);
                    break;
                case "GLAZING":
                    athFlowLayoutForPopup1.UpdateView(pop_glazing);
                    break;
                case "EXCHG":
                    athFlowLayoutForPopup1.UpdateView(pop_exchg);
                    break;
                case "SURFACE":
                    athFlowLayoutForPopup1.UpdateView(pop_surface);
                    break;
                case "STRETCH":
                    athFlowLayoutForPopup1.UpdateView(pop_stretch);
                    break;
                case "STRUT":
                    athFlowLayoutForPopup1.UpdateView(pop_strut);
                    break;
                default:
                    athFlowLayoutForPopup1.CloseAll();
                    break;
            }

            //Aufsetzen
            defaults0();

            //defaults
            if (mode == "PLANANG")
            {
                // Only the panel that is open gets its defaults now; the other panels are filled
                // when action0 opens them later.
                planang_defaults();
            }
            else if (mode == "GLAZING")
            {
                glazing_defaults();
            }
            else if (mode == "EXCHG")
            {
                exchg_defaults();
            }
            else if (mode == "SURFACE")
            {
                surface_defaults();
            }
            else if (mode == "STRETCH")
            {
                stretch_defaults();
            }
            else if (mode == "STRUT")
            {
                strut_defaults();
            }
            else
            {
                // With no panel open nothing is filled, and only the preview is drawn from the
                // stored PARM.
                image();
            }

            // In sub-dialog mode the three pick buttons, which close the dialog with m_ret 101,
            // 102 or 103, are turned off; planang_defaults and stretch_defaults also check
            // isSubDlg, so this covers the case where those did not run.
            if (isSubDlg())
            {
                btn_planang_get.Enabled = false;

                btn_db_get.Enabled = false;
                btn_dd_get.Enabled = false;
            }
        }

        /// <summary>
        /// Setzen der Ressourcen
        /// </summary>
        private void setRscMAP()
        {
            // Each entry maps a control name to a resource key and a fallback text. The popup
            // header buttons are listed by the strings in their Tag ("btn_planang" and so on),
            // because the designer gives every header button the same Name, "InternalButton".
            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_planang", "ATH_BAR_161", "Flächenwinkel"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_glazing", "ATH_BAR_162", "Einspannung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_gd1.Name, "ATH_DCL_ST3D_353", "links"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_gd2.Name, "ATH_DCL_ST3D_354", "rechts"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_exchg", "ATH_DCL_ST3D_360", "Varianten"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_parts.Name, "ATH_DCL_ST3D_359", "Bauteile"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_exchg_lst.Name, "ATH_DCL_ST3D_360", "Varianten"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_surface", "ATH_BAR_163", "Oberfläche"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_bt_lst.Name, "ATH_BAR_250", "Bauteil"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb_total.Name, "ATH_BAR_248", "Umlaufend"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb_surface_1.Name, "ATH_BAR_249", "Teilfläche"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb_surface_2.Name, "ATH_BAR_249", "Teilfläche"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_stretch", "ATH_DCL_ST3D_466", "Strecken"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_db.Name, "ATH_DCL_ST3D_349", "Breite"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_dd.Name, "ATH_DCL_ST3D_350", "Dicke"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_strut", "ATH_DCL_ST3D_320", "Versteifung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_cons.Name, "ATH_DCL_ST3D_351", "Konstruktion"));


            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_reset.Name, "ATH_DCL_ST3D_357", "Rücksetzen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "OK"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // RSC_MAP has to be complete before this call, which receives the form's whole control
            // collection.
            upd("RSC", Controls);
        }

        #region Buttons

        /// <summary>
        /// The six header-button handlers pass lower-case keys; action0 upper-cases them before
        /// comparing them with MODE.
        /// </summary>
        private void pop_planang_InternalButton_Click(object sender, EventArgs e)
        {
            action0("planang");
        }

        private void pop_glazing_InternalButton_Click(object sender, EventArgs e)
        {
            action0("glazing");
        }

        private void pop_exchg_InternalButton_Click(object sender, EventArgs e)
        {
            action0("exchg");
        }

        private void pop_surface_InternalButton_Click(object sender, EventArgs e)
        {
            action0("surface");
        }

        private void pop_stretch_InternalButton_Click(object sender, EventArgs e)
        {
            action0("stretch");
        }

        private void pop_strut_InternalButton_Click(object sender, EventArgs e)
        {
            action0("strut");
        }

        /// <summary>
        /// Reset also goes through action0, which then reloads the object's default parameters.
        /// </summary>
        private void btn_reset_Click(object sender, EventArgs e)
        {
            action0("reset");
        }

        /// <summary>
        /// Validating acts only when the text was edited, so tabbing through the box does not
        /// re-check the range or show the range message again.
        /// </summary>
        private void tb_planang_set_Validating(object sender, EventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                planang_action("planang_set");
            }
        }

        /// <summary>
        /// Picking the angle in the drawing closes the dialog with m_ret 103 (see planang_action).
        /// </summary>
        private void btn_planang_get_Click(object sender, EventArgs e)
        {
            planang_action("planang_get");
        }

        /// <summary>
        /// These CheckedChanged and SelectedIndexChanged events also fire when glazing_defaults
        /// sets Checked or SelectedIndex; the m_defaults_is_running guard in glazing_action ignores
        /// those.
        /// </summary>
        private void chk_is_gd1_CheckedChanged(object sender, EventArgs e)
        {
            glazing_action("is_gd1");
        }

        private void chk_is_gd2_CheckedChanged(object sender, EventArgs e)
        {
            glazing_action("is_gd2");
        }

        private void cb_gd1_SelectedIndexChanged(object sender, EventArgs e)
        {
            glazing_action("gd1");
        }

        private void cb_gd2_SelectedIndexChanged(object sender, EventArgs e)
        {
            glazing_action("gd2");
        }

        /// <summary>
        /// Both list boxes are rebuilt by exchg_defaults; their indices line up with the filtered
        /// part list and the variant list that exchg_action computes again.
        /// </summary>
        private void lb_parts_SelectedIndexChanged(object sender, EventArgs e)
        {
            exchg_action("parts");
        }

        private void lb_exchg_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            exchg_action("exchg_lst");
        }

        /// <summary>
        /// The surface handlers all go through surface_action, which finds the current part again
        /// before it acts on the key.
        /// </summary>
        private void cb_bt_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            surface_action("bt_lst");
        }

        private void chk_is_total_CheckedChanged(object sender, EventArgs e)
        {
            surface_action("is_total");
        }

        private void btn_surface_total_Click(object sender, EventArgs e)
        {
            surface_action("surface_total");
        }

        private void chk_is_surface_1_CheckedChanged(object sender, EventArgs e)
        {
            surface_action("is_surface_1");
        }

        private void btn_surface_1_Click(object sender, EventArgs e)
        {
            surface_action("surface_1");
        }

        private void chk_is_surface_2_CheckedChanged(object sender, EventArgs e)
        {
            surface_action("is_surface_2");
        }

        private void btn_surface_2_Click(object sender, EventArgs e)
        {
            surface_action("surface_2");
        }

        /// <summary>
        /// Same edited-only rule as for the angle box; width and thickness are checked against the
        /// STRETCH limits in stretch_action.
        /// </summary>
        private void tb_db_set_Validating(object sender, EventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                stretch_action("db_set");
            }
        }

        private void btn_db_get_Click(object sender, EventArgs e)
        {
            stretch_action("db_get");
        }

        private void tb_dd_set_Validating(object sender, EventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                stretch_action("dd_set");
            }
        }

        private void btn_dd_get_Click(object sender, EventArgs e)
        {
            stretch_action("dd_get");
        }

        /// <summary>
        /// The index of the construction combo maps to the key order of ath_bar_strut_lst.
        /// </summary>
        private void cb_cons_SelectedIndexChanged(object sender, EventArgs e)
        {
            strut_action("cons");
        }
        #endregion
        #region image

        /// <summary>
        /// Draws the preview from the committed parameters stored under "*BAR_PARM*"/"PARM".
        /// </summary>
        void image()
        {
            image(null);
        }

        /// <summary>
        /// When parm is given, it is wrapped in an extended-list pointer instead of reading the
        /// configuration, so exchg_defaults can preview a variant choice. Both pointers are closed
        /// before zooming, and BarAttachDlg.image_bar does the drawing.
        /// </summary>
        void image(DataItem parm)
        {
            dp_img.gdx().clear();

            DtaFilePointer obj = open_obj();
            DtaFilePointer parm_obj = null;
            if (parm == null)
            {
                parm_obj = DtaFilePointer.open(DtaType.kDTA_LOCAL_TAB, DtaFilePointer.kRead, new DataKey(new object[] { "*BAR_PARM*", "PARM" }));
            }
            else
            {
                parm_obj = DtaFilePointer.open(DtaType.kDTA_EXLIST, DtaFilePointer.kRead);
                parm_obj.set(null, parm);
            }
            BarAttachDlg.image_bar(dp_img.gdx(), obj, parm_obj);


            DtaFilePointer.close(ref obj);
            DtaFilePointer.close(ref parm_obj);

            dp_img.zoomExtents();
        }

        #endregion

        /// <summary>
        /// Handles panel toggling and reset. Clicking the header of the panel that is already open
        /// clears MODE and collapses everything. For example, MODE "GLAZING" plus a click on
        /// glazing gives key null, so CloseAll runs and only image() redraws; a click on strut
        /// stores "STRUT" and runs strut_defaults.
        /// </summary>
        void action0(string key)
        {
            if (m_defaults_is_running)
            {
                return;
            }

            //pop
            if (CplArray.Contains(new string[] { "PLANANG", "GLAZING", "EXCHG", "SURFACE", "STRETCH", "STRUT" }, key.ToUpper()))
            {
                // key is upper-cased only inside this branch, so "reset" keeps its lower case and
                // falls through to the check below.
                string mode = "";
                Main.cfgGet(new object[] { "*BAR_PARM*", "MODE" }, ref mode);
                key = key.ToUpper();
                // A null key also reaches the default case of the switch, which collapses all
                // panels.
                key = mode == key ? null : key;
                Main.cfgSet(new object[] { "*BAR_PARM*", "MODE" }, key);

                switch (key)
                {
                    case "PLANANG":
                        athFlowLayoutForPopup1.UpdateView(pop_planang);
                        break;
                    case "GLAZING":
                        athFlowLayoutForPopup1.UpdateView(pop_glazing);
                        break;
                    case "EXCHG":
                        athFlowLayoutForPopup1.UpdateView(pop_exchg);
                        break;
                    case "SURFACE":
                        athFlowLayoutForPopup1.UpdateView(pop_surface);
                        break;
                    case "STRETCH":
                        athFlowLayoutForPopup1.UpdateView(pop_stretch);
                        break;
                    case "STRUT":
                        athFlowLayoutForPopup1.UpdateView(pop_strut);
                        break;
                    default:
                        athFlowLayoutForPopup1.CloseAll();
                        break;
                }

                #region defaults
                //ggf. defaults rufen
                if (key == "PLANANG")
                {
                    planang_defaults();
                }
                else if (key == "GLAZING")
                {
                    glazing_defaults();
                }
                else if (key == "EXCHG")
                {
                    exchg_defaults();
                }
                else if (key == "SURFACE")
                {
                    surface_defaults();
                }
                else if (key == "STRETCH")
                {
                    stretch_defaults();
                }
                else if (key == "STRUT")
                {
                    strut_defaults();
                }
                else
                {
                    image();
                }
                #endregion
                // Panel toggling never runs the reset code below.
                return;
            }

            // Reset replaces PARM with the object's default parameters from barParm0 and removes
            // both glazing flags, then refills only the open panel. MODE and BT are kept, and
            // defaults0 is not called again.
            if (key == "reset")
            {
                //reset alle Parameter
                DtaFilePointer obj = open_obj();
                Main.cfgSet(new object[] { "*BAR_PARM*", "PARM" }, Main.barParm0(obj));
                Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD1" }, null);
                Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD2" }, null);
                DtaFilePointer.close(ref obj);

                string mode = "";
                Main.cfgGet(new object[] { "*BAR_PARM*", "MODE" }, ref mode);
                if (mode == "PLANANG")
                {
                    planang_defaults();
                }
                else if (mode == "GLAZING")
                {
                    glazing_defaults();
                }
                else if (mode == "EXCHG")
                {
                    exchg_defaults();
                }
                else if (mode == "SURFACE")
                {
                    surface_defaults();
                }
                else if (mode == "STRETCH")
                {
                    stretch_defaults();
                }
                else if (mode == "STRUT")
                {
                    strut_defaults();
                }
                else
                {
                    image();
                }
            }
        }

        /// <summary>
        /// Handles the plane angle: "planang_get" closes the dialog, and "planang_set" checks the
        /// typed angle and stores it.
        /// </summary>
        private void planang_action(string key)
        {
            if (m_defaults_is_running)
            {
                return;
            }

            if (key == "planang_get")
            {
                // ath_bar_parm returns true only for m_ret 1 and restores its saved subtree only
                // for 0, so 103 keeps the edited values but reports no success.
                m_ret = 103;
                Close();
            }
            else if (key == "planang_set")
            {
                //Min, Max, Def

                DtaFilePointer obj = open_obj();
                // PLANANG_DEF is read first because max and min start as the default, so a missing
                // limit falls back to the default angle.
                double def = 0.0;
                bool _def_exists = obj.lobjGet("PLANANG_DEF", ref def);

                double max = def, min = def;
                bool _max_exists = obj.lobjGet("PLANANG_MAX", ref max) || _def_exists;
                bool _min_exists = obj.lobjGet("PLANANG_MIN", ref min) || _def_exists;
                DtaFilePointer.close(ref obj);

                //--

                double old_val = Main.gRad(def);

                // The stored PLANANG goes through gRad when written and gDeg when shown, so
                // old_val starts as gRad of the default and is compared in display units below.
                bool _old_val_exists = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "PLANANG" }, ref old_val);

                double set_val = 0.0;
                tb_planang_set.getVal(ref set_val);

                //set_val prüfen
                if (!(min <= set_val && set_val <= max))
                {
                    //fehler
                    MessageBox.Show(Main.msgGet("ATH_BAR_002", "Wertebereich") + ": " + min + " ... " + max,
                        Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Example: limits 10 and 80, input 95: the range message shows "10 ... 80" and
                    // the box returns to the stored or default angle, or to 10 when neither
                    // exists.
                    set_val = (_old_val_exists || _def_exists) ? Main.gDeg(old_val) : min;
                    tb_planang_set.setVal(set_val);
                }

                // A value is written when it differs from the stored one or when nothing was
                // stored before; planang_defaults then clamps it again, refills the boxes and
                // redraws.
                if (set_val != Main.gDeg(old_val) || !(_old_val_exists || _def_exists))
                {
                    //val <> old_val
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "PLANANG" }, Main.gRad(set_val));
                    planang_defaults();
                }
            }
        }

        /// <summary>
        /// Handles the two glazing sides: "gd1"/"gd2" store the chosen value, and "is_gd1"/"is_gd2"
        /// store the side switch.
        /// </summary>
        private void glazing_action(string key)
        {
            if (m_defaults_is_running)
            {
                return;
            }

            switch (key)
            {
                case "gd1":
                    {
                        DtaFilePointer obj = open_obj();
                        // The keys under GLAZING/GD are sorted the same way glazing_defaults sorts
                        // them when it fills the combo, so SelectedIndex points at the same key
                        // here.
                        DataItem gd = obj.get(new object[] { "GLAZING", "GD" });
                        int fills = 0;
                        obj.lobjGet(new object[] { "GLAZING", "FILLS" }, ref fills);
                        bool gd_equal = false;
                        obj.lobjGet(new object[] { "GLAZING", "GD_EQUAL" }, ref gd_equal);
                        // GD_EQUAL only counts when FILLS is 3, meaning both side bits are set.
                        gd_equal = gd_equal && fills == 3;
                        DtaFilePointer.close(ref obj);

                        object[] gd_lst = new object[] { };
                        gd.getKeyList(ref gd_lst);
                        Array.Sort(gd_lst);

                        double old_val = 0.0;
                        Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "GD1" }, ref old_val);

                        int idx = cb_gd1.SelectedIndex;
                        if (idx < gd_lst.Length && gd_lst[idx].GetType() == typeof(string))
                        {
                            //val <> old_val
                            double val = Main.strKeyGd((string)gd_lst[idx]);
                            // strKeyGd turns the list key into the number that is stored; nothing
                            // is written if it equals the stored GD1.
                            if (val != old_val)
                            {
                                Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "GD1" }, val);

                                //wenn gd_equal, dann beides setzen
                                if (gd_equal)
                                {
                                    // With equal sides GD2 follows GD1. glazing_defaults disables
                                    // the right-hand controls in that case, so GD2 is changed only
                                    // from here.
                                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "GD2" }, val);
                                }
                                glazing_defaults();
                            }

                        }
                        else
                        {
                            // A key that is not a string is not stored; the controls are rebuilt
                            // from the stored values instead.
                            glazing_defaults();
                        }
                    }
                    break;

                case "is_gd1":
                    // The switch is stored as 1 or 0; glazing_defaults treats a missing entry or
                    // any non-zero value as on.
                    Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD1" }, chk_is_gd1.Checked ? 1 : 0);
                    glazing_defaults();
                    break;

                case "gd2":
                    {
                        DtaFilePointer obj = open_obj();
                        DataItem gd = obj.get(new object[] { "GLAZING", "GD" });
                        DtaFilePointer.close(ref obj);

                        object[] gd_lst = new object[] { };
                        gd.getKeyList(ref gd_lst);
                        Array.Sort(gd_lst);


                        double old_val = 0.0;
                        Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "GD2" }, ref old_val);

                        int idx = cb_gd2.SelectedIndex;
                        // Same index-to-key lookup as for the left side, without the equal-sides
                        // mirroring.
                        if (idx < gd_lst.Length && gd_lst[idx].GetType() == typeof(string))
                        {
                            //val <> old_val
                            double val = Main.strKeyGd((string)gd_lst[idx]);
                            if (val != old_val)
                            {
                                Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "GD2" }, val);

                                glazing_defaults();
                            }
                        }
                        else
                        {
                            glazing_defaults();
                        }
                    }
                    break;

                case "is_gd2":
                    Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD2" }, chk_is_gd2.Checked ? 1 : 0);
                    glazing_defaults();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the variant panel. It rebuilds the same filtered part list and variant list that
        /// exchg_defaults shows, so the list box indices select the right entries, and then acts on
        /// "parts" or "exchg_lst".
        /// </summary>
        private void exchg_action(string key)
        {
            if (m_defaults_is_running)
            {
                return;
            }

            //part
            DtaFilePointer obj = open_obj();

            //liste der Bauteile
            object[] parts_lst = new object[] { };
            // Part keys under BT are sorted before filtering so the order matches lb_parts.
            DataItem parts = obj.get("BT");
            if (parts != null && parts.isDir())
            {
                parts.getKeyList(ref parts_lst);
                Array.Sort(parts_lst);
            }

            //liste der Varianten
            object[] ex_parts_lst = new object[] { };
            DataItem ex_parts = obj.get("EXCHG");
            if (ex_parts != null && ex_parts.isDir())
            {
                ex_parts.getKeyList(ref ex_parts_lst);
            }

            //parts anhand ex_parts filtern
            for (int i = 0; i < parts_lst.Length; i++)
            {

                //leer
                object xref0 = null;
                Ename xref = new Ename();
                string xref1 = "";
                if (obj.get(new object[] { "BT", parts_lst[i], "XREF" }, ref xref)) { xref0 = xref; }
                else if (obj.get(new object[] { "BT", parts_lst[i], "XREF" }, ref xref1)) { xref0 = xref1; }

                //ex_part ohne XREF kann nur ohne exchg löschen sein
                int subtract = 0;
                obj.lobjGet(new object[] { "BT", parts_lst[i], "SUBTRACT" }, ref subtract);

                if (!CplArray.Contains(ex_parts_lst, xref0))
                {
                    if (!(subtract == 1 && CplArray.Contains(ex_parts_lst, parts_lst[i])))
                    {
                        // i is decremented after removal so the element that moved into slot i is
                        // checked next.
                        parts_lst = CplArray.RemoveAt(parts_lst, i--);
                    }


                }
            }

            //default part
            string part = "";
            // The stored part is used if it is still in the filtered list, otherwise the first
            // part.
            Main.cfgGet(new object[] { "*BAR_PARM*", "BT" }, ref part);
            if (!CplArray.Contains(parts_lst, (object)part) && parts_lst.Length != 0 && parts_lst[0].GetType() == typeof(string))
            {
                part = (string)parts_lst[0];
            }

            // The exchange source is the part's XREF, or the part key itself when the part has no
            // XREF.
            object ex_part = null;
            if (part.Length > 0)
            {
                Ename exname = new Ename();
                string exstring = "";
                if (obj.get(new object[] { "BT", part, "XREF" }, ref exname))
                {
                    ex_part = exname;
                }
                else if (obj.get(new object[] { "BT", part, "XREF" }, ref exstring))
                {
                    ex_part = exstring;
                }
                else
                {
                    ex_part = part;
                }
            }

            //liste der Varianten
            object[] ex_lst = new object[] { };
            if (ex_part != null)
            {
                // The variant list starts with ex_part itself, then "NUL" when present, then the
                // other variants.
                ex_lst = ath_bar_exchg_lst(obj, ex_part);
            }

            //default variante
            //muss bereits das richtige Format haben (ename oder string)
            object ex = null;
            // The stored variant is read in the same type as the list entries (Ename before
            // string); when it is not in the list, the first entry, ex_part itself, is used.
            if (ex_part != null && ex_lst.Length != 0)
            {
                Ename exname = new Ename();
                string exstring = "";
                if (Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", part }, ref exname))
                {
                    ex = exname;
                }
                else if (Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", part }, ref exstring))
                {
                    ex = exstring;
                }

                if (!CplArray.Contains(ex_lst, ex))
                {
                    ex = ex_lst[0];
                }
            }

            DtaFilePointer.close(ref obj);

            //aktualisieren entsprechend part oder ex als "key"
            if (key == "parts")
            {
                // A new part selection is stored as BT, and exchg_defaults then derives the
                // variant list for that part.
                if (parts_lst.Length > lb_parts.SelectedIndex)
                {
                    string _tmp_part = (string)parts_lst[lb_parts.SelectedIndex];
                    //part ändert sich, neue Defaults ableiten
                    if (_tmp_part != part)
                    {
                        Main.cfgSet(new object[] { "*BAR_PARM*", "BT" }, _tmp_part);
                        exchg_defaults();
                    }
                }

            }
            else if (key == "exchg_lst")
            {
                // Choosing ex_part stores null under PARM/EXCHG/<part>, so only real replacements
                // are kept.
                if (ex_lst.Length > lb_exchg_lst.SelectedIndex)
                {
                    object _tmp_ex = ex_lst[lb_exchg_lst.SelectedIndex];
                    //Variante ändert sich, neue Defaults ableiten
                    if (_tmp_ex != ex)
                    {
                        // Wert in PARM/ActParts/<Bauteil> wird u.a. für Stoffliste verwendet
                        // wenn PARM/ActParts/<Bauteil> belegt ist, dann wird dieser Code verwendet,
                        // siehe Reiter Info/Tooltip im Parameterdialog
                        Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", part }, _tmp_ex == ex_part ? null : _tmp_ex);

                        //PARM/SURFACE ableiten, neue Oberfläche
                        DataItem obj_ = new DataItem();
                        // The chosen variant is opened as an object; if it holds exactly one BT
                        // entry, that entry's SURFACE replaces PARM/SURFACE/<part>, and defaults0
                        // runs because pop_surface is enabled only when PARM/SURFACE exists.
                        obj_.set(null, _tmp_ex);
                        DtaFilePointer xref_obj = DtaFilePointer.lobjOpen(obj_);
                        object[] lst = new object[] { };
                        if (xref_obj != null) { xref_obj.dir("BT", ref lst); }
                        if (lst.Length == 1 && typeof(string) == lst[0].GetType())
                        {
                            DataItem surface = xref_obj.get(new object[] { "BT", (string)lst[0], "SURFACE" });
                            Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", part }, surface);
                            defaults0();
                        }

                        exchg_defaults();
                    }
                }
            }
        }


        /// <summary>
        /// Handles the surface panel. It resolves the current part from the surface part list,
        /// loads its stored surface parameters (or an empty item) and the object's default surface
        /// for the "is_*" switches, then acts on the key.
        /// </summary>
        void surface_action(string key)
        {
            if (m_defaults_is_running)
            {
                return;
            }

            //Liste der Bauteile (ohne Varianten)
            DtaFilePointer obj = open_obj();
            // Only parts that have a SURFACE, directly or through their referenced variant, are
            // listed.
            string[] bt_lst = cpl_bar_surface_bt_lst(obj);

            string bt = "";
            Main.cfgGet(new object[] { "*BAR_PARM*", "BT" }, ref bt);

            if (!CplArray.Contains(bt_lst, bt))
            {
                // If the stored part has no surface, the first listed part is used, or "" when the
                // list is empty.
                bt = bt_lst.Length != 0 ? bt_lst[0] : "";
            }

            //PARM
            DataItem parm = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", bt });
            if (parm == null) { parm = new DataItem(); }

            DataItem bt_surface = null;
            // bt_surface comes from the object's default parameters; checking a switch copies the
            // matching default entry into PARM.
            if (Main.barParm0(obj) != null)
            {
                bt_surface = Main.barParm0(obj).get(new object[] { "SURFACE", bt });
            }

            if (key == "bt_lst")
            {
                int index = cb_bt_lst.SelectedIndex;
                // The combo items were built from the same bt_lst in surface_defaults, so the
                // index selects the same part key.
                if (bt_lst.Length != 0 && index < bt_lst.Length)
                {
                    string _new_bt = bt_lst[index];
                    Main.cfgSet(new object[] { "*BAR_PARM*", "BT" }, _new_bt);
                    surface_defaults();
                }
                return;
            }

            if (key == "is_total")
            {
                if (chk_is_total.Checked)
                {
                    // Checking the all-round surface copies the default TOTAL entry; unchecking
                    // removes TOTAL from the stored part.
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", bt, "TOTAL" }, bt_surface.get("TOTAL"));
                }
                else
                {
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", bt, "TOTAL" }, null);
                }

                surface_defaults();
            }

            else if (key == "surface_total")
            {
                //SuchText übergeben
                Main.cfgSet(new object[] { "*SURFACE*", "CALL" }, "SELECT");

                Ename surface = new Ename();
                DtaFilePointer surfaceObj = null;
                if (Main.editObj(ref surface, "SURFACE"))
                {
                    surfaceObj = DtaFilePointer.open(DtaType.kDTA_OBJECT, DtaFilePointer.kReadWrite, surface);
                }

                string name = "";
                parm.get(new object[] { "TOTAL", "COAT", "NAME" }, ref name);
                if (name.Length > 0)
                {
                    // The editor is pre-searched with the current coat name when there is one.
                    SurfaceEditDlg.btSearch(name);
                }

                Boolean ok = SurfaceEditDlg.menu();

                string key2 = "";
                Main.cfgGet(new object[] { "*SURFACE*", "BT" }, ref key2);
                // Only when the editor returns ok and a key was chosen is that coat read from the
                // surface object and stored as TOTAL/COAT.
                if (ok && key2.Length > 0)
                {
                    DataItem coat = surfaceObj.get(key2);
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", bt, "TOTAL", "COAT" }, coat);
                    surface_defaults();
                }
            }
            else if (key == "is_surface_1")
            {
                // Partial surface 1 follows the same pattern as TOTAL, under key "1".
                if (chk_is_surface_1.Checked)
                {
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", bt, "1" }, bt_surface.get("1"));
                }
                else
                {
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", bt, "1" }, null);
                }

                surface_defaults();

            }
            else if (key == "surface_1")
            {
                //SuchText übergeben
                Main.cfgSet(new object[] { "*SURFACE*", "CALL" }, "SELECT");

                Ename surface = new Ename();
                DtaFilePointer surfaceObj = null;
                if (Main.editObj(ref surface, "SURFACE"))
                {
                    surfaceObj = DtaFilePointer.open(DtaType.kDTA_OBJECT, DtaFilePointer.kReadWrite, surface);
                }

                string name = "";
                // Same selection flow as for TOTAL, storing the coat under "1"/COAT.
                parm.get(new object[] { "1", "COAT", "NAME" }, ref name);
                if (name.Length > 0)
                {
                    SurfaceEditDlg.btSearch(name);
                }

                Boolean ok = SurfaceEditDlg.menu();

                string key2 = "";
                Main.cfgGet(new object[] { "*SURFACE*", "BT" }, ref key2);
                if (ok && key2.Length > 0)
                {
                    DataItem coat = surfaceObj.get(key2);
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", bt, "1", "COAT" }, coat);
                    surface_defaults();
                }

                if (surfaceObj != null)
                {
                    DtaFilePointer.close(ref surfaceObj);
                }

            }
            else if (key == "is_surface_2")
            {
                // Partial surface 2 follows the same pattern, under key "2".
                if (chk_is_surface_2.Checked)
                {
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", bt, "2" }, bt_surface.get("2"));
                }
                else
                {
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", bt, "2" }, null);
                }

                surface_defaults();

            }
            else if (key == "surface_2")
            {
                //SuchText übergeben
                Main.cfgSet(new object[] { "*SURFACE*", "CALL" }, "SELECT");

                Ename surface = new Ename();
                DtaFilePointer surfaceObj = null;
                if (Main.editObj(ref surface, "SURFACE"))
                {
                    surfaceObj = DtaFilePointer.open(DtaType.kDTA_OBJECT, DtaFilePointer.kReadWrite, surface);
                }

                string name = "";
                // Same selection flow, storing the coat under "2"/COAT.
                parm.get(new object[] { "2", "COAT", "NAME" }, ref name);
                if (name.Length > 0)
                {
                    SurfaceEditDlg.btSearch(name);
                }

                Boolean ok = SurfaceEditDlg.menu();

                string key2 = "";
                Main.cfgGet(new object[] { "*SURFACE*", "BT" }, ref key2);
                if (ok && key2.Length > 0)
                {
                    DataItem coat = surfaceObj.get(key2);
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", bt, "2", "COAT" }, coat);
                    surface_defaults();
                }
            }
        }

        /// <summary>
        /// Handles width (DB) and thickness (DD): the "get" keys close the dialog for picking, and
        /// the "set" keys check a typed value against the STRETCH limits.
        /// </summary>
        private void stretch_action(string key)
        {
            if (m_defaults_is_running)
            {
                return;
            }

            if (key == "db_get")
            {
                // m_ret 101 (width) and 102 (thickness) are neither 0 nor 1, so ath_bar_parm keeps
                // the edits and returns false.
                m_ret = 101;
                Close();
            }
            else if (key == "dd_get")
            {
                m_ret = 102;
                Close();
            }
            else if (key == "db_set")
            {
                DtaFilePointer obj = open_obj();
                double val = 0.0;
                double max = 0.0;
                double min = 0.0;
                // The object's DB value is the fallback for the stored width. Missing XMIN or XMAX
                // leave the limits at 0.
                obj.lobjGet("DB", ref val);
                obj.lobjGet(new object[] { "STRETCH", "XMAX" }, ref max);
                obj.lobjGet(new object[] { "STRETCH", "XMIN" }, ref min);
                DtaFilePointer.close(ref obj);

                double old_val = val;

                // old_val keeps the object's width unless a width was stored before.
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "DB" }, ref old_val);

                val = 0.0;
                tb_db_set.getVal(ref val);

                //set_val prüfen
                if (!(min <= val && val <= max))
                {
                    //fehler
                    MessageBox.Show(Main.msgGet("ATH_BAR_002", "Wertebereich") + ": " + min + " ... " + max, Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Example: XMIN 500, XMAX 1200, input 1500: the range message shows "500 ...
                    // 1200" and the box returns to old_val.
                    val = old_val;
                    tb_db_set.setVal(val);
                }

                // Only a changed value is stored; stretch_defaults then refills both rows and
                // redraws.
                if (val != old_val)
                {
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "DB" }, val);
                    stretch_defaults();
                }
            }
            else if (key == "dd_set")
            {
                // Thickness uses DD and the YMIN/YMAX limits, with the same fallbacks as width.
                DtaFilePointer obj = open_obj();
                double val = 0.0;
                double max = 0.0;
                double min = 0.0;
                obj.lobjGet("DD", ref val);
                obj.lobjGet(new object[] { "STRETCH", "YMAX" }, ref max);
                obj.lobjGet(new object[] { "STRETCH", "YMIN" }, ref min);
                DtaFilePointer.close(ref obj);

                double old_val = val;

                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "DD" }, ref old_val);

                val = 0.0;
                tb_dd_set.getVal(ref val);

                //set_val prüfen
                if (!(min <= val && val <= max))
                {
                    //fehler
                    MessageBox.Show(Main.msgGet("ATH_BAR_002", "Wertebereich") + ": " + min + " ... " + max, Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    val = old_val;
                    tb_dd_set.setVal(val);
                }

                if (val != old_val)
                {
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "DD" }, val);
                    stretch_defaults();
                }
            }
        }

        /// <summary>
        /// Stores the chosen construction type under PARM/STRUT.
        /// </summary>
        private void strut_action(string key)
        {
            if (m_defaults_is_running)
            {
                return;
            }

            if (key == "cons")
            {
                DtaFilePointer obj = open_obj();
                string orig = null;
                obj.lobjGet(new object[] { "STRUT", "CONS" }, ref orig);
                // The choices come from the object's own STRUT/CONS, so they match the list built
                // by strut_defaults.
                CplMap_Unsorted<string, string> cns = ath_bar_strut_lst(orig);

                string cns_old = null;
                // Without a stored choice, the object's original construction is the one compared
                // against.
                if (!Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "STRUT" }, ref cns_old))
                {
                    cns_old = orig;
                }

                DtaFilePointer.close(ref obj);
                // The index is mapped through the key order of the map; an index past the end
                // gives null.
                string cns_val = cb_cons.SelectedIndex < cns.Count ? cns.Keys[cb_cons.SelectedIndex] : null;
                if (cns_val != cns_old)
                {
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "STRUT" }, cns_val);
                    strut_defaults();
                }
            }
        }
        #region defaults

        /// <summary>
        /// Enables each panel from what the object supports and shows the object label at the top.
        /// The surface panel depends on PARM/SURFACE in the configuration, not on the object.
        /// </summary>
        void defaults0()
        {
            DtaFilePointer obj = open_obj();

            //Wenn planang vorhanden wird angezeigt, Def/Min/Max
            pop_planang.Enabled = Main.barPlanangp(obj);
            pop_glazing.Enabled = Main.barGlazingp(obj);
            pop_exchg.Enabled = Main.barExchgp(obj);

            //BT/SURFACE
            pop_surface.Enabled = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "SURFACE" }) != null;

            pop_stretch.Enabled = Main.barStretchp(obj);
            pop_strut.Enabled = Main.barStrutp(obj);
            //--
            lbl_label.Text = Main.lobjLabel(obj.get(null), "-1");

            DtaFilePointer.close(ref obj);
        }
        /// <summary>
        /// Normalises the stored plane angle and fills the three angle boxes.
        /// </summary>
        void planang_defaults()
        {
            m_defaults_is_running = true;
            DtaFilePointer obj = open_obj();

            double def = 0.0;
            bool _def_exists = obj.lobjGet("PLANANG_DEF", ref def);

            // Limits start as the default so that a missing limit shows the default; _max_exists
            // and _min_exists are also true whenever the default exists.
            double max = def, min = def;
            bool _max_exists = obj.lobjGet("PLANANG_MAX", ref max) || _def_exists;
            bool _min_exists = obj.lobjGet("PLANANG_MIN", ref min) || _def_exists;


            double? val = null;
            double? val_deg = null;
            bool val_exists = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "PLANANG" }, ref val);
            if (val_exists)
            {
                val_deg = Main.gDeg((double)val);
            }

            // The 1e-07 tolerance keeps a value on a limit from failing the check after going
            // through gRad and gDeg; with max 90, a shown 90.00000005 is still accepted.
            double fuzz = 1e-07;
            if (!(val_exists && _max_exists && _min_exists && min <= (double)val_deg + fuzz && (double)val_deg - fuzz <= max))
            {
                // An out-of-range or missing value is replaced by the default only when default
                // and both limits exist; otherwise it is kept as it is, or stays null.
                if (_def_exists && _max_exists && _min_exists)
                {
                    val_deg = def;
                    val = Main.gRad(def);
                }
            }

            // The value is written back even when it is null, which clears the entry.
            Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "PLANANG" }, val);
            DtaFilePointer.close(ref obj);

            tb_planang_max.setVal(max);
            tb_planang_min.setVal(min);
            if (val_deg.HasValue)
            {
                //val ist immer kleiner max bzw größer min
                tb_planang_set.setVal((double)val_deg);
            }
            else
            {
                tb_planang_set.Clear();
            }
            // The set box is editable only when default and both limits exist and the limits
            // differ; with min and max both 45 the angle is fixed and the box is disabled.
            tb_planang_set.Enabled = _def_exists && _min_exists && _max_exists && max != min;
            btn_planang_get.Enabled = !isSubDlg() && tb_planang_set.Enabled;


            // The preview reads the value just written.
            image();

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Fills the glazing panel from GLAZING on the object: the allowed values under GD, the
        /// standard value STD, and the FILLS bits for which sides can be clamped.
        /// </summary>
        void glazing_defaults()
        {
            m_defaults_is_running = true;
            DtaFilePointer obj = open_obj();

            DataItem glazing = obj.get("GLAZING");
            if (glazing != null && glazing.isDir())
            {
                //zugelassene GD
                double STD = 0.0;
                obj.lobjGet(new object[] { "GLAZING", "STD" }, ref STD);
                // STD_KEY is the list key of the standard value and replaces any stored value that
                // is not in the allowed list.
                string STD_KEY = Main.strGdKey(STD);

                int fills = 0;
                obj.lobjGet(new object[] { "GLAZING", "FILLS" }, ref fills);

                bool gd_equal = false;
                obj.lobjGet(new object[] { "GLAZING", "GD_EQUAL" }, ref gd_equal);
                gd_equal = gd_equal && fills == 3;

                DataItem gd = obj.get(new object[] { "GLAZING", "GD" });
                object[] gd_lst = new object[] { };
                gd.getKeyList(ref gd_lst);
                Array.Sort(gd_lst);

                double val1 = STD;
                double val2 = STD;
                // GD1 and GD2 keep their stored values, or start at STD when none are stored.
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "GD1" }, ref val1);
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "GD2" }, ref val2);

                string key1 = Main.strGdKey(val1);
                if (!CplArray.Contains(gd_lst, (object)key1)) { key1 = STD_KEY; }
                string key2 = Main.strGdKey(val2);
                if (!CplArray.Contains(gd_lst, (object)key2)) { key2 = STD_KEY; }

                //Def.tbl werte für GD1, GD2 ob sie einen Wert "off" haben (nicht eingespannt)
                bool _is_gd1 = (fills & 1) == 1;
                // FILLS bit 1 allows the left side and bit 2 the right; FILLS 3 allows both, and
                // FILLS 2 only the right.
                bool _is_gd2 = (fills & 2) == 2;

                int _is_gd_1_int_1 = 1;
                // The FILLS-based starting values are overwritten here: a side counts as on when
                // no IS_GD entry is stored or when the stored value is non-zero.
                _is_gd1 = !Main.cfgGet(new object[] { "*BAR_PARM*", "IS_GD1" }, ref _is_gd_1_int_1) || _is_gd_1_int_1 != 0;
                _is_gd2 = !Main.cfgGet(new object[] { "*BAR_PARM*", "IS_GD2" }, ref _is_gd_1_int_1) || _is_gd_1_int_1 != 0;

                //--
                bool show = (fills & 1) == 1; //Einspannung links möglich
                // With equal sides the left switch is locked, and the right side below is disabled
                // completely.
                chk_is_gd1.Enabled = show && !gd_equal;
                cb_gd1.Enabled = show && _is_gd1;
                cb_gd1.Items.Clear();
                for (int i = 0; i < gd_lst.Length; i++)
                {
                    // Items follow the sorted key order, and non-string keys become empty items,
                    // so index i always matches gd_lst[i].
                    cb_gd1.Items.Add(gd_lst[i].GetType() == typeof(string) ? Main.strKeyGd((string)gd_lst[i]).ToString() : "");
                }
                // A side that is switched off shows the standard value in its combo.
                cb_gd1.SelectedIndex = CplArray.IndexOf(gd_lst, (object)(_is_gd1 ? key1 : STD_KEY));
                chk_is_gd1.Checked = _is_gd1;

                show = (fills & 2) == 2 && !gd_equal; //Einspannung rechts möglich
                chk_is_gd2.Enabled = show;
                cb_gd2.Enabled = show && _is_gd2;
                cb_gd2.Items.Clear();
                for (int i = 0; i < gd_lst.Length; i++)
                {
                    cb_gd2.Items.Add(gd_lst[i].GetType() == typeof(string) ? Main.strKeyGd((string)gd_lst[i]).ToString() : "");
                }
                cb_gd2.SelectedIndex = CplArray.IndexOf(gd_lst, (object)(_is_gd2 ? key2 : STD_KEY));
                chk_is_gd2.Checked = _is_gd2;



                //parm setting
                //is_gd1 setting
                Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD1" }, _is_gd1);
                // The switches are written back, and GD1 and GD2 are stored only for sides that
                // are on, so an off side carries null.
                Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD2" }, _is_gd2);


                //gd1
                Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "GD1" }, _is_gd1 ? (object)val1 : null);
                //gd2
                Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "GD2" }, _is_gd2 ? (object)val2 : null);
            }
            else
            {
                // An object without a GLAZING directory gets a disabled panel body.
                pop_glazing.gb.Enabled = false;
            }

            DtaFilePointer.close(ref obj);


            image();

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Fills the variant panel: the filtered part list, the variant list of the current part,
        /// the note about variant surfaces, and a preview with the chosen variant.
        /// </summary>
        void exchg_defaults()
        {
            m_defaults_is_running = true;
            DtaFilePointer obj = open_obj();

            object[] parts_lst = new object[] { };
            DataItem parts = obj.get("BT");
            if (parts != null && parts.isDir())
            {
                parts.getKeyList(ref parts_lst);
                Array.Sort(parts_lst);
            }


            object[] ex_parts_lst = new object[] { };
            DataItem ex_parts = obj.get("EXCHG");
            if (ex_parts != null && ex_parts.isDir())
            {
                ex_parts.getKeyList(ref ex_parts_lst);
            }

            //parts anhand ex_parts filtern
            for (int i = 0; i < parts_lst.Length; i++)
            {

                //leer
                object xref0 = null;
                Ename xref = new Ename();
                string xref1 = "";
                if (obj.get(new object[] { "BT", parts_lst[i], "XREF" }, ref xref)) { xref0 = xref; }
                else if (obj.get(new object[] { "BT", parts_lst[i], "XREF" }, ref xref1)) { xref0 = xref1; }

                //ex_part ohne XREF kann nur ohne exchg löschen sein
                int subtract = 0;
                obj.lobjGet(new object[] { "BT", parts_lst[i], "SUBTRACT" }, ref subtract);



                if (!CplArray.Contains(ex_parts_lst, xref0))
                {
                    if (!(subtract == 1 && CplArray.Contains(ex_parts_lst, parts_lst[i])))
                    {
                        parts_lst = CplArray.RemoveAt(parts_lst, i--);
                    }
                }
            }

            string part = "";
            Main.cfgGet(new object[] { "*BAR_PARM*", "BT" }, ref part);
            if (!CplArray.Contains(parts_lst, (object)part) && parts_lst.Length != 0 && parts_lst[0].GetType() == typeof(string))
            {
                part = (string)parts_lst[0];
            }
            // The resolved part is stored as BT, or null when no part is left.
            Main.cfgSet(new object[] { "*BAR_PARM*", "BT" }, part.Length > 0 ? part : null);

            lb_parts.Items.Clear();
            for (int i = 0; i < parts_lst.Length; i++)
            {
                // ath.bar_bt_label gives the visible text; non-string keys get an empty item so
                // the indices stay aligned.
                string tmp = parts_lst[i].GetType() == typeof(string) ? ath.bar_bt_label(obj, "BT", (string)parts_lst[i], "-1") : "";

                lb_parts.Items.Add(tmp);
            }

            //ListBox selectedIndex
            if (parts_lst.Length != 0 && part.Length > 0)
            {
                int i = CplArray.IndexOf(parts_lst, (object)part);
                if (i >= 0 && i < lb_parts.Items.Count) { lb_parts.SelectedIndex = i; }
            }


            //VARIANTEN
            object ex_part = null;
            // Same exchange source rule as in exchg_action: XREF as Ename, then as string, then
            // the part key itself.
            if (part.Length > 0)
            {
                Ename exname = new Ename();
                string exstring = "";
                if (obj.get(new object[] { "BT", part, "XREF" }, ref exname))
                {
                    ex_part = exname;
                }
                else if (obj.get(new object[] { "BT", part, "XREF" }, ref exstring))
                {
                    ex_part = exstring;
                }
                else
                {
                    ex_part = part;
                }
            }

            object[] ex_lst = new object[] { };
            if (ex_part != null)
            {
                ex_lst = ath_bar_exchg_lst(obj, ex_part);
            }

            object ex = null;
            if (ex_part != null && ex_lst.Length != 0)
            {
                Ename exname = new Ename();
                string exstring = "";
                if (Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", part }, ref exname))
                {
                    ex = exname;
                }
                else if (Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", part }, ref exstring))
                {
                    ex = exstring;
                }

                // A stored variant that is not in the list is replaced by the first entry, the
                // unchanged part.
                if (!CplArray.Contains(ex_lst, ex))
                {
                    ex = ex_lst[0];
                }
            }

            lb_exchg_lst.Items.Clear();
            for (int i = 0; i < ex_lst.Length; i++)
            {
                string tmp = "";
                // "NUL" is shown with the "Entfällt" message text; a variant that is itself a part
                // of this object uses that part's label, and any other variant is opened and
                // labelled by ath_bar_label1.
                if (ex_lst[i].GetType() == typeof(string) && (string)ex_lst[i] == "NUL")
                {
                    tmp = Main.msgGet("ATH_BAR_003", "Entfällt");
                }
                else if (CplArray.Contains(parts_lst, ex_lst[i]))
                {
                    tmp = ath.bar_bt_label(obj, "BT", (string)ex_lst[i], "-1");
                }

                else
                {
                    DataItem obj_ = new DataItem();
                    obj_.set(null, ex_lst[i]);
                    using (DtaFilePointer xref_obj = DtaFilePointer.lobjOpen(obj_))
                    {
                        if (xref_obj != null) { tmp = ath_bar_label1(xref_obj, "-1"); }
                    }
                }
                lb_exchg_lst.Items.Add(tmp);
            }

            //ListBox selectedIndex
            if (ex_lst.Length != 0 && ex != null)
            {
                int i = CplArray.IndexOf(ex_lst, ex);
                if (i >= 0 && i < lb_exchg_lst.Items.Count) { lb_exchg_lst.SelectedIndex = i; }
            }

            //Hinweis, wenn eine Variante eine eigene Oberfläche hat
            surfaceInfoLbl.Visible = false;
            // The note is shown as soon as one variant has BT/1/SURFACE; a variant that cannot be
            // opened is checked as an empty pointer.
            for (int i = 0; i < ex_lst.Length; i++)
            {
                DtaFilePointer ex_obj = null;
                if (typeof(string) == ex_lst[i].GetType())
                {
                    ex_obj = DtaFilePointer.lobjOpen((string)ex_lst[i]);
                }
                else if (typeof(Ename) == ex_lst[i].GetType())
                {
                    ex_obj = DtaFilePointer.lobjOpen((Ename)ex_lst[i]);
                }

                if (ex_obj == null)
                {
                    ex_obj = new DtaFilePointer();
                }

                if (ex_obj.get(new object[] { "BT", "1", "SURFACE" }) != null)
                {
                    surfaceInfoLbl.Visible = true;
                    surfaceInfoLbl.Text = Main.msgGet("ATH_CS_BAR_191", "Oberflächendefinition beachten");
                    break;
                }
            }

            DtaFilePointer.close(ref obj);

            // ACT and EXCHG/<part> are set on the PARM item returned by cfgGet, or on a new item
            // when there is none, and that item is passed to image(parm) to draw the preview.
            DataItem obj_tmp = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" });
            if (obj_tmp == null || obj_tmp.isDir() == false)
            {
                obj_tmp = new DataItem();
            }

            obj_tmp.set("ACT", part);
            // The unchanged part is set as null, the same rule exchg_action uses when storing.
            obj_tmp.set(new object[] { "EXCHG", part }, ex == ex_part ? null : ex);
            image(obj_tmp);

            m_defaults_is_running = false;

        }

        /// <summary>
        /// Fills the surface panel for the current part: the part combo, the all-round and the two
        /// partial surface rows, and a surface preview.
        /// </summary>
        void surface_defaults()
        {
            m_defaults_is_running = true;
            DtaFilePointer obj = open_obj();


            string[] bt_lst = cpl_bar_surface_bt_lst(obj);

            string bt = "";
            Main.cfgGet(new object[] { "*BAR_PARM*", "BT" }, ref bt);
            if (!CplArray.Contains(bt_lst, bt))
            {
                bt = bt_lst.Length != 0 ? bt_lst[0] : "";
            }

            //PARM
            DataItem parm = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "SURFACE", bt });
            if (parm == null) { parm = new DataItem(); }

            DataItem bt_surface = null;
            if (Main.barParm0(obj) != null)
            {
                bt_surface = Main.barParm0(obj).get(new object[] { "SURFACE", bt });
            }

            // The resolved part is stored as BT so that surface_action finds the same part.
            Main.cfgSet(new object[] { "*BAR_PARM*", "BT" }, bt);

            cb_bt_lst.Items.Clear();

            foreach (string s in bt_lst)
            {
                string btKey = "";
                string order = "";

                // When a variant is stored for a part with exactly one BT entry, the label and
                // order come from that entry; otherwise they come from the part in the bar object.
                DataItem exchg = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", s });
                if (exchg != null)
                {
                    DtaFilePointer exchg_obj = DtaFilePointer.lobjOpen(exchg);
                    object[] lst = new object[] { };
                    if (exchg_obj != null) { exchg_obj.dir("BT", ref lst); }
                    if (lst.Length == 1 && typeof(string) == lst[0].GetType())
                    {
                        btKey = Main.barBtLabel0(exchg_obj.get(null), "BT", (string)lst[0]);
                        order = Main.barBtOrder0(exchg_obj.get(null), "BT", (string)lst[0]);
                    }
                }
                else
                {
                    btKey = Main.barBtLabel0(obj.get(null), "BT", s);
                    order = Main.barBtOrder0(obj.get(null), "BT", s);
                }

                string listValue = btKey + " " + order;
                // Example: an empty label and an empty order give " ", which trims to "" and is
                // shown as "???".
                if (listValue.Trim() == "")
                    listValue = "???";

                cb_bt_lst.Items.Add(listValue);
            }

            //ListBox selectedIndex
            if (bt_lst.Length != 0 && CplArray.Contains(bt_lst, bt))
            {
                int i = CplArray.IndexOf(bt_lst, bt);
                cb_bt_lst.SelectedIndex = i;
            }

            // For the preview, bt and obj switch to the stored variant's single BT entry, so the
            // image shows the replacement part.
            DataItem exchg_act = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", bt });
            if (exchg_act != null)
            {
                DtaFilePointer exchg_obj = DtaFilePointer.lobjOpen(exchg_act);
                object[] lst = new object[] { };
                if (exchg_obj != null) { exchg_obj.dir("BT", ref lst); }
                if (lst.Length == 1 && typeof(string) == lst[0].GetType())
                {
                    bt = (string)lst[0];
                    obj = exchg_obj;
                }
            }

            object[] coar_lst = new object[] { };

            chk_is_total.Enabled = false;
            // Three states: stored TOTAL shows the all-round coat and turns off both partial rows;
            // a default TOTAL only turns on the all-round button; otherwise the partial rows 1 and
            // 2 are filled.
            if (parm.get("TOTAL") != null)//summe
            {
                chk_is_total.Checked = true;

                DataItem surface = parm.get(new object[] { "TOTAL", "COAT" });

                if (surface == null) { surface = new DataItem(); }


                string name = "";
                surface.get("NAME", ref name);
                lbl_name_total.Text = name;

                string label = "";
                surface.get("LABEL", ref label);
                lbl_label_total.Text = Main.bezGet(label);

                pb_color_total.Enabled = true;
                pb_color_total.Visible = true;
                Cpl_Net.Color color = new Cpl_Net.Color();

                // The swatch shows the coat colour when the coat item reads as a colour, and is
                // hidden otherwise.
                if (surface.get(null, ref color))
                {
                    pb_color_total.BackColor = color.asColor();
                }
                else
                {
                    pb_color_total.Visible = false;
                }

                btn_surface_total.Enabled = true;

                chk_is_surface_1.Enabled = false;
                chk_is_surface_1.Checked = false;
                lbl_name_1.Text = "";
                lbl_label_1.Text = "";
                pb_color_1.Visible = false;
                btn_surface_1.Enabled = false;

                chk_is_surface_2.Enabled = false;
                chk_is_surface_2.Checked = false;
                lbl_name_2.Text = "";
                lbl_label_2.Text = "";
                pb_color_2.Visible = false;
                btn_surface_2.Enabled = false;


            }
            else if (bt_surface.getKeyList(ref coar_lst, "TOTAL"))
            {
                chk_is_total.Checked = false;
                lbl_name_total.Text = "";
                lbl_label_total.Text = "";
                pb_color_total.Visible = false;
                btn_surface_total.Enabled = true;

                chk_is_surface_1.Enabled = false;
                chk_is_surface_1.Checked = false;
                lbl_name_1.Text = "";
                lbl_label_1.Text = "";
                pb_color_1.Visible = false;
                btn_surface_1.Enabled = false;

                chk_is_surface_2.Enabled = false;
                chk_is_surface_2.Checked = false;
                lbl_name_2.Text = "";
                lbl_label_2.Text = "";
                pb_color_2.Visible = false;
                btn_surface_2.Enabled = false;
            }
            else
            {
                chk_is_total.Enabled = false;
                chk_is_total.Checked = false;
                lbl_name_total.Text = "";
                lbl_label_total.Text = "";
                pb_color_total.Visible = false;
                btn_surface_total.Enabled = false;

                chk_is_surface_1.Enabled = false;
                // getKeyList returns true when the stored parameters contain entry "1"; its coat
                // is then shown, or the row is left empty when it has no name yet.
                if (parm.getKeyList(ref coar_lst, "1"))
                {
                    chk_is_surface_1.Checked = true;
                    if (parm.get(new object[] { "1", "COAT", "NAME" }) != null)
                    {

                        DataItem surface = parm.get(new object[] { "1", "COAT" });

                        if (surface == null) { surface = new DataItem(); }

                        string name = "";
                        surface.get("NAME", ref name);
                        lbl_name_1.Text = name;

                        string label = "";
                        surface.get("LABEL", ref label);
                        lbl_label_1.Text = Main.bezGet(label);

                        pb_color_1.Enabled = true;
                        pb_color_1.Visible = true;
                        Cpl_Net.Color color = new Cpl_Net.Color();
                        if (surface.get(null, ref color))
                        {
                            pb_color_1.BackColor = color.asColor();
                        }
                        else
                        {
                            pb_color_1.Visible = false;
                        }

                    }
                    else
                    {
                        lbl_name_1.Text = "";
                        lbl_label_1.Text = "";
                        pb_color_1.Visible = false;
                    }
                    btn_surface_1.Enabled = true;
                }
                else
                {
                    // Without a stored entry, the switch can be turned on only when the default
                    // surface has an entry "1" to copy.
                    bt_surface.getKeyList(ref coar_lst, "1");

                    //Button deaktivieren, wenn kein von der Faser abhängiges Bauteil vorhanden ist.
                    chk_is_surface_1.Enabled = coar_lst.Length != 0;
                    chk_is_surface_1.Checked = false;
                    lbl_name_1.Text = "";
                    lbl_label_1.Text = "";
                    pb_color_1.Visible = false;
                    btn_surface_1.Enabled = false;
                }

                chk_is_surface_2.Enabled = false;
                // Partial surface 2 uses the same rules with entry "2".
                if (parm.getKeyList(ref coar_lst, "2"))
                {
                    chk_is_surface_2.Checked = true;
                    if (parm.get(new object[] { "2", "COAT", "NAME" }) != null)
                    {


                        DataItem surface = parm.get(new object[] { "2", "COAT" });

                        if (surface == null) { surface = new DataItem(); }

                        string name = "";
                        surface.get("NAME", ref name);
                        lbl_name_2.Text = name;

                        string label = "";
                        surface.get("LABEL", ref label);
                        lbl_label_2.Text = Main.bezGet(label);

                        pb_color_2.Enabled = true;
                        pb_color_2.Visible = true;
                        Cpl_Net.Color color = new Cpl_Net.Color();
                        if (surface.get(null, ref color)) { pb_color_2.BackColor = color.asColor(); }
                        else
                        {
                            pb_color_2.Visible = false;
                        }

                    }
                    else
                    {
                        lbl_name_2.Text = "";
                        lbl_label_2.Text = "";
                        pb_color_2.Visible = false;
                    }
                    btn_surface_2.Enabled = true;

                }
                else
                {
                    bt_surface.getKeyList(ref coar_lst, "2");

                    //Button deaktivieren, wenn kein von der Faser abhängiges Bauteil vorhanden ist.
                    chk_is_surface_2.Enabled = coar_lst.Length != 0;
                    chk_is_surface_2.Checked = false;
                    lbl_name_2.Text = "";
                    lbl_label_2.Text = "";
                    pb_color_2.Visible = false;
                    btn_surface_2.Enabled = false;
                }
            }


            //showImage
            DataItem act = new DataItem();
            // The preview receives the current part as ACT together with the object root, whose
            // BT/<bt>/SURFACE is set to the stored parameters; both are wrapped in extended-list
            // pointers for gdx_image_bar_surface.
            act.set("GRP", "BT");
            act.set("BT", bt);


            //add 'fake' PARM
            DataItem pobj = obj.get(null);
            pobj.set(new object[] { "BT", bt, "SURFACE" }, parm);


            DtaFilePointer objDp = DtaFilePointer.open(DtaType.kDTA_EXLIST, DtaFilePointer.kReadWrite, pobj);
            DtaFilePointer actDp = DtaFilePointer.open(DtaType.kDTA_EXLIST, DtaFilePointer.kReadWrite, act);


            // This panel draws its own display list instead of calling image(), so the surface
            // preview replaces the bar preview.
            dp_img.gdx().clear();
            dp_img.gdx().AddDisplayList(Main.gdx_image_bar_surface(objDp, actDp));
            dp_img.zoomExtents();

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Fills the width and thickness rows from the STRETCH limits and the stored or original DB
        /// and DD values.
        /// </summary>
        void stretch_defaults()
        {
            m_defaults_is_running = true;
            DtaFilePointer obj = open_obj();

            double x_val = 0.0;
            double x_max = 0.0, x_min = 0.0;

            obj.lobjGet("DB", ref x_val);
            // A row counts as present only when both its limits exist; XMAX without XMIN leaves
            // the width row empty and disabled.
            bool x_exists = obj.lobjGet(new object[] { "STRETCH", "XMAX" }, ref x_max) && obj.lobjGet(new object[] { "STRETCH", "XMIN" }, ref x_min);

            double y_val = 0.0;
            double y_max = 0.0, y_min = 0.0;
            obj.lobjGet("DD", ref y_val);
            bool y_exists = obj.lobjGet(new object[] { "STRETCH", "YMAX" }, ref y_max) && obj.lobjGet(new object[] { "STRETCH", "YMIN" }, ref y_min);

            DtaFilePointer.close(ref obj);

            double _old_x_val = x_val;

            // The stored value is kept without a range check here; without one, the object's DB or
            // DD is used.
            Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "DB" }, ref _old_x_val);

            double _old_y_val = y_val;

            Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "DD" }, ref _old_y_val);

            // A missing row writes null, so no width or thickness stays stored for an object that
            // cannot be stretched.
            Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "DB" }, x_exists ? (object)_old_x_val : null);
            Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "DD" }, y_exists ? (object)_old_y_val : null);

            if (x_exists)
            {
                tb_db_max.setVal(x_max);
                tb_db_min.setVal(x_min);
                tb_db_set.setVal(_old_x_val);
            }
            else
            {
                tb_db_max.Clear();
                tb_db_min.Clear();
                tb_db_set.Clear();
            }
            tb_db_set.Enabled = x_exists;
            // The pick button follows the set box and stays off in sub-dialog mode.
            btn_db_get.Enabled = !isSubDlg() && tb_db_set.Enabled;

            if (y_exists)
            {
                tb_dd_max.setVal(y_max);
                tb_dd_min.setVal(y_min);
                tb_dd_set.setVal(_old_y_val);
            }
            else
            {
                tb_dd_max.Clear();
                tb_dd_min.Clear();
                tb_dd_set.Clear();
            }
            tb_dd_set.Enabled = y_exists;
            btn_dd_get.Enabled = !isSubDlg() && tb_dd_set.Enabled;


            //image
            image();

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Fills the construction combo from the object's STRUT/CONS and keeps the stored choice
        /// only if that list contains it.
        /// </summary>
        void strut_defaults()
        {
            m_defaults_is_running = true;
            DtaFilePointer obj = open_obj();

            string orig = null;
            obj.lobjGet(new object[] { "STRUT", "CONS" }, ref orig);
            // Example: original "T" offers T, T2 and R, so a stored "R" stays while a stored "ZZ"
            // becomes null; any other original gives an empty list and a disabled combo.
            CplMap_Unsorted<string, string> cns = ath_bar_strut_lst(orig);

            string def = null;
            if (!Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "STRUT" }, ref def))
            {
                def = orig;
            }
            if (!cns.ContainsKey(def))
            {
                def = null;
            }

            DtaFilePointer.close(ref obj);

            // The checked choice is written back, which removes a choice that is not in the list.
            Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "STRUT" }, def);

            cb_cons.Items.Clear();
            for (int i = 0; i < cns.Count; i++)
            {
                cb_cons.Items.Add(cns.Values[i]);
            }

            if (def != null)
            {
                // The combo items follow the value order of the map, so the key index is also the
                // item index.
                cb_cons.SelectedIndex = cns.IndexOfKey(def);
            }
            cb_cons.Enabled = def != null;

            image();

            m_defaults_is_running = false;
        }

        #endregion
        #region standard function

        /// <summary>
        /// Both buttons clear MODE in the configuration before the dialog closes.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            Main.cfgSet(new object[] { "*BAR_PARM*", "MODE" }, null);
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Main.cfgSet(new object[] { "*BAR_PARM*", "MODE" }, null);
        }

        #endregion
        #region static

        /// <summary>
        /// Builds a display label for a referenced object: label text and order number, or the name
        /// when both are empty. Example: NAME "A1", ORDER "A1" and a LABEL that bezGet resolves to
        /// "Post" give "Post "; no label and no order give "A1".
        /// </summary>
        public static string ath_bar_label1(Cpl_Net.DtaFilePointer obj, string country)
        {
            if (obj == null)
            {
                return null;
            }

            string name = "";
            string label = "";
            string order = "";

            // NAME is read first under the "" entry and then at the root; "*" stands in when
            // neither exists but the object has a root item.
            if (!obj.lobjGet(new object[] { "", "NAME" }, ref name) && !obj.lobjGet("NAME", ref name) && obj.get(null) != null)
            {
                name = "*";
            }
            if (!obj.lobjGet(new object[] { "", "LABEL" }, ref label))
            {
                obj.lobjGet("LABEL", ref label);
            }
            if (!obj.lobjGet(new object[] { "", "ORDER" }, ref order))
            {
                obj.lobjGet("ORDER", ref order);
            }

            // An order equal to the name is dropped so it is not shown twice.
            if (order == name) { order = ""; }

            string bez = Cpl_Net.Main.bezGet(label, country);

            if (order != "" || bez != "")
            {
                return bez + " " + order;
            }
            return name;
        }

        /// <summary>
        /// Lists the variants of ex_part: the keys under EXCHG/&lt;ex_part&gt;, with "NUL" moved to
        /// the front, and ex_part itself put before them all. Example: keys V2, NUL, V1 give
        /// ex_part, NUL, V2, V1; with no EXCHG entry the list holds only ex_part.
        /// </summary>
        public static object[] ath_bar_exchg_lst(Cpl_Net.DtaFilePointer obj, object ex_part)
        {
            object[] ex_parts = new object[] { };
            Cpl_Net.DataItem exchg = obj.get(new object[] { "EXCHG", ex_part });
            if (exchg != null && exchg.isDir())
            {
                exchg.getKeyList(ref ex_parts);
            }

            if (CplArray.Contains(ex_parts, (object)"NUL"))
            {
                ex_parts = CplArray.InsertAt(CplArray.Remove(ex_parts, "NUL"), 0, "NUL");
            }

            return CplArray.InsertAt(ex_parts, 0, ex_part);
        }

        /// <summary>
        /// Maps a construction code to the codes the user may choose and their message texts.
        /// Zigzag codes and traverse codes each get their own pair plus "R"; any other code, null
        /// included, gives an empty map.
        /// </summary>
        public static CplMap_Unsorted<string, string> ath_bar_strut_lst(string cns)
        {
            CplMap_Unsorted<string, string> cns2 = new CplMap_Unsorted<string, string>();

            if (cns == "ZZ" || cns == "ZT")
            {
                cns2.Add("ZZ", Main.msgGet("ATH_BAR_012", "Zickzack, Untergurt frei"));
                cns2.Add("ZT", Main.msgGet("ATH_BAR_013", "Zickzack, Untergurt fest"));
                cns2.Add("R", Main.msgGet("ATH_BAR_014", "ohne Versteifung"));
            }
            else if (cns == "T" || cns == "T2")
            {
                cns2.Add("T", Main.msgGet("ATH_BAR_015", "Traverse"));
                cns2.Add("T2", Main.msgGet("ATH_BAR_016", "Traverse 3-teilig"));
                cns2.Add("R", Main.msgGet("ATH_BAR_014", "ohne Versteifung"));
            }
            return cns2;
        }

        
        /// <summary>
        /// Opens the object stored under "*BAR_PARM*"/"OBJ"; when that fails, an empty pointer is
        /// returned, so callers never receive null. Each caller here closes the pointer with
        /// DtaFilePointer.close.
        /// </summary>
        public static DtaFilePointer open_obj()
        {
            DtaFilePointer obj = DtaFilePointer.lobjOpen(Main.cfgGet(new object[] { "*BAR_PARM*", "OBJ" }));
            if (obj == null)
            {
                //Abbruch oder Fehler
                obj = new DtaFilePointer();
            }
            return obj;
        }

        /// <summary>
        /// Entry point that starts from defaults: returns false without a dialog when the object
        /// has no bar parameters, otherwise empties the whole "*BAR_PARM*" subtree, seeds PARM with
        /// the object's default parameters and opens the dialog.
        /// </summary>
        public static bool ath_bar_parm_default(Ename obj)
        {
            using (DtaFilePointer bar_obj = DtaFilePointer.open(DtaType.kDTA_OBJECT, DtaFilePointer.kReadWrite, obj))
            {
                if (!ath.bar_parmp(bar_obj))
                {
                    return false;
                }

                Main.cfgSet("*BAR_PARM*", null);
                Main.cfgSet(new string[] { "*BAR_PARM*", "PARM" }, Main.barParm0(bar_obj));
            }
            return ath_bar_parm(obj);
        }

        /// <summary>
        /// 
        /// Aufruf der Parameter Stabbaugruppen
        /// 
        /// </summary>
        public static bool ath_bar_parm(object obj)
        {
            // OBJ has to be stored first because open_obj, used just below and throughout the
            // dialog, reads it.
            Main.cfgSet(new object[] { "*BAR_PARM*", "OBJ" }, obj);
            //mode

            DtaFilePointer bar_parm_obj = BarParmDlg.open_obj();
            string mode = ath.bar_prop_parm_mode(bar_parm_obj);
            DtaFilePointer.close(ref bar_parm_obj);

            Main.cfgSet(new object[] { "*BAR_PARM*", "MODE" }, mode);

            // The subtree is read after OBJ and MODE are set, and this item is written back when
            // the dialog ends with m_ret 0.
            DataItem mode_parm = Main.cfgGet("*BAR_PARM*");//backup

            BarParmDlg dlg = new BarParmDlg();

            dlg.ShowDialog();

            // ANG_LST is removed after every dialog run, whatever the result.
            Main.cfgSet(new object[] { "*BAR_PARM*", "ANG_LST" }, null);

            if (dlg.m_ret == 0)
            {
                //Ohne Erfolg
                Main.cfgSet("*BAR_PARM*", mode_parm);
            }

            // Only m_ret 1 counts as success; the pick results 101 to 103 keep the edited values
            // and return false.
            return dlg.m_ret == 1;
        }

        /// <summary>
        /// Lists the parts that have a surface definition: parts with a non-empty SURFACE of their
        /// own, and parts with an XREF whose referenced object (or the variant stored under
        /// PARM/EXCHG/&lt;part&gt;) has BT entries with SURFACE.
        /// </summary>
        public static string[] cpl_bar_surface_bt_lst(DtaFilePointer obj)
        {
            string[] bt_lst = new string[] { };

            object[] lst = new object[] { };
            if (obj != null) { obj.dir("BT", ref lst); }

            foreach (string s in lst)
            {
                //wenn faser vorhanden, dann BT in die Liste nehmen.
                object[] tmp = new object[] { };
                if (obj != null) { obj.dir(new object[] { "BT", s, "SURFACE" }, ref tmp); }

                if (tmp.Length != 0)
                {
                    bt_lst = CplArray.Append(bt_lst, s);
                }

                //Variante ohne SURFACE, da in exchg noch als "BT" vorhanden.

                DtaFilePointer exchg_obj = null;
                if (obj != null)
                {
                    DataItem xref = obj.get(new object[] { "BT", s, "XREF" });
                    if (xref != null)
                    {
                        DataItem exchg = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", s });
                        // A stored variant is used instead of the XREF, so the list follows the
                        // current variant choice.
                        if (exchg != null) { xref = exchg; }

                        exchg_obj = DtaFilePointer.lobjOpen(xref);
                    }
                }

                object[] tmp2 = new object[] { };
                if (exchg_obj != null) { exchg_obj.dir("BT", ref tmp2); }

                foreach (string s2 in tmp2)
                {
                    //XREF nur eine BT in der Variante
                    object[] tmp3 = new object[] { };
                    exchg_obj.dir(new object[] { "BT", s2, "SURFACE" }, ref tmp3);
                    if (tmp3.Length != 0)
                    {
                        bt_lst = CplArray.Append(bt_lst, s);
                    }
                }
            }

            // The result is sorted with AlphanumericComparer, and surface_defaults builds the
            // combo in this same order.
            Array.Sort(bt_lst, new AlphanumericComparer());


            return bt_lst;
        }
        #endregion

        #region Components
        /// <summary>
        /// Hosts the six panels top-down; UpdateView is called with the panel named by MODE, and
        /// CloseAll when no panel is named.
        /// </summary>
        private CplFlowLayoutForPopup athFlowLayoutForPopup1;
        private CplModalPopup pop_exchg;
        private CplModalPopup pop_planang;
        private CplModalPopup pop_glazing;
        private CplModalPopup pop_strut;
        /// <summary>
        /// Items line up with the filtered and sorted part list computed in exchg_defaults and
        /// exchg_action.
        /// </summary>
        private System.Windows.Forms.ListBox lb_parts;
        /// <summary>
        /// Items line up with the list from ath_bar_exchg_lst for the current part.
        /// </summary>
        private System.Windows.Forms.ListBox lb_exchg_lst;
        private System.Windows.Forms.Label lbl_exchg_lst;
        private System.Windows.Forms.Label lbl_parts;
        private System.Windows.Forms.Label lbl_cons;
        /// <summary>
        /// Shown only: min, max and set are filled by planang_defaults, and only the set box takes
        /// input.
        /// </summary>
        private cplTextBox tb_planang_min;
        private cplTextBox tb_planang_max;
        private System.Windows.Forms.Button btn_planang_get;
        private cplTextBox tb_planang_set;
        /// <summary>
        /// Items line up with the sorted GLAZING/GD keys; the same index order is used when reading
        /// the selection back.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_gd1;
        private System.Windows.Forms.ComboBox cb_gd2;
        private System.Windows.Forms.CheckBox chk_is_gd2;
        private System.Windows.Forms.CheckBox chk_is_gd1;
        /// <summary>
        /// Items line up with the map from ath_bar_strut_lst.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_cons;
        private CplModalPopup pop_stretch;
        private System.Windows.Forms.Label lbl_dd;
        private System.Windows.Forms.Label lbl_db;
        private System.Windows.Forms.Button btn_dd_get;
        private cplTextBox tb_dd_set;
        private cplTextBox tb_dd_min;
        private cplTextBox tb_dd_max;
        private System.Windows.Forms.Button btn_db_get;
        /// <summary>
        /// Width set box; checked against STRETCH/XMIN and XMAX when it loses focus after an edit.
        /// </summary>
        private cplTextBox tb_db_set;
        private cplTextBox tb_db_min;
        private cplTextBox tb_db_max;
        /// <summary>
        /// Sends "reset" to action0, which reloads PARM from the object's defaults.
        /// </summary>
        private System.Windows.Forms.Button btn_reset;
        /// <summary>
        /// Shows the object label from defaults0.
        /// </summary>
        private System.Windows.Forms.Label lbl_label;
        private CplModalPopup pop_surface;
        private System.Windows.Forms.GroupBox gb_surface_2;
        private System.Windows.Forms.Button btn_surface_2;
        private System.Windows.Forms.Label lbl_label_2;
        private System.Windows.Forms.Label lbl_name_2;
        private System.Windows.Forms.PictureBox pb_color_2;
        private System.Windows.Forms.CheckBox chk_is_surface_2;
        private System.Windows.Forms.GroupBox gb_surface_1;
        private System.Windows.Forms.Button btn_surface_1;
        private System.Windows.Forms.Label lbl_label_1;
        private System.Windows.Forms.Label lbl_name_1;
        private System.Windows.Forms.PictureBox pb_color_1;
        private System.Windows.Forms.CheckBox chk_is_surface_1;
        private System.Windows.Forms.GroupBox gb_total;
        private System.Windows.Forms.Button btn_surface_total;
        private System.Windows.Forms.Label lbl_label_total;
        private System.Windows.Forms.Label lbl_name_total;
        private System.Windows.Forms.PictureBox pb_color_total;
        private System.Windows.Forms.CheckBox chk_is_total;
        private System.Windows.Forms.Label lbl_bt_lst;
        /// <summary>
        /// Items line up with the list from cpl_bar_surface_bt_lst.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_bt_lst;
        /// <summary>
        /// Shown by exchg_defaults when any variant has a surface of its own.
        /// </summary>
        private CplErrorMsg surfaceInfoLbl;
        /// <summary>
        /// Designer layout: builds the preview, the popup host and the six panels, which all start
        /// collapsed (group boxes hidden), keeps the min and max boxes disabled, and hooks every
        /// change, click and validation event to the handlers above, including OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarParmDlg));
            this.dp_img = new QuavaNorSharp.Controls.CplDisplayImage();
            this.athFlowLayoutForPopup1 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
            this.pop_planang = new QuavaNorSharp.Controls.CplModalPopup();
            this.btn_planang_get = new System.Windows.Forms.Button();
            this.tb_planang_set = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_planang_min = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_planang_max = new QuavaNorSharp.Controls.cplTextBox();
            this.pop_glazing = new QuavaNorSharp.Controls.CplModalPopup();
            this.cb_gd1 = new System.Windows.Forms.ComboBox();
            this.cb_gd2 = new System.Windows.Forms.ComboBox();
            this.chk_is_gd2 = new System.Windows.Forms.CheckBox();
            this.chk_is_gd1 = new System.Windows.Forms.CheckBox();
            this.pop_exchg = new QuavaNorSharp.Controls.CplModalPopup();
            this.surfaceInfoLbl = new QuavaNorSharp.Controls.CplErrorMsg();
            this.lbl_exchg_lst = new System.Windows.Forms.Label();
            this.lbl_parts = new System.Windows.Forms.Label();
            this.lb_exchg_lst = new System.Windows.Forms.ListBox();
            this.lb_parts = new System.Windows.Forms.ListBox();
            this.pop_surface = new QuavaNorSharp.Controls.CplModalPopup();
            this.gb_surface_2 = new System.Windows.Forms.GroupBox();
            this.btn_surface_2 = new System.Windows.Forms.Button();
            this.lbl_label_2 = new System.Windows.Forms.Label();
            this.lbl_name_2 = new System.Windows.Forms.Label();
            this.pb_color_2 = new System.Windows.Forms.PictureBox();
            this.chk_is_surface_2 = new System.Windows.Forms.CheckBox();
            this.gb_surface_1 = new System.Windows.Forms.GroupBox();
            this.btn_surface_1 = new System.Windows.Forms.Button();
            this.lbl_label_1 = new System.Windows.Forms.Label();
            this.lbl_name_1 = new System.Windows.Forms.Label();
            this.pb_color_1 = new System.Windows.Forms.PictureBox();
            this.chk_is_surface_1 = new System.Windows.Forms.CheckBox();
            this.gb_total = new System.Windows.Forms.GroupBox();
            this.btn_surface_total = new System.Windows.Forms.Button();
            this.lbl_label_total = new System.Windows.Forms.Label();
            this.lbl_name_total = new System.Windows.Forms.Label();
            this.pb_color_total = new System.Windows.Forms.PictureBox();
            this.chk_is_total = new System.Windows.Forms.CheckBox();
            this.lbl_bt_lst = new System.Windows.Forms.Label();
            this.cb_bt_lst = new System.Windows.Forms.ComboBox();
            this.pop_stretch = new QuavaNorSharp.Controls.CplModalPopup();
            this.lbl_dd = new System.Windows.Forms.Label();
            this.lbl_db = new System.Windows.Forms.Label();
            this.btn_dd_get = new System.Windows.Forms.Button();
            this.tb_dd_set = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_dd_min = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_dd_max = new QuavaNorSharp.Controls.cplTextBox();
            this.btn_db_get = new System.Windows.Forms.Button();
            this.tb_db_set = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_db_min = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_db_max = new QuavaNorSharp.Controls.cplTextBox();
            this.pop_strut = new QuavaNorSharp.Controls.CplModalPopup();
            this.lbl_cons = new System.Windows.Forms.Label();
            this.cb_cons = new System.Windows.Forms.ComboBox();
            this.btn_reset = new System.Windows.Forms.Button();
            this.lbl_label = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).BeginInit();
            this.athFlowLayoutForPopup1.SuspendLayout();
            this.pop_planang.InternalGroupBox.SuspendLayout();
            this.pop_planang.SuspendLayout();
            this.pop_glazing.InternalGroupBox.SuspendLayout();
            this.pop_glazing.SuspendLayout();
            this.pop_exchg.InternalGroupBox.SuspendLayout();
            this.pop_exchg.SuspendLayout();
            this.pop_surface.InternalGroupBox.SuspendLayout();
            this.pop_surface.SuspendLayout();
            this.gb_surface_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color_2)).BeginInit();
            this.gb_surface_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color_1)).BeginInit();
            this.gb_total.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color_total)).BeginInit();
            this.pop_stretch.InternalGroupBox.SuspendLayout();
            this.pop_stretch.SuspendLayout();
            this.pop_strut.InternalGroupBox.SuspendLayout();
            this.pop_strut.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(504, 536);
            this.panel4.TabIndex = 3;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // dp_img
            // 
            this.dp_img.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dp_img.BackColor = System.Drawing.SystemColors.Control;
            this.dp_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.dp_img.Location = new System.Drawing.Point(12, 31);
            this.dp_img.Name = "dp_img";
            this.dp_img.Size = new System.Drawing.Size(385, 491);
            this.dp_img.TabIndex = 3;
            this.dp_img.TabStop = false;
            // 
            // athFlowLayoutForPopup1
            // 
            this.athFlowLayoutForPopup1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athFlowLayoutForPopup1.Controls.Add(this.pop_planang);
            this.athFlowLayoutForPopup1.Controls.Add(this.pop_glazing);
            this.athFlowLayoutForPopup1.Controls.Add(this.pop_exchg);
            this.athFlowLayoutForPopup1.Controls.Add(this.pop_surface);
            this.athFlowLayoutForPopup1.Controls.Add(this.pop_stretch);
            this.athFlowLayoutForPopup1.Controls.Add(this.pop_strut);
            this.athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.athFlowLayoutForPopup1.Location = new System.Drawing.Point(405, 27);
            this.athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
            this.athFlowLayoutForPopup1.Size = new System.Drawing.Size(335, 470);
            this.athFlowLayoutForPopup1.TabIndex = 1;
            // 
            // pop_planang
            // 
            this.pop_planang.AutoSize = true;
            this.pop_planang.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pop_planang.BackColor = System.Drawing.Color.Transparent;
            this.pop_planang.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_planang.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
            this.pop_planang.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pop_planang.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.pop_planang.InternalButton.Name = "InternalButton";
            this.pop_planang.InternalButton.Size = new System.Drawing.Size(323, 23);
            this.pop_planang.InternalButton.TabIndex = 0;
            this.pop_planang.InternalButton.Tag = "btn_planang";
            this.pop_planang.InternalButton.Text = "Flächenwinkel";
            this.pop_planang.InternalButton.UseVisualStyleBackColor = true;
            this.pop_planang.InternalButton.Click += new System.EventHandler(this.pop_planang_InternalButton_Click);
            // 
            // pop_planang.InternalGroupBox
            // 
            this.pop_planang.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_planang.InternalGroupBox.Controls.Add(this.btn_planang_get);
            this.pop_planang.InternalGroupBox.Controls.Add(this.tb_planang_set);
            this.pop_planang.InternalGroupBox.Controls.Add(this.tb_planang_min);
            this.pop_planang.InternalGroupBox.Controls.Add(this.tb_planang_max);
            this.pop_planang.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.pop_planang.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pop_planang.InternalGroupBox.Name = "InternalGroupBox";
            this.pop_planang.InternalGroupBox.Size = new System.Drawing.Size(323, 57);
            this.pop_planang.InternalGroupBox.TabIndex = 1;
            this.pop_planang.InternalGroupBox.TabStop = false;
            this.pop_planang.InternalGroupBox.Visible = false;
            this.pop_planang.Location = new System.Drawing.Point(3, 3);
            this.pop_planang.Name = "pop_planang";
            this.pop_planang.Size = new System.Drawing.Size(330, 86);
            this.pop_planang.TabIndex = 0;
            // 
            // btn_planang_get
            // 
            this.btn_planang_get.Location = new System.Drawing.Point(269, 22);
            this.btn_planang_get.Name = "btn_planang_get";
            this.btn_planang_get.Size = new System.Drawing.Size(40, 23);
            this.btn_planang_get.TabIndex = 3;
            this.btn_planang_get.Text = "<";
            this.btn_planang_get.UseVisualStyleBackColor = true;
            this.btn_planang_get.Click += new System.EventHandler(this.btn_planang_get_Click);
            // 
            // tb_planang_set
            // 
            this.tb_planang_set.Location = new System.Drawing.Point(182, 24);
            this.tb_planang_set.Name = "tb_planang_set";
            this.tb_planang_set.Size = new System.Drawing.Size(81, 20);
            this.tb_planang_set.TabIndex = 2;
            this.tb_planang_set.Validating += new System.ComponentModel.CancelEventHandler(this.tb_planang_set_Validating);
            // 
            // tb_planang_min
            // 
            this.tb_planang_min.Enabled = false;
            this.tb_planang_min.Location = new System.Drawing.Point(8, 24);
            this.tb_planang_min.Name = "tb_planang_min";
            this.tb_planang_min.Size = new System.Drawing.Size(81, 20);
            this.tb_planang_min.TabIndex = 1;
            // 
            // tb_planang_max
            // 
            this.tb_planang_max.Enabled = false;
            this.tb_planang_max.Location = new System.Drawing.Point(95, 24);
            this.tb_planang_max.Name = "tb_planang_max";
            this.tb_planang_max.Size = new System.Drawing.Size(81, 20);
            this.tb_planang_max.TabIndex = 0;
            // 
            // pop_glazing
            // 
            this.pop_glazing.AutoSize = true;
            this.pop_glazing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pop_glazing.BackColor = System.Drawing.Color.Transparent;
            this.pop_glazing.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_glazing.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
            this.pop_glazing.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pop_glazing.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.pop_glazing.InternalButton.Name = "InternalButton";
            this.pop_glazing.InternalButton.Size = new System.Drawing.Size(323, 23);
            this.pop_glazing.InternalButton.TabIndex = 0;
            this.pop_glazing.InternalButton.Tag = "btn_glazing";
            this.pop_glazing.InternalButton.Text = "Einspannung";
            this.pop_glazing.InternalButton.UseVisualStyleBackColor = true;
            this.pop_glazing.InternalButton.Click += new System.EventHandler(this.pop_glazing_InternalButton_Click);
            // 
            // pop_glazing.InternalGroupBox
            // 
            this.pop_glazing.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_glazing.InternalGroupBox.Controls.Add(this.cb_gd1);
            this.pop_glazing.InternalGroupBox.Controls.Add(this.cb_gd2);
            this.pop_glazing.InternalGroupBox.Controls.Add(this.chk_is_gd2);
            this.pop_glazing.InternalGroupBox.Controls.Add(this.chk_is_gd1);
            this.pop_glazing.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.pop_glazing.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pop_glazing.InternalGroupBox.Name = "InternalGroupBox";
            this.pop_glazing.InternalGroupBox.Size = new System.Drawing.Size(323, 78);
            this.pop_glazing.InternalGroupBox.TabIndex = 1;
            this.pop_glazing.InternalGroupBox.TabStop = false;
            this.pop_glazing.InternalGroupBox.Visible = false;
            this.pop_glazing.Location = new System.Drawing.Point(3, 95);
            this.pop_glazing.Name = "pop_glazing";
            this.pop_glazing.Size = new System.Drawing.Size(330, 107);
            this.pop_glazing.TabIndex = 1;
            // 
            // cb_gd1
            // 
            this.cb_gd1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_gd1.FormattingEnabled = true;
            this.cb_gd1.Location = new System.Drawing.Point(100, 18);
            this.cb_gd1.Name = "cb_gd1";
            this.cb_gd1.Size = new System.Drawing.Size(70, 21);
            this.cb_gd1.TabIndex = 1;
            this.cb_gd1.SelectedIndexChanged += new System.EventHandler(this.cb_gd1_SelectedIndexChanged);
            // 
            // cb_gd2
            // 
            this.cb_gd2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_gd2.FormattingEnabled = true;
            this.cb_gd2.Location = new System.Drawing.Point(100, 45);
            this.cb_gd2.Name = "cb_gd2";
            this.cb_gd2.Size = new System.Drawing.Size(70, 21);
            this.cb_gd2.TabIndex = 3;
            this.cb_gd2.SelectedIndexChanged += new System.EventHandler(this.cb_gd2_SelectedIndexChanged);
            // 
            // chk_is_gd2
            // 
            this.chk_is_gd2.AutoSize = true;
            this.chk_is_gd2.Location = new System.Drawing.Point(8, 47);
            this.chk_is_gd2.Name = "chk_is_gd2";
            this.chk_is_gd2.Size = new System.Drawing.Size(60, 17);
            this.chk_is_gd2.TabIndex = 2;
            this.chk_is_gd2.Text = "Rechts";
            this.chk_is_gd2.UseVisualStyleBackColor = true;
            this.chk_is_gd2.CheckedChanged += new System.EventHandler(this.chk_is_gd2_CheckedChanged);
            // 
            // chk_is_gd1
            // 
            this.chk_is_gd1.AutoSize = true;
            this.chk_is_gd1.Location = new System.Drawing.Point(8, 20);
            this.chk_is_gd1.Name = "chk_is_gd1";
            this.chk_is_gd1.Size = new System.Drawing.Size(51, 17);
            this.chk_is_gd1.TabIndex = 0;
            this.chk_is_gd1.Text = "Links";
            this.chk_is_gd1.UseVisualStyleBackColor = true;
            this.chk_is_gd1.CheckedChanged += new System.EventHandler(this.chk_is_gd1_CheckedChanged);
            // 
            // pop_exchg
            // 
            this.pop_exchg.AutoSize = true;
            this.pop_exchg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pop_exchg.BackColor = System.Drawing.Color.Transparent;
            this.pop_exchg.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_exchg.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
            this.pop_exchg.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pop_exchg.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.pop_exchg.InternalButton.Name = "InternalButton";
            this.pop_exchg.InternalButton.Size = new System.Drawing.Size(323, 23);
            this.pop_exchg.InternalButton.TabIndex = 0;
            this.pop_exchg.InternalButton.Tag = "btn_exchg";
            this.pop_exchg.InternalButton.Text = "Varianten";
            this.pop_exchg.InternalButton.UseVisualStyleBackColor = true;
            this.pop_exchg.InternalButton.Click += new System.EventHandler(this.pop_exchg_InternalButton_Click);
            // 
            // pop_exchg.InternalGroupBox
            // 
            this.pop_exchg.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_exchg.InternalGroupBox.Controls.Add(this.surfaceInfoLbl);
            this.pop_exchg.InternalGroupBox.Controls.Add(this.lbl_exchg_lst);
            this.pop_exchg.InternalGroupBox.Controls.Add(this.lbl_parts);
            this.pop_exchg.InternalGroupBox.Controls.Add(this.lb_exchg_lst);
            this.pop_exchg.InternalGroupBox.Controls.Add(this.lb_parts);
            this.pop_exchg.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.pop_exchg.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pop_exchg.InternalGroupBox.Name = "InternalGroupBox";
            this.pop_exchg.InternalGroupBox.Size = new System.Drawing.Size(323, 271);
            this.pop_exchg.InternalGroupBox.TabIndex = 1;
            this.pop_exchg.InternalGroupBox.TabStop = false;
            this.pop_exchg.InternalGroupBox.Visible = false;
            this.pop_exchg.Location = new System.Drawing.Point(339, 3);
            this.pop_exchg.Name = "pop_exchg";
            this.pop_exchg.Size = new System.Drawing.Size(330, 300);
            this.pop_exchg.TabIndex = 2;
            // 
            // surfaceInfoLbl
            // 
            this.surfaceInfoLbl.AutoSize = true;
            this.surfaceInfoLbl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.surfaceInfoLbl.Location = new System.Drawing.Point(7, 245);
            this.surfaceInfoLbl.Name = "surfaceInfoLbl";
            this.surfaceInfoLbl.Size = new System.Drawing.Size(35, 29);
            this.surfaceInfoLbl.TabIndex = 4;
            // 
            // lbl_exchg_lst
            // 
            this.lbl_exchg_lst.AutoSize = true;
            this.lbl_exchg_lst.Location = new System.Drawing.Point(8, 106);
            this.lbl_exchg_lst.Name = "lbl_exchg_lst";
            this.lbl_exchg_lst.Size = new System.Drawing.Size(52, 13);
            this.lbl_exchg_lst.TabIndex = 2;
            this.lbl_exchg_lst.Text = "Varianten";
            // 
            // lbl_parts
            // 
            this.lbl_parts.AutoSize = true;
            this.lbl_parts.Location = new System.Drawing.Point(8, 17);
            this.lbl_parts.Name = "lbl_parts";
            this.lbl_parts.Size = new System.Drawing.Size(45, 13);
            this.lbl_parts.TabIndex = 0;
            this.lbl_parts.Text = "Bauteile";
            // 
            // lb_exchg_lst
            // 
            this.lb_exchg_lst.FormattingEnabled = true;
            this.lb_exchg_lst.Location = new System.Drawing.Point(11, 124);
            this.lb_exchg_lst.Name = "lb_exchg_lst";
            this.lb_exchg_lst.Size = new System.Drawing.Size(300, 121);
            this.lb_exchg_lst.TabIndex = 3;
            this.lb_exchg_lst.Tag = "";
            this.lb_exchg_lst.SelectedIndexChanged += new System.EventHandler(this.lb_exchg_lst_SelectedIndexChanged);
            // 
            // lb_parts
            // 
            this.lb_parts.FormattingEnabled = true;
            this.lb_parts.Location = new System.Drawing.Point(11, 35);
            this.lb_parts.Name = "lb_parts";
            this.lb_parts.Size = new System.Drawing.Size(300, 56);
            this.lb_parts.TabIndex = 1;
            this.lb_parts.Tag = "";
            this.lb_parts.SelectedIndexChanged += new System.EventHandler(this.lb_parts_SelectedIndexChanged);
            // 
            // pop_surface
            // 
            this.pop_surface.AutoSize = true;
            this.pop_surface.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pop_surface.BackColor = System.Drawing.Color.Transparent;
            this.pop_surface.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_surface.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
            this.pop_surface.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pop_surface.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.pop_surface.InternalButton.Name = "InternalButton";
            this.pop_surface.InternalButton.Size = new System.Drawing.Size(323, 23);
            this.pop_surface.InternalButton.TabIndex = 0;
            this.pop_surface.InternalButton.Tag = "btn_surface";
            this.pop_surface.InternalButton.Text = "Oberfläche";
            this.pop_surface.InternalButton.UseVisualStyleBackColor = true;
            this.pop_surface.InternalButton.Click += new System.EventHandler(this.pop_surface_InternalButton_Click);
            // 
            // pop_surface.InternalGroupBox
            // 
            this.pop_surface.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_surface.InternalGroupBox.Controls.Add(this.gb_surface_2);
            this.pop_surface.InternalGroupBox.Controls.Add(this.gb_surface_1);
            this.pop_surface.InternalGroupBox.Controls.Add(this.gb_total);
            this.pop_surface.InternalGroupBox.Controls.Add(this.lbl_bt_lst);
            this.pop_surface.InternalGroupBox.Controls.Add(this.cb_bt_lst);
            this.pop_surface.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.pop_surface.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pop_surface.InternalGroupBox.Name = "InternalGroupBox";
            this.pop_surface.InternalGroupBox.Size = new System.Drawing.Size(323, 242);
            this.pop_surface.InternalGroupBox.TabIndex = 1;
            this.pop_surface.InternalGroupBox.TabStop = false;
            this.pop_surface.InternalGroupBox.Visible = false;
            this.pop_surface.Location = new System.Drawing.Point(675, 3);
            this.pop_surface.Name = "pop_surface";
            this.pop_surface.Size = new System.Drawing.Size(330, 271);
            this.pop_surface.TabIndex = 40;
            // 
            // gb_surface_2
            // 
            this.gb_surface_2.Controls.Add(this.btn_surface_2);
            this.gb_surface_2.Controls.Add(this.lbl_label_2);
            this.gb_surface_2.Controls.Add(this.lbl_name_2);
            this.gb_surface_2.Controls.Add(this.pb_color_2);
            this.gb_surface_2.Controls.Add(this.chk_is_surface_2);
            this.gb_surface_2.Location = new System.Drawing.Point(17, 175);
            this.gb_surface_2.Name = "gb_surface_2";
            this.gb_surface_2.Size = new System.Drawing.Size(288, 55);
            this.gb_surface_2.TabIndex = 7;
            this.gb_surface_2.TabStop = false;
            this.gb_surface_2.Text = "Teilfläche";
            // 
            // btn_surface_2
            // 
            this.btn_surface_2.Location = new System.Drawing.Point(242, 21);
            this.btn_surface_2.Name = "btn_surface_2";
            this.btn_surface_2.Size = new System.Drawing.Size(36, 23);
            this.btn_surface_2.TabIndex = 46;
            this.btn_surface_2.Text = " ... ";
            this.btn_surface_2.Click += new System.EventHandler(this.btn_surface_2_Click);
            // 
            // lbl_label_2
            // 
            this.lbl_label_2.AutoSize = true;
            this.lbl_label_2.Location = new System.Drawing.Point(125, 26);
            this.lbl_label_2.Name = "lbl_label_2";
            this.lbl_label_2.Size = new System.Drawing.Size(29, 13);
            this.lbl_label_2.TabIndex = 45;
            this.lbl_label_2.Text = "label";
            // 
            // lbl_name_2
            // 
            this.lbl_name_2.AutoSize = true;
            this.lbl_name_2.Location = new System.Drawing.Point(59, 26);
            this.lbl_name_2.Name = "lbl_name_2";
            this.lbl_name_2.Size = new System.Drawing.Size(33, 13);
            this.lbl_name_2.TabIndex = 44;
            this.lbl_name_2.Text = "name";
            // 
            // pb_color_2
            // 
            this.pb_color_2.BackColor = System.Drawing.Color.OrangeRed;
            this.pb_color_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_color_2.Location = new System.Drawing.Point(39, 25);
            this.pb_color_2.Name = "pb_color_2";
            this.pb_color_2.Size = new System.Drawing.Size(14, 14);
            this.pb_color_2.TabIndex = 43;
            this.pb_color_2.TabStop = false;
            // 
            // chk_is_surface_2
            // 
            this.chk_is_surface_2.AutoSize = true;
            this.chk_is_surface_2.Location = new System.Drawing.Point(18, 25);
            this.chk_is_surface_2.Name = "chk_is_surface_2";
            this.chk_is_surface_2.Size = new System.Drawing.Size(15, 14);
            this.chk_is_surface_2.TabIndex = 0;
            this.chk_is_surface_2.UseVisualStyleBackColor = true;
            this.chk_is_surface_2.CheckedChanged += new System.EventHandler(this.chk_is_surface_2_CheckedChanged);
            // 
            // gb_surface_1
            // 
            this.gb_surface_1.Controls.Add(this.btn_surface_1);
            this.gb_surface_1.Controls.Add(this.lbl_label_1);
            this.gb_surface_1.Controls.Add(this.lbl_name_1);
            this.gb_surface_1.Controls.Add(this.pb_color_1);
            this.gb_surface_1.Controls.Add(this.chk_is_surface_1);
            this.gb_surface_1.Location = new System.Drawing.Point(17, 114);
            this.gb_surface_1.Name = "gb_surface_1";
            this.gb_surface_1.Size = new System.Drawing.Size(288, 55);
            this.gb_surface_1.TabIndex = 6;
            this.gb_surface_1.TabStop = false;
            this.gb_surface_1.Text = "Teilfläche";
            // 
            // btn_surface_1
            // 
            this.btn_surface_1.Location = new System.Drawing.Point(242, 21);
            this.btn_surface_1.Name = "btn_surface_1";
            this.btn_surface_1.Size = new System.Drawing.Size(36, 23);
            this.btn_surface_1.TabIndex = 46;
            this.btn_surface_1.Text = " ... ";
            this.btn_surface_1.Click += new System.EventHandler(this.btn_surface_1_Click);
            // 
            // lbl_label_1
            // 
            this.lbl_label_1.AutoSize = true;
            this.lbl_label_1.Location = new System.Drawing.Point(125, 26);
            this.lbl_label_1.Name = "lbl_label_1";
            this.lbl_label_1.Size = new System.Drawing.Size(29, 13);
            this.lbl_label_1.TabIndex = 45;
            this.lbl_label_1.Text = "label";
            // 
            // lbl_name_1
            // 
            this.lbl_name_1.AutoSize = true;
            this.lbl_name_1.Location = new System.Drawing.Point(59, 26);
            this.lbl_name_1.Name = "lbl_name_1";
            this.lbl_name_1.Size = new System.Drawing.Size(33, 13);
            this.lbl_name_1.TabIndex = 44;
            this.lbl_name_1.Text = "name";
            // 
            // pb_color_1
            // 
            this.pb_color_1.BackColor = System.Drawing.Color.OrangeRed;
            this.pb_color_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_color_1.Location = new System.Drawing.Point(39, 25);
            this.pb_color_1.Name = "pb_color_1";
            this.pb_color_1.Size = new System.Drawing.Size(14, 14);
            this.pb_color_1.TabIndex = 43;
            this.pb_color_1.TabStop = false;
            // 
            // chk_is_surface_1
            // 
            this.chk_is_surface_1.AutoSize = true;
            this.chk_is_surface_1.Location = new System.Drawing.Point(18, 25);
            this.chk_is_surface_1.Name = "chk_is_surface_1";
            this.chk_is_surface_1.Size = new System.Drawing.Size(15, 14);
            this.chk_is_surface_1.TabIndex = 0;
            this.chk_is_surface_1.UseVisualStyleBackColor = true;
            this.chk_is_surface_1.CheckedChanged += new System.EventHandler(this.chk_is_surface_1_CheckedChanged);
            // 
            // gb_total
            // 
            this.gb_total.Controls.Add(this.btn_surface_total);
            this.gb_total.Controls.Add(this.lbl_label_total);
            this.gb_total.Controls.Add(this.lbl_name_total);
            this.gb_total.Controls.Add(this.pb_color_total);
            this.gb_total.Controls.Add(this.chk_is_total);
            this.gb_total.Location = new System.Drawing.Point(17, 53);
            this.gb_total.Name = "gb_total";
            this.gb_total.Size = new System.Drawing.Size(288, 55);
            this.gb_total.TabIndex = 5;
            this.gb_total.TabStop = false;
            this.gb_total.Text = "Umlaufend";
            // 
            // btn_surface_total
            // 
            this.btn_surface_total.Location = new System.Drawing.Point(242, 21);
            this.btn_surface_total.Name = "btn_surface_total";
            this.btn_surface_total.Size = new System.Drawing.Size(36, 23);
            this.btn_surface_total.TabIndex = 46;
            this.btn_surface_total.Text = " ... ";
            this.btn_surface_total.Click += new System.EventHandler(this.btn_surface_total_Click);
            // 
            // lbl_label_total
            // 
            this.lbl_label_total.AutoSize = true;
            this.lbl_label_total.Location = new System.Drawing.Point(125, 26);
            this.lbl_label_total.Name = "lbl_label_total";
            this.lbl_label_total.Size = new System.Drawing.Size(29, 13);
            this.lbl_label_total.TabIndex = 45;
            this.lbl_label_total.Text = "label";
            // 
            // lbl_name_total
            // 
            this.lbl_name_total.AutoSize = true;
            this.lbl_name_total.Location = new System.Drawing.Point(59, 26);
            this.lbl_name_total.Name = "lbl_name_total";
            this.lbl_name_total.Size = new System.Drawing.Size(33, 13);
            this.lbl_name_total.TabIndex = 44;
            this.lbl_name_total.Text = "name";
            // 
            // pb_color_total
            // 
            this.pb_color_total.BackColor = System.Drawing.Color.OrangeRed;
            this.pb_color_total.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_color_total.Location = new System.Drawing.Point(39, 25);
            this.pb_color_total.Name = "pb_color_total";
            this.pb_color_total.Size = new System.Drawing.Size(14, 14);
            this.pb_color_total.TabIndex = 43;
            this.pb_color_total.TabStop = false;
            // 
            // chk_is_total
            // 
            this.chk_is_total.AutoSize = true;
            this.chk_is_total.Location = new System.Drawing.Point(18, 25);
            this.chk_is_total.Name = "chk_is_total";
            this.chk_is_total.Size = new System.Drawing.Size(15, 14);
            this.chk_is_total.TabIndex = 0;
            this.chk_is_total.UseVisualStyleBackColor = true;
            this.chk_is_total.CheckedChanged += new System.EventHandler(this.chk_is_total_CheckedChanged);
            // 
            // lbl_bt_lst
            // 
            this.lbl_bt_lst.AutoSize = true;
            this.lbl_bt_lst.Location = new System.Drawing.Point(14, 21);
            this.lbl_bt_lst.Name = "lbl_bt_lst";
            this.lbl_bt_lst.Size = new System.Drawing.Size(39, 13);
            this.lbl_bt_lst.TabIndex = 4;
            this.lbl_bt_lst.Text = "Bauteil";
            // 
            // cb_bt_lst
            // 
            this.cb_bt_lst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_bt_lst.FormattingEnabled = true;
            this.cb_bt_lst.Location = new System.Drawing.Point(100, 18);
            this.cb_bt_lst.Name = "cb_bt_lst";
            this.cb_bt_lst.Size = new System.Drawing.Size(205, 21);
            this.cb_bt_lst.TabIndex = 1;
            this.cb_bt_lst.SelectedIndexChanged += new System.EventHandler(this.cb_bt_lst_SelectedIndexChanged);
            // 
            // pop_stretch
            // 
            this.pop_stretch.AutoSize = true;
            this.pop_stretch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pop_stretch.BackColor = System.Drawing.Color.Transparent;
            this.pop_stretch.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_stretch.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
            this.pop_stretch.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pop_stretch.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.pop_stretch.InternalButton.Name = "InternalButton";
            this.pop_stretch.InternalButton.Size = new System.Drawing.Size(323, 23);
            this.pop_stretch.InternalButton.TabIndex = 0;
            this.pop_stretch.InternalButton.Tag = "btn_stretch";
            this.pop_stretch.InternalButton.Text = "Strecken";
            this.pop_stretch.InternalButton.UseVisualStyleBackColor = true;
            this.pop_stretch.InternalButton.Click += new System.EventHandler(this.pop_stretch_InternalButton_Click);
            // 
            // pop_stretch.InternalGroupBox
            // 
            this.pop_stretch.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_stretch.InternalGroupBox.Controls.Add(this.lbl_dd);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.lbl_db);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.btn_dd_get);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_dd_set);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_dd_min);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_dd_max);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.btn_db_get);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_db_set);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_db_min);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_db_max);
            this.pop_stretch.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.pop_stretch.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pop_stretch.InternalGroupBox.Name = "InternalGroupBox";
            this.pop_stretch.InternalGroupBox.Size = new System.Drawing.Size(323, 118);
            this.pop_stretch.InternalGroupBox.TabIndex = 1;
            this.pop_stretch.InternalGroupBox.TabStop = false;
            this.pop_stretch.InternalGroupBox.Visible = false;
            this.pop_stretch.Location = new System.Drawing.Point(675, 280);
            this.pop_stretch.Name = "pop_stretch";
            this.pop_stretch.Size = new System.Drawing.Size(330, 147);
            this.pop_stretch.TabIndex = 3;
            // 
            // lbl_dd
            // 
            this.lbl_dd.AutoSize = true;
            this.lbl_dd.Location = new System.Drawing.Point(5, 66);
            this.lbl_dd.Name = "lbl_dd";
            this.lbl_dd.Size = new System.Drawing.Size(35, 13);
            this.lbl_dd.TabIndex = 5;
            this.lbl_dd.Text = "Dicke";
            // 
            // lbl_db
            // 
            this.lbl_db.AutoSize = true;
            this.lbl_db.Location = new System.Drawing.Point(5, 17);
            this.lbl_db.Name = "lbl_db";
            this.lbl_db.Size = new System.Drawing.Size(34, 13);
            this.lbl_db.TabIndex = 0;
            this.lbl_db.Text = "Breite";
            // 
            // btn_dd_get
            // 
            this.btn_dd_get.Location = new System.Drawing.Point(269, 82);
            this.btn_dd_get.Name = "btn_dd_get";
            this.btn_dd_get.Size = new System.Drawing.Size(40, 23);
            this.btn_dd_get.TabIndex = 9;
            this.btn_dd_get.Text = "<";
            this.btn_dd_get.UseVisualStyleBackColor = true;
            this.btn_dd_get.Click += new System.EventHandler(this.btn_dd_get_Click);
            // 
            // tb_dd_set
            // 
            this.tb_dd_set.Location = new System.Drawing.Point(182, 84);
            this.tb_dd_set.Name = "tb_dd_set";
            this.tb_dd_set.Size = new System.Drawing.Size(81, 20);
            this.tb_dd_set.TabIndex = 8;
            this.tb_dd_set.Validating += new System.ComponentModel.CancelEventHandler(this.tb_dd_set_Validating);
            // 
            // tb_dd_min
            // 
            this.tb_dd_min.Enabled = false;
            this.tb_dd_min.Location = new System.Drawing.Point(95, 84);
            this.tb_dd_min.Name = "tb_dd_min";
            this.tb_dd_min.Size = new System.Drawing.Size(81, 20);
            this.tb_dd_min.TabIndex = 7;
            // 
            // tb_dd_max
            // 
            this.tb_dd_max.Enabled = false;
            this.tb_dd_max.Location = new System.Drawing.Point(8, 84);
            this.tb_dd_max.Name = "tb_dd_max";
            this.tb_dd_max.Size = new System.Drawing.Size(81, 20);
            this.tb_dd_max.TabIndex = 6;
            // 
            // btn_db_get
            // 
            this.btn_db_get.Location = new System.Drawing.Point(269, 33);
            this.btn_db_get.Name = "btn_db_get";
            this.btn_db_get.Size = new System.Drawing.Size(40, 23);
            this.btn_db_get.TabIndex = 4;
            this.btn_db_get.Text = "<";
            this.btn_db_get.UseVisualStyleBackColor = true;
            this.btn_db_get.Click += new System.EventHandler(this.btn_db_get_Click);
            // 
            // tb_db_set
            // 
            this.tb_db_set.Location = new System.Drawing.Point(182, 35);
            this.tb_db_set.Name = "tb_db_set";
            this.tb_db_set.Size = new System.Drawing.Size(81, 20);
            this.tb_db_set.TabIndex = 3;
            this.tb_db_set.Validating += new System.ComponentModel.CancelEventHandler(this.tb_db_set_Validating);
            // 
            // tb_db_min
            // 
            this.tb_db_min.Enabled = false;
            this.tb_db_min.Location = new System.Drawing.Point(95, 35);
            this.tb_db_min.Name = "tb_db_min";
            this.tb_db_min.Size = new System.Drawing.Size(81, 20);
            this.tb_db_min.TabIndex = 2;
            // 
            // tb_db_max
            // 
            this.tb_db_max.Enabled = false;
            this.tb_db_max.Location = new System.Drawing.Point(8, 35);
            this.tb_db_max.Name = "tb_db_max";
            this.tb_db_max.Size = new System.Drawing.Size(81, 20);
            this.tb_db_max.TabIndex = 1;
            // 
            // pop_strut
            // 
            this.pop_strut.AutoSize = true;
            this.pop_strut.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pop_strut.BackColor = System.Drawing.Color.Transparent;
            this.pop_strut.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_strut.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
            this.pop_strut.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pop_strut.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.pop_strut.InternalButton.Name = "InternalButton";
            this.pop_strut.InternalButton.Size = new System.Drawing.Size(323, 23);
            this.pop_strut.InternalButton.TabIndex = 0;
            this.pop_strut.InternalButton.Tag = "btn_strut";
            this.pop_strut.InternalButton.Text = "Versteifung";
            this.pop_strut.InternalButton.UseVisualStyleBackColor = true;
            this.pop_strut.InternalButton.Click += new System.EventHandler(this.pop_strut_InternalButton_Click);
            // 
            // pop_strut.InternalGroupBox
            // 
            this.pop_strut.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_strut.InternalGroupBox.Controls.Add(this.lbl_cons);
            this.pop_strut.InternalGroupBox.Controls.Add(this.cb_cons);
            this.pop_strut.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.pop_strut.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pop_strut.InternalGroupBox.Name = "InternalGroupBox";
            this.pop_strut.InternalGroupBox.Size = new System.Drawing.Size(323, 68);
            this.pop_strut.InternalGroupBox.TabIndex = 1;
            this.pop_strut.InternalGroupBox.TabStop = false;
            this.pop_strut.InternalGroupBox.Visible = false;
            this.pop_strut.Location = new System.Drawing.Point(1011, 3);
            this.pop_strut.Name = "pop_strut";
            this.pop_strut.Size = new System.Drawing.Size(330, 97);
            this.pop_strut.TabIndex = 4;
            // 
            // lbl_cons
            // 
            this.lbl_cons.AutoSize = true;
            this.lbl_cons.Location = new System.Drawing.Point(8, 17);
            this.lbl_cons.Name = "lbl_cons";
            this.lbl_cons.Size = new System.Drawing.Size(66, 13);
            this.lbl_cons.TabIndex = 0;
            this.lbl_cons.Text = "Konstruktion";
            // 
            // cb_cons
            // 
            this.cb_cons.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_cons.FormattingEnabled = true;
            this.cb_cons.Location = new System.Drawing.Point(9, 35);
            this.cb_cons.Name = "cb_cons";
            this.cb_cons.Size = new System.Drawing.Size(220, 21);
            this.cb_cons.TabIndex = 1;
            this.cb_cons.SelectedIndexChanged += new System.EventHandler(this.cb_cons_SelectedIndexChanged);
            // 
            // btn_reset
            // 
            this.btn_reset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_reset.Location = new System.Drawing.Point(411, 499);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.Size = new System.Drawing.Size(323, 23);
            this.btn_reset.TabIndex = 2;
            this.btn_reset.Text = "Rücksetzen";
            this.btn_reset.UseVisualStyleBackColor = true;
            this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
            // 
            // lbl_label
            // 
            this.lbl_label.AutoSize = true;
            this.lbl_label.Location = new System.Drawing.Point(9, 9);
            this.lbl_label.Name = "lbl_label";
            this.lbl_label.Size = new System.Drawing.Size(29, 13);
            this.lbl_label.TabIndex = 0;
            this.lbl_label.Text = "label";
            // 
            // BarParmDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 577);
            this.Controls.Add(this.athFlowLayoutForPopup1);
            this.Controls.Add(this.btn_reset);
            this.Controls.Add(this.lbl_label);
            this.Controls.Add(this.dp_img);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(760, 616);
            this.Name = "BarParmDlg";
            this.Text = "Parameter Stabbaugruppe";
            this.Controls.SetChildIndex(this.dp_img, 0);
            this.Controls.SetChildIndex(this.lbl_label, 0);
            this.Controls.SetChildIndex(this.btn_reset, 0);
            this.Controls.SetChildIndex(this.athFlowLayoutForPopup1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).EndInit();
            this.athFlowLayoutForPopup1.ResumeLayout(false);
            this.athFlowLayoutForPopup1.PerformLayout();
            this.pop_planang.InternalGroupBox.ResumeLayout(false);
            this.pop_planang.InternalGroupBox.PerformLayout();
            this.pop_planang.ResumeLayout(false);
            this.pop_glazing.InternalGroupBox.ResumeLayout(false);
            this.pop_glazing.InternalGroupBox.PerformLayout();
            this.pop_glazing.ResumeLayout(false);
            this.pop_exchg.InternalGroupBox.ResumeLayout(false);
            this.pop_exchg.InternalGroupBox.PerformLayout();
            this.pop_exchg.ResumeLayout(false);
            this.pop_surface.InternalGroupBox.ResumeLayout(false);
            this.pop_surface.InternalGroupBox.PerformLayout();
            this.pop_surface.ResumeLayout(false);
            this.gb_surface_2.ResumeLayout(false);
            this.gb_surface_2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color_2)).EndInit();
            this.gb_surface_1.ResumeLayout(false);
            this.gb_surface_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color_1)).EndInit();
            this.gb_total.ResumeLayout(false);
            this.gb_total.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color_total)).EndInit();
            this.pop_stretch.InternalGroupBox.ResumeLayout(false);
            this.pop_stretch.InternalGroupBox.PerformLayout();
            this.pop_stretch.ResumeLayout(false);
            this.pop_strut.InternalGroupBox.ResumeLayout(false);
            this.pop_strut.InternalGroupBox.PerformLayout();
            this.pop_strut.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
