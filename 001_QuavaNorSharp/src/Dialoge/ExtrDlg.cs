/*
 * Drives a dialog for editing an extrusion: a 2D profile (REGION) raised by a height with an
 * optional taper angle, shown as a projected preview with derived base area, volume, surface area
 * and weight. Settings live in the configuration tree under "*EXTR*": MODE selects the main or
 * admin tab, VDIR the view direction, VIS the preview visibility bits, COUNTRY the label language
 * and DATA the extrusion record itself. Every UI event maps to a string key handled by
 * ath_extr_action0, ath_extr_main_action or ath_extr_admin_action, which update the configuration
 * or the edited object and then rebuild the visible tab through ath_extr_main_defaults or
 * ath_extr_admin_defaults. While a rebuild runs, m_defaults_is_running blocks the handlers, so
 * control values set in code do not loop back into actions. The static methods build the solid,
 * its preview graphics and its weight figures and can be used without an open dialog.
 */
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using QuavaNorSharp.VMs.GdxFolder;
using Cpl_Net;
using NetBase.GdxFolder;
using QuavaNorSharp.Controls;
using System;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    public partial class ExtrDlg : CplForm
   {
      public ExtrDlg()
      {
         InitializeComponent();
         // Set only after InitializeComponent, once every designer control exists.
         m_isInitialized = true;
      }

      public override void DlgInit()
      {
         setFormText("ATH_EXTR_007", "ATHENA Extrusion");

         m_helpTopic = "~_EXTR";
         m_bez = "EXTR";

         setRscMAP();
         setTooltipMAP();

         // One edit-property object configures both numeric boxes: first height as a float with
         // two decimals, then the same object is switched to angle type with a different flag for
         // the taper box, keeping format, precision and base units.
         cplEditProp edp = new cplEditProp();
         edp.format = Cpl_Net.Main.lunits();
         edp.type = cplTextBox.type.kFloat;
         edp.flag = 67;
         edp.prec = 2;
         Cpl_Net.lUnit acadUnit = Cpl_Net.Main.acadUnitGet();
         // The int.MaxValue start value is only a placeholder; the cast to lUnit happens only when
         // the INSUNIT entry is actually found, otherwise the current drawing unit stays.
         int ival = int.MaxValue;
         if (Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA", "INSUNIT" }, ref ival)) acadUnit = (Cpl_Net.lUnit)ival;
         edp.baseUnits = acadUnit;
         tb_height.setEditFlags(edp);
         edp.type = cplTextBox.type.kAngle;
         edp.flag = 1;
         tb_taper.setEditFlags(edp);

         string mode = "";
         Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "MODE" }, ref mode);
         // Any stored mode other than the two known ones, including a missing or empty one, is
         // reset to MAIN and written back so later reads of MODE see a valid value.
         if (mode != "MAIN" && mode != "ADMIN")
         {
            mode = "MAIN";
            Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "MODE" }, mode);
         }

         // Restores the checked view button first, under the defaults guard, so the CheckedChanged
         // it raises does not trigger a second rebuild before the tab is filled.
         ath_extr_defaults0();
         if (mode == "MAIN")
         {
            TabCtrl.SelectedTab = tab_main;
            ath_extr_main_defaults();
         }
         else if (mode == "ADMIN")
         {
            TabCtrl.SelectedTab = tab_admin;
            ath_extr_admin_defaults();
         }

         // The short unit name is used for the unit labels; a bare double quote is replaced by
         // "in" so the labels read "in²" and "in³" rather than a quote with a superscript.
         string unit_sh = Cpl_Net.Main.acad_unit_sh(Cpl_Net.Main.acadUnitGet());
         if (unit_sh == "\"") unit_sh = "in";
         lbl_area_unit.Text = lbl_region_unit.Text = unit_sh + "²";
         lbl_volume_unit.Text = unit_sh + "³";

         displayImage1.zoomExtents();
      }

      /// <summary>
      /// Each entry pairs a control name with a resource key and a German fallback text; upd then
      /// applies the list to the form's controls under the "RSC" tag.
      /// </summary>
      private void setRscMAP()
      {
         RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "OK"));
         RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

         RSC_MAP.Add(new CtrlResourceItem(tab_main.Name, "ATH_DCL_0000_024", "Eigenschaften"));
         RSC_MAP.Add(new CtrlResourceItem(gb_prop.Name, "ATH_EXTR_008", "Eigenschaften"));
         RSC_MAP.Add(new CtrlResourceItem(lbl_label.Name, "ATH_DCL_DRAW_074", "Bezeichnung"));
         // Keys ending in "\..." are used for buttons whose captions end in "...".
         RSC_MAP.Add(new CtrlResourceItem(btn_order.Name, "ATH_DCL_0000_110\\...", "Artikel..."));
         RSC_MAP.Add(new CtrlResourceItem(btn_mat_select.Name, "ATH_CS_EXTR_001\\...", "Material..."));
         RSC_MAP.Add(new CtrlResourceItem(gb_geo.Name, "ATH_CS_EXTR_002", "Geometrie"));
         RSC_MAP.Add(new CtrlResourceItem(lbl_height.Name, "ATH_EXTR_009", "Höhe"));
         RSC_MAP.Add(new CtrlResourceItem(lbl_taper.Name, "ATH_EXTR_010", "Verjüngungswinkel"));
         RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_EXTR_011", "Grundfläche"));
         RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_EXTR_012", "Volumen"));
         RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_EXTR_013", "Oberfläche"));

         RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "ATH_NORM_131", "Verwaltung"));
         RSC_MAP.Add(new CtrlResourceItem(gb_prop2.Name, "ATH_DCL_HLBZ_036", "Eigenschaften"));
         RSC_MAP.Add(new CtrlResourceItem(lbl100.Name, "ATH_DCL_BLCH_158", "Name"));
         RSC_MAP.Add(new CtrlResourceItem(lbl_folder.Name, "ATH_DCL_0000_111", "Ordner"));
         RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_DRAW_074", "Bezeichnung"));
         RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_DCL_0000_110", "Artikel"));
         RSC_MAP.Add(new CtrlResourceItem(btn_restore.Name, "ATH_DCL_BGR_003\\...", "Holen"));
         RSC_MAP.Add(new CtrlResourceItem(btn_save.Name, "ATH_DCL_BGR_004\\...", "Speichern"));
         RSC_MAP.Add(new CtrlResourceItem(btn_object.Name, "ATH_DCL_ST3D_075", "Objekt <"));

         upd("RSC", Controls);
      }

      /// <summary>
      /// Tooltip texts for the nine view-direction buttons, applied through upd under the "TT" tag.
      /// </summary>
      private void setTooltipMAP()
      {
         TT_MAP.Add(new CtrlResourceItem(btn_0.Name, "ATH_ES_H_0002", "Ansicht von oben"));
         TT_MAP.Add(new CtrlResourceItem(btn_W.Name, "ATH_ES_H_0003", "Ansicht von links"));
         TT_MAP.Add(new CtrlResourceItem(btn_E.Name, "ATH_ES_H_0004", "Ansicht von rechts"));
         TT_MAP.Add(new CtrlResourceItem(btn_S.Name, "ATH_ES_H_0005", "Ansicht von vorne"));
         TT_MAP.Add(new CtrlResourceItem(btn_N.Name, "ATH_ES_H_0006", "Ansicht von hinten"));
         TT_MAP.Add(new CtrlResourceItem(btn_SW.Name, "ATH_ES_H_0007", "ISO-Ansicht SW"));
         TT_MAP.Add(new CtrlResourceItem(btn_SE.Name, "ATH_ES_H_0008", "ISO-Ansicht SO"));
         TT_MAP.Add(new CtrlResourceItem(btn_NE.Name, "ATH_ES_H_0009", "ISO-Ansicht NO"));
         TT_MAP.Add(new CtrlResourceItem(btn_NW.Name, "ATH_ES_H_0010", "ISO-Ansicht NW"));

         upd("TT", Controls);
      }

      /// <summary>
      /// CheckedChanged fires both for the button being cleared and for the one being set; testing
      /// Checked makes each view change run the action only once.
      /// </summary>
      private void btn_0_CheckedChanged(object sender, EventArgs e)
      {
         if (((RadioButton)sender).Checked) ath_extr_action0("0");
      }

      private void btn_N_CheckedChanged(object sender, EventArgs e)
      {
         if (((RadioButton)sender).Checked) ath_extr_action0("N");
      }

      private void btn_S_CheckedChanged(object sender, EventArgs e)
      {
         if (((RadioButton)sender).Checked) ath_extr_action0("S");
      }

      private void btn_E_CheckedChanged(object sender, EventArgs e)
      {
         if (((RadioButton)sender).Checked) ath_extr_action0("E");
      }

      private void btn_W_CheckedChanged(object sender, EventArgs e)
      {
         if (((RadioButton)sender).Checked) ath_extr_action0("W");
      }

      private void btn_SW_CheckedChanged(object sender, EventArgs e)
      {
         if (((RadioButton)sender).Checked) ath_extr_action0("SW");
      }

      private void btn_SE_CheckedChanged(object sender, EventArgs e)
      {
         if (((RadioButton)sender).Checked) ath_extr_action0("SE");
      }

      private void btn_NE_CheckedChanged(object sender, EventArgs e)
      {
         if (((RadioButton)sender).Checked) ath_extr_action0("NE");
      }

      private void btn_NW_CheckedChanged(object sender, EventArgs e)
      {
         if (((RadioButton)sender).Checked) ath_extr_action0("NW");
      }

      private void btn_layer_Click(object sender, EventArgs e)
      {
         ath_extr_action0("layerbutton");
      }

      private void btn_hatch_Click(object sender, EventArgs e)
      {
         ath_extr_action0("hatchbutton");
      }

      private void btn_txtgen_Click(object sender, EventArgs e)
      {
         ath_extr_action0("labelbutton");
      }

      private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
      {
         ath_extr_action0("tab_change");
      }

      private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
      {
         ath_extr_main_action("country");
      }

      private void btn_label_edit_Click(object sender, EventArgs e)
      {
         ath_extr_main_action("label_edit");
      }

      /// <summary>
      /// The action runs only when the text was edited, so merely leaving the box does not rewrite
      /// the label.
      /// </summary>
      private void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
      {
         if (((cplTextBox)sender).Modified) ath_extr_main_action("label");
      }

      private void btn_order_Click(object sender, EventArgs e)
      {
         ath_extr_main_action("order");
      }

      private void btn_mat_select_Click(object sender, EventArgs e)
      {
         ath_extr_main_action("mat_select");
      }

      /// <summary>
      /// Only a modified value is stored; an unchanged field passes validation without touching the
      /// configuration.
      /// </summary>
      private void tb_height_Validating(object sender, System.ComponentModel.CancelEventArgs e)
      {
         if (((cplTextBox)sender).Modified) ath_extr_main_action("height");
      }

      private void tb_taper_Validating(object sender, System.ComponentModel.CancelEventArgs e)
      {
         if (((cplTextBox)sender).Modified) ath_extr_main_action("taper");
      }

      private void btn_restore_Click(object sender, EventArgs e)
      {
         ath_extr_admin_action("restore");
      }

      private void btn_save_Click(object sender, EventArgs e)
      {
         ath_extr_admin_action("save");
      }

      private void btn_object_Click(object sender, EventArgs e)
      {
         ath_extr_admin_action("object");
      }

      /// <summary>
      /// Handles actions shared by both tabs: tab switches, view directions and the layer, hatch
      /// and text generator settings dialogs.
      /// </summary>
      void ath_extr_action0(string key)
      {
         // Returns at once while a defaults routine is filling controls, since those code-driven
         // changes raise the same events.
         if (m_defaults_is_running) return;

         if (key == "tab_change")
         {
            // Index 0 is the main tab; every other index counts as ADMIN.
            string mode = TabCtrl.SelectedIndex == 0 ? "MAIN" : "ADMIN";

            Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "MODE" }, mode);
            if (mode == "MAIN") ath_extr_main_defaults();
            else if (mode == "ADMIN") ath_extr_admin_defaults();
            displayImage1.zoomExtents();
            return;
         }

         // The nine view keys match the VDIR values that ath_extr_defaults0 turns back into a
         // button name, such as "SW" into "btn_SW".
         if (key == "0" || key == "N" || key == "S" || key == "E" || key == "W" || key == "NW" || key == "NE" || key == "SW" || key == "SE")
         {
            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "MODE" }, ref mode);
            // VDIR is stored directly under "*EXTR*", which is the parm record the preview reads
            // its view direction from.
            Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "VDIR" }, key);
            if (mode == "MAIN") ath_extr_main_defaults();
            else if (mode == "ADMIN") ath_extr_admin_defaults();
            displayImage1.zoomExtents();
            return;
         }

         if (key == "layerbutton")
         {
            Cpl_Net.DtaFilePointer dta;
            // The DATA record is opened read-write and handed to the settings dialog; the using
            // block disposes the pointer after the current tab has been refreshed.
            using (dta = Cpl_Net.DtaFilePointer.open(DtaType.DTA_CFG, Cpl_Net.DtaFilePointer.kReadWrite, new object[] { "*EXTR*", "DATA" }))
            {
               btn_layer.openDlg("EXTR", dta);
               string mode = "";
               Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "MODE" }, ref mode);

               if (mode == "MAIN") ath_extr_main_defaults();
               else if (mode == "ADMIN") ath_extr_admin_defaults();
            }
         }
         else if (key == "hatchbutton")
         {
            Cpl_Net.DtaFilePointer dta;
            using (dta = Cpl_Net.DtaFilePointer.open(DtaType.DTA_CFG, Cpl_Net.DtaFilePointer.kReadWrite, new object[] { "*EXTR*", "DATA" }))
            {
               btn_hatch.openDlg("EXTR", dta);
               string mode = "";
               Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "MODE" }, ref mode);

               if (mode == "MAIN") ath_extr_main_defaults();
               else if (mode == "ADMIN") ath_extr_admin_defaults();
            }
         }
         else if (key == "labelbutton")
         {
            Cpl_Net.DtaFilePointer dta;
            using (dta = Cpl_Net.DtaFilePointer.open(DtaType.DTA_CFG, Cpl_Net.DtaFilePointer.kReadWrite, new object[] { "*EXTR*", "DATA" }))
            {
               // Works on a copy of DATA with BASIS, AREA and WEIGHT added, so the text generator
               // can use the computed values without them being written back to the configuration.
               Cpl_Net.DataItem data = dta.get((object)null);
               cpl_extr_weight(ref data);
               Cpl_Net.DtaFilePointer gen = Cpl_Net.DtaFilePointer.open(DtaType.DTA_RECORD, Cpl_Net.DtaFilePointer.kReadWrite, data);
               if (btn_txtgen.openDlg("EXTR", gen))
               {
                  // Only these nine text generator keys are copied back, and only when the dialog
                  // returns true; other entries of the working copy are discarded.
                  string[] names = new string[] { "TXTGEN", "TXTSEQU", "TXTLINE","PREFIX","SUFFIX","XTXT3","XTXT4","XTXT5","XTXT6" };
                  foreach (string name in names) dta.set(name, gen.get(name));
               }
            }
         }
      }

      /// <summary>
      /// Checks the radio button named "btn_" plus the stored VDIR, for example "btn_NE" for "NE".
      /// An empty or unknown value finds no control and leaves all view buttons unchecked.
      /// </summary>
      void ath_extr_defaults0()
      {
         m_defaults_is_running = true;
         string vdir = "";
         Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "VDIR" }, ref vdir);
         string name = "btn_" + vdir;
         int ix = Controls.IndexOfKey(name);
         // IndexOfKey searches only the form's direct children, where the view buttons sit; the
         // exact type-name test excludes other controls whose name happens to match.
         if (ix != -1 && Controls[ix].GetType().Name == "RadioButton") ((RadioButton)Controls[ix]).Checked = true;
         m_defaults_is_running = false;
      }

      /// <summary>
      /// Applies a change from the main tab to the configuration and, for label and order, to the
      /// edited object, then reloads the main tab when something changed.
      /// </summary>
      void ath_extr_main_action(string key)
      {
         if (m_defaults_is_running) return;

         // The key taken before the change is compared with the key taken after it; a change
         // between two non-empty keys triggers objGenObjPropSync.
         string macoObj = Cpl_Net.Main.objKey(Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA" }), 3);
         bool bDefaults = false;

         if (key == "height")
         {
            double val = 0.0;
            double val0 = 0.0;
            tb_height.getVal(ref val);
            object[] p0 = new object[] { "*EXTR*", "DATA", "HEIGHT" };
            // The value is written when nothing is stored yet or when it differs, so re-entering
            // the same height causes no rebuild.
            if (!Cpl_Net.Main.cfgGet(p0, ref val0) || val0 != val)
            {
               Cpl_Net.Main.cfgSet(p0, val);
               bDefaults = true;
            }
         }
         else if (key == "taper")
         {
            double val = 0.0;
            double val0 = 0.0;
            tb_taper.getVal(ref val);
            object[] p0 = new object[] { "*EXTR*", "DATA", "TAPER" };
            if (!Cpl_Net.Main.cfgGet(p0, ref val0) || val0 != val)
            {
               // The taper must lie strictly between -90° and 90° (±π/2 radians). For example 1.6
               // rad, about 91.7°, shows the error and is not stored.
               if(val >= Math.PI/2.0)
               {
                  MessageBox.Show(Cpl_Net.Main.msgGet("ATH_CS_EXTR_003", "Wert muss kleiner sein als") + " 90°.", Cpl_Net.Main.msgGet("CPL001", "Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
               }
               else if (val <= -Math.PI / 2.0)
               {
                  MessageBox.Show(Cpl_Net.Main.msgGet("ATH_CS_EXTR_004", "Wert muss größer sein als") + " -90°.", Cpl_Net.Main.msgGet("CPL001", "Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
               }
               else
               {
                  Cpl_Net.Main.cfgSet(p0, val);
               }
               // Set even after a rejected value, so the reload puts the stored taper back into
               // the text box.
               bDefaults = true;
            }
         }
         else if (key == "order")
         {
            DtaFilePointer destination = new DtaFilePointer();
            Ename obj = new Ename();
            if (Cpl_Net.Main.editObj(ref obj, "EXTR"))
            {
               destination = Cpl_Net.DtaFilePointer.open(DtaType.DTA_OBJECT, DtaFilePointer.kReadWrite, obj, null);
            }
            DataItem gen = Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA" });
            // The new order comes from a menu built from the current DATA record; it is written to
            // the edited object's ORDER entry, to DATA and to the label.
            string newOrder = Ath_Net.Ath.objOrderMenu(gen);
            destination.set(new object[] { "", "ORDER" }, newOrder);
            Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "DATA", "ORDER" }, newOrder);
            lbl_order.Text = newOrder;

            Cpl_Net.DtaFilePointer.close(ref destination);
         }
         else if (key == "country")
         {
            // The combo's selected index is translated into a country code, which then drives
            // label language in both tabs.
            string country = cb_country.getCountryCode(cb_country.SelectedIndex);
            Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "COUNTRY" }, country);
            bDefaults = true;
         }
         else if (key == "label")
         {
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            if (Cpl_Net.Main.editObj(ref ename, "EXTR"))
            {
               Cpl_Net.DtaFilePointer dta = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DTA_OBJECT, Cpl_Net.DtaFilePointer.kReadWrite, ename, null);
               if (dta != null)
               {
                  string label = "";
                  object[] p0 = new object[] { "", "LABEL" };
                  dta.lobjGet(p0, ref label);
                  string country = "";
                  // The dialog-specific COUNTRY takes priority; the global "_COUNTRY" setting is
                  // only the fallback.
                  if (!Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "COUNTRY" }, ref country))
                  {
                     Cpl_Net.Main.cfgGet("_COUNTRY", ref country);
                  }
                  // tb_label.Validate takes the stored label by reference and the chosen country;
                  // the result is written to the object and mirrored into DATA.
                  tb_label.Validate(ref label, country);
                  dta.lobjSet(new object[] { "", "LABEL" }, label);
                  Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "DATA", "LABEL" }, label);
                  Cpl_Net.DtaFilePointer.close(ref dta);
               }
            }
            bDefaults = true;
         }
         else if (key == "label_edit")
         {
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            if (Cpl_Net.Main.editObj(ref ename, "EXTR"))
            {
               Cpl_Net.DtaFilePointer dta = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DTA_OBJECT, Cpl_Net.DtaFilePointer.kReadWrite, ename, null);
               if (dta != null)
               {
                  string label = "";
                  object[] p0 = new object[] { "", "LABEL" };
                  dta.lobjGet(p0, ref label);
                  string country = "";
                  if (!Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "COUNTRY" }, ref country))
                  {
                     Cpl_Net.Main.cfgGet("_COUNTRY", ref country);
                  }
                  Cpl_Net.DlgEnv env = new DlgEnv();
                  string new_label = "";
                  // The edited label is written only when LabelEdit returns 1; any other return
                  // code leaves object and configuration unchanged.
                  int retCode = Cpl_Net.Dlg.LabelEdit(env, ref new_label, 0, label, country);
                  if(retCode == 1)
                  {
                     dta.lobjSet(p0, new_label);
                     Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "DATA", "LABEL" }, new_label);
                  }
                  Cpl_Net.DtaFilePointer.close(ref dta);
               }
            }
            bDefaults = true;
         }
         else if (key == "mat_select")
         {
            // "SYSTEM" is the default when DATA has no MAT entry, and it is also the only filter
            // of the material tree.
            string mat = "SYSTEM";
            object[] p0 = new object[] { "*EXTR*", "DATA", "MAT" };
            Cpl_Net.Main.cfgGet(p0, ref mat);

            var env = new Cpl_Net.DlgEnvMatTree();
            env.filter = new string[] { "SYSTEM" };
            env.bFull = false;
            env.bAll = true;
            string helpFile = "";
            Dlg.helpFind("~", ref helpFile);
            env.helpFile = helpFile; env.helpTopic = "~_MAT_SELECT";
            string new_mat = mat;
            int retCode = Cpl_Net.Dlg.MatTree(env, ref new_mat);
            // Nothing is stored when the dialog is cancelled or the same material is picked again.
            if (retCode == 1 && new_mat != mat)
            {
               Cpl_Net.Main.cfgSet(p0, new_mat);
               Cpl_Net.DataItem gen = Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA" });
               // After the material change DATA is passed through objGen and replaced by the
               // result only when objGen returns true and a non-null record.
               if (Cpl_Net.Main.objGen(ref gen) && gen != null) Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "DATA" }, gen);

               bDefaults = true;
            }
         }

         string macoObj_new = Cpl_Net.Main.objKey(Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA" }), 3);
         if (macoObj != null && macoObj_new != null && macoObj.Length > 0 && macoObj_new.Length > 0 && !macoObj.Equals(macoObj_new)) Methods.objGenObjPropSync("EXTR");

         // Only changes that set bDefaults reload the tab; order and the unchanged-value cases
         // keep the current controls.
         if (bDefaults) ath_extr_main_defaults();
      }

      /// <summary>
      /// Fills the main tab from the configuration and the edited object, recomputes the geometry
      /// figures and redraws the preview, all under the defaults guard.
      /// </summary>
      void ath_extr_main_defaults()
      {
         m_defaults_is_running = true;
         string country = "";
         // A missing dialog country is taken from "_COUNTRY" and persisted, so later actions find
         // it directly under "*EXTR*".
         if (!Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "COUNTRY" }, ref country))
         {
            if (Cpl_Net.Main.cfgGet("_COUNTRY", ref country))
            {
               Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "COUNTRY" }, country);
            }
         }
         cb_country.selectCountry(country);

         string label = "";
         string order = "";
         Cpl_Net.Ename ename = new Cpl_Net.Ename();
         if (Cpl_Net.Main.editObj(ref ename, "EXTR"))
         {
            Cpl_Net.DtaFilePointer dta = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DTA_OBJECT, Cpl_Net.DtaFilePointer.kRead, ename, null);
            if (dta != null)
            {
               dta.lobjGet(new object[] { "", "LABEL" }, ref label);
               Cpl_Net.DataItem gen = Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA" });
               string macoKey = Cpl_Net.Main.objKey(gen, 3);
               string instKey = Cpl_Net.Main.objKey(gen, 4);
               // When objKey positions 3 and 4 of DATA are equal the order is read from the object
               // itself; otherwise objOrderGet derives it from DATA.
               if (macoKey == instKey) dta.get(new object[] { "", "ORDER" }, ref order);
               else Ath_Net.Ath.objOrderGet(ref order, gen);
               Cpl_Net.DtaFilePointer.close(ref dta);
            }
         }

         tb_label.Text = Cpl_Net.Main.bezGet(label, country);
         lbl_order.Text = order;

         string mat = "SYSTEM";
         // A missing MAT entry is written as "SYSTEM", which is shown literally; any other
         // material is shown through matBez.
         if (!Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA", "MAT" }, ref mat)) Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "DATA", "MAT" }, mat);
         lbl_mat.Text = mat == "SYSTEM" ? "SYSTEM" : Cpl_Net.Main.matBez(mat);

         double height = 0, taper = 0;
         Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA", "HEIGHT" }, ref height);
         Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA", "TAPER" }, ref taper);
         tb_height.setVal(height);
         tb_taper.setVal(taper);

         double? area = null;
         double? volume = null;
         double? basis = null;
         double? weight = null;
         // Figures are requested in the current drawing unit, so basis and volume match the unit
         // labels set in DlgInit. A figure that could not be computed stays null and shows as "-";
         // for example 1234.5 is shown as "1234.50" with the current culture's separator.
         cpl_extr_weight(Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA" }), Cpl_Net.Main.acadUnitGet(), ref basis, ref volume, ref area, ref weight);
         lbl_region.Text = basis == null ? "-" : ((double)basis).ToString("0.00");
         lbl_volume.Text = volume == null ? "-" : ((double)volume).ToString("0.00");
         lbl_area.Text = area == null ? "-" : ((double)area).ToString("0.00");

         DataItem data = Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA" });
         DataItem parm = Cpl_Net.Main.cfgGet("*EXTR*");
         // The preview uses DATA as the extrusion and the whole "*EXTR*" record as parameters,
         // from which VDIR and VIS are read.
         cpl_gdx_image_extr(displayImage1.gdx(), data, parm);
         displayImage1.Invalidate();

         m_defaults_is_running = false;
      }

      /// <summary>
      /// Handles the admin tab buttons; these call library dialogs with the form's window handle as
      /// owner.
      /// </summary>
      void ath_extr_admin_action(string key)
      {
         if (m_defaults_is_running) return;

         if (key == "restore")
         {
            // Reloads the admin tab only when the restore dialog returns 1.
            int retCode = Ath_Net.LspDlg.ObjRestore("EXTR", 1, this.Handle.ToInt64());
            if (retCode == 1) ath_extr_admin_defaults();
         }
         if (key == "save")
         {
            bool retCode = Ath_Net.LspDlg.ObjSave("EXTR", this.Handle.ToInt64());
            if (retCode) ath_extr_admin_defaults();
         }
         else if (key == "object")
         {
            // Leaves 2 in m_ret for the caller and closes the dialog.
            m_ret = 2;
            this.Close();
         }
      }

      /// <summary>
      /// Fills the admin tab: redraws the preview, writes the current DATA into the edited object,
      /// then reads order, label, name and production system from that object.
      /// </summary>
      void ath_extr_admin_defaults()
      {
         m_defaults_is_running = true;

         DataItem data = Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA" });
         DataItem parm = Cpl_Net.Main.cfgGet("*EXTR*");
         cpl_gdx_image_extr(displayImage1.gdx(), data, parm);
         displayImage1.Invalidate();
         
         Ename macoObj = new Ename();
         if (Cpl_Net.Main.editObj(ref macoObj, "EXTR"))
         {
            Cpl_Net.DtaFilePointer dta = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DTA_OBJECT, Cpl_Net.DtaFilePointer.kReadWrite, macoObj, null);
            if (dta != null)
            {
               // The object's GEN entry is replaced by the configuration's DATA record and its MTX
               // reset to the identity matrix.
               dta.lobjSet("GEN", data);
               dta.lobjSet(new object[] { "GEN", "MTX" }, Cpl_Net.Matrix3d.kIdentity);

               Cpl_Net.DtaFilePointer.close(ref dta);
            }
         }

         string order = "";
         string label = "";
         // Second lookup of the edited object, opened read-only for the display values after the
         // write above was closed.
         if (Cpl_Net.Main.editObj(ref macoObj, "EXTR"))
         {
            Cpl_Net.DtaFilePointer dta = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DTA_OBJECT, Cpl_Net.DtaFilePointer.kRead, macoObj, null);
            if (dta != null)
            {
               dta.lobjGet(new object[] { "", "ORDER" }, ref order);
               Cpl_Net.DataItem gen = Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "DATA" });
               string macoKey = Cpl_Net.Main.objKey(gen, 3);
               string instKey = Cpl_Net.Main.objKey(gen, 4);
               if (macoKey == instKey) dta.get(new object[] { "", "ORDER" }, ref order);
               else Ath_Net.Ath.objOrderGet(ref order, gen);
               dta.lobjGet(new object[] { "", "LABEL" }, ref label);
               lbl_name.setTxt(dta);
               lbl_prodsys.setTxt(dta);
               Cpl_Net.DtaFilePointer.close(ref dta);
            }
         }
         lbl_order2.Text = order;

         string country = "";
         if (!Cpl_Net.Main.cfgGet(new object[] { "*EXTR*", "COUNTRY" }, ref country))
         {
            if (Cpl_Net.Main.cfgGet("_COUNTRY", ref country))
            {
               Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "COUNTRY" }, country);
            }
         }
         // The label is shown in the dialog country's language, with the same "_COUNTRY" fallback
         // and persistence as the main tab.
         lbl_label2.Text = Cpl_Net.Main.bezGet(label, country);

         m_defaults_is_running = false;
      }
      
      /// <summary>
      /// Builds the preview into a fresh Gdx and wraps its display list in a GdxInterface; returns
      /// null when the drawing routine reports failure.
      /// </summary>
      public static Cpl_Net.GdxInterface cpl_gdx_image_extr(Cpl_Net.DataItem obj, Cpl_Net.DataItem parm)
      {
         Cpl_Net.GdxInterface gix0 = null;         
         Gdx gdx0 = new Gdx();
         if (cpl_gdx_image_extr(gdx0, obj, parm))
         {
            gix0 = new Cpl_Net.GdxInterface();
            gix0.setDisplayList(gdx0.getDisplayList());
         }
         return gix0;
      }

      public static bool cpl_gdx_image_extr(Gdx gdx, Cpl_Net.DataItem data , Cpl_Net.DataItem parm)
      {
         // Without a directory-type record nothing is cleared or drawn and false is returned.
         if (data == null || !data.isDir()) return false;

         gdx.clear();
         {
            int[] index = null;
            uint flag = AthGdxBasics.flag_make(0, Gdx.color.kBlack);
            // A black point at the origin is drawn first, before any geometry.
            gdx.imagePt(index, flag, Cpl_Net.Point3d.kOrigin);
         }

         string vdir = "0";
         // Missing parameters fall back to view "0" and VIS 3; the view matrix is inverted before
         // use in projection.
         if (parm != null && parm.isDir()) parm.get("VDIR", ref vdir);
         Cpl_Net.Matrix3d mtx = AthGdxBasics.cpl_g_mtx_view_dir(vdir);
         mtx.invert();

         int vis = 3;
         if (parm != null && parm.isDir()) parm.get("VIS", ref vis);
         // VIS is a bit mask: 1 draws detail edges, 2 concealed edges, 4 the raw profile. The
         // default 3 draws both edge sets without the profile; 5 would draw detail edges and
         // profile.
         bool visDetail = (vis & 1) > 0;
         bool visConcealed = (vis & 2) > 0;

         if ((vis & 4) > 0)
         {
             Cpl_Net.Vertex2Array profile = new Cpl_Net.Vertex2Array();
             data.get("REGION", ref profile);
             for (int i = 0; i < profile.len(); i++)
             {
                 int[] index = null;
                 uint flag = AthGdxBasics.flag_make(0, Gdx.color.kBlack);
                 // Each profile loop is projected with the view matrix along its third axis and
                 // drawn in black.
                 gdx.imageVl(index, flag, Cpl_Net.Main.gVlProjeMtx1(profile.getVertexArray(i), mtx, mtx.axis(2), 0.1), new Cpl_Net.Color());
             }
         }

         {
            Cpl_Net.Solid slx0 = new Cpl_Net.Solid();
            // A record that does not yield a valid solid ends the drawing with false, leaving only
            // what was drawn above.
            if (!cpl_extr_solid(ref slx0, data)) return false;
            
            slx0.solid();

            Cpl_Net.Vertex2ArrayEx vx0 = new Cpl_Net.Vertex2ArrayEx();
            Cpl_Net.Vertex2ArrayEx vx1 = new Cpl_Net.Vertex2ArrayEx();
            // Projection yields two edge sets: vx0 is drawn as detail, vx1 as concealed edges;
            // failure returns false.
            if (!slx0.project(mtx, true, ref vx0, ref vx1))
               return false;

            if (visDetail)
            {
               string layer = "0";
               Cpl_Net.Color color = new Cpl_Net.Color();
               // The layer comes from PART_SOLID, else from PROP 8, else stays "0".
               if(!data.get("PART_SOLID", ref layer)) data.get(new object[] { "PROP", 8 }, ref layer);
               int ci = 0;
               if (data.get(new object[] { "PROP", 62 }, ref ci))
               {
                  // Color index 256 takes the layer color; any other index is used directly, and
                  // without an index the layer color is used as well.
                  if(ci == 256) Cpl_Net.Main.layerColor(ref color, layer);
                  else color.setColorIndex(ci);
               }
               else
               {
                  Cpl_Net.Main.layerColor(ref color, layer);
               }
               double[] line0 = null;
               LayerProp prop0 = new LayerProp();
               // The line pattern is the linetype of the layer when its properties are found;
               // otherwise line0 stays null.
               if (Cpl_Net.Main.layerPropGet(layer, ref prop0)) Cpl_Net.Main.lineTypeGet(prop0.lineType(), ref line0);
               for (int i = 0; i < vx0.len(); i++)
               {
                  int[] index = null;
                  gdx.imageVl(index, 0, vx0.getVertexArrayEx(i).getVl(), color, null, line0);
               }
            }

            if (visConcealed)
            {
               string layer = "0";
               Cpl_Net.Color color = null;
               // A non-empty PART_HID layer supplies the concealed-edge color; without it the
               // edges are drawn with a cyan flag and no explicit color.
               if (data.get("PART_HID", ref layer) && layer.Length > 0)
               {
                  color = new Cpl_Net.Color();
                  Cpl_Net.Main.layerColor(ref color, layer);
               }
               double[] line0 = null;
               LayerProp prop0 = new LayerProp();
               if (Cpl_Net.Main.layerPropGet(layer, ref prop0)) Cpl_Net.Main.lineTypeGet(prop0.lineType(), ref line0);
               if (color != null)
               {
                  for (int i = 0; i < vx1.len(); i++)
                  {
                     int[] index = null;
                     gdx.imageVl(index, 0, vx1.getVertexArrayEx(i).getVl(), color, null, line0);
                  }
               }
               else
               {
                  uint flag = AthGdxBasics.flag_make(0, Gdx.color.kCyan);
                  for (int i = 0; i < vx1.len(); i++)
                  {
                     int[] index = null;
                     gdx.imageVl(index, flag, vx1.getVertexArrayEx(i).getVl(), color, null, line0);
                  }
               }
            }
         }

         // Success means the Gdx holds at least one element after drawing.
         return (gdx.lenGet() > 0);
      }

      /// <summary>
      /// Builds the extruded solid from DATA; the layer from PROP 8 is assigned even when the
      /// extrusion fails.
      /// </summary>
      public static bool cpl_extr_solid(ref Cpl_Net.Solid slx, Cpl_Net.DataItem data)
      {
         if (data == null || !data.isDir()) return false;

         Cpl_Net.Vertex2Array profile = new Cpl_Net.Vertex2Array();
         double height = 0.0;
         double taper = 0.0;
         string layer = "";
         data.get("REGION",ref profile);
         data.get("HEIGHT", ref height);
         data.get("TAPER", ref taper);
         bool bLayer = data.get(new object[] { "PROP", 8 }, ref layer);

         bool ret0 = false;
         // Extrusion needs a non-empty profile, a non-zero height (negative allowed) and a taper
         // strictly inside ±90°; a height of 0 or a taper of exactly π/2 returns false.
         if (profile.len() > 0 && height != 0.0 && -Math.PI / 2.0 < taper && taper < Math.PI / 2.0) ret0 = slx.extrude(profile, height, taper);

         if (bLayer) slx.layer(layer);

         return ret0;
      }

      /// <summary>
      /// Bestimmt das Gewicht in SI Einheiten (m, kg, s)
      /// </summary>
      public static Cpl_Net.DataItem cpl_extr_weight(Cpl_Net.Ename e)
      {
         // Computes the figures for an existing solid entity and stores BASIS, AREA and WEIGHT on
         // it; returns the extrusion data, or null without entity or data.
         if (e == null) return null;

         Cpl_Net.DataItem ret0 = Cpl_Net.Main.extrData(e);
         if (ret0 == null) return null;

         using (Cpl_Net.DtaFilePointer dta0 = Cpl_Net.DtaFilePointer.open(DtaType.DTA_SOLID, DtaFilePointer.kReadWrite, e, null))
         {
            string material = "";
            bool bMat = dta0.get("MAT", ref material);
            // The solid's own material is placed into the data only for the calculation and set to
            // null again afterwards.
            if(bMat) ret0.set("MAT", material);

            cpl_extr_weight(ref ret0);
            
            if(bMat) ret0.set("MAT", null);

            double? basis, area, weight;
            basis = area = weight = null;
            ret0.get("BASIS", ref basis);
            ret0.get("AREA", ref area);
            ret0.get("WEIGHT", ref weight);
            // Volume is computed but only base area, surface area and weight are written to the
            // solid.
            dta0.set("BASIS", basis);
            dta0.set("AREA", area);
            dta0.set("WEIGHT", weight);
         }
         
         return ret0;
      }

      public static bool cpl_extr_weight(ref Cpl_Net.DataItem gen)
      {
         // kNone keeps basis and volume in drawing units.
         return cpl_extr_weight(ref gen, lUnit.kNone);
      }

      /// <summary>
      /// Stores BASIS, AREA and WEIGHT into gen, null where not computed; VOLUME is not stored.
      /// </summary>
      public static bool cpl_extr_weight(ref Cpl_Net.DataItem gen, Cpl_Net.lUnit unit)
      {
         double? basis, volume, area, weight;
         basis = volume = area = weight = null;
         bool ret0 = cpl_extr_weight(gen, unit, ref basis, ref volume, ref area, ref weight);

         gen.set("BASIS", basis);
         gen.set("AREA", area);
         gen.set("WEIGHT", weight);
         return ret0;
      }

      /// <summary>
      /// Computes base area, volume, surface area and weight of DATA. The output values are left
      /// untouched when gen is invalid or no solid can be built, and false is returned in that
      /// case.
      /// </summary>
      public static bool cpl_extr_weight(Cpl_Net.DataItem gen, Cpl_Net.lUnit unit, ref double? basis, ref double? volume, ref double? area, ref double? weight)
      {
         if (gen == null || !gen.isDir()) return false;

         string macoMat = "";
         Vertex2Array profile = new Vertex2Array();
         lUnit instUnit = Cpl_Net.Main.acadUnitGet();
         double conversionFactorL = 1.0;
         gen.get("MAT", ref macoMat);
         gen.get("REGION", ref profile);
         // The unit stored in DATA overrides the current drawing unit; conversionFactorL scales
         // lengths into the requested unit and stays 1.0 for kNone.
         gen.get("INSUNIT", ref instUnit);
         if (unit != lUnit.kNone) Cpl_Net.Main.acad_unit_cv(ref conversionFactorL, instUnit, unit);

         Cpl_Net.Solid slx0 = new Cpl_Net.Solid();
         if (!cpl_extr_solid(ref slx0, gen)) return false;
         slx0.solid();
         basis = null;
         volume = null;
         area = null;
         weight = null;
         double val0 = 0.0;
         if (slx0.area(ref val0))
         {
            double conversionFactorL_square = conversionFactorL;
            // With kNone the surface area alone is scaled to millimeters, so it is in mm² while
            // basis and volume stay in drawing units.
            if (unit == lUnit.kNone) Cpl_Net.Main.acad_unit_cv(1.0, instUnit, lUnit.kMillimeters, ref conversionFactorL_square);
            area = val0 * conversionFactorL_square * conversionFactorL_square;
         }

         if (slx0.volume(ref val0))
         {
            volume = val0;
            if (macoMat.Length > 0)
            {
               double density;
               // Weight needs a material with non-zero density. It uses the unscaled volume
               // converted to cubic meters: with 1,000,000 mm³ and a factor 0.001 from millimeters
               // to meters, the volume is 0.001 m³, so a density of 7850 gives 7.85.
               if ((density = Cpl_Net.Main.matDensity(macoMat)) != 0.0)
               {
                  double conversionFactorM = 1.0;
                  Cpl_Net.Main.acad_unit_cv(ref conversionFactorM, instUnit, lUnit.kMeters);
                  weight = volume * conversionFactorM * conversionFactorM * conversionFactorM * density;
               }
            }
            // Volume is scaled only after the weight, which uses its own meter conversion.
            volume = volume * (conversionFactorL * conversionFactorL * conversionFactorL);
         }

         Cpl_Net.DataItem region = Cpl_Net.Main.gRegStatik(profile);
         // Base area comes from the profile's section values ("A"), scaled by the squared length
         // factor; it stays null if that value is missing. The method returns true even when some
         // figures stayed null.
         if (region != null && region.isDir() && region.get("A", ref val0)) basis = val0 * conversionFactorL * conversionFactorL;
         return true;
      }

      private void btn_OK_Click(object sender, EventArgs e)
      {
         // Both OK and Cancel reset MODE to MAIN, so the next opening starts on the main tab.
         Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "MODE" }, "MAIN");
      }

      private void btn_Cancel_Click(object sender, EventArgs e)
      {
         Cpl_Net.Main.cfgSet(new object[] { "*EXTR*", "MODE" }, "MAIN");
      }
   }
}
