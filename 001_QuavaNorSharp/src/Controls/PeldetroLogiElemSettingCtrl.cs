/*
 * A settings panel that shows and edits the "*LOGI_ELEM*" configuration. Each check box, radio
 * button and button handler forwards a fixed string key to peldetro_logi_elem_setting_action. That
 * method writes the matching config value or opens a dialog, and may ask the host for a new
 * preview. ath_logi_elem_setting_defaults reads the config, CAD variables and the stored ORIG
 * entity, then fills the labels, colour boxes and check boxes and picks which preview event to
 * raise. The m_defaults_is_running flag is shared by both methods, so the control changes made
 * while filling the panel are not written back as user edits.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using EventHandler = System.EventHandler;

namespace QuavaNorSharp.Controls {
   public partial class AthLogiElemSettingCtrl : CplDlgModul {
      /// <summary>
      /// True only while ath_logi_elem_setting_defaults runs, so that the change events it
      /// causes are ignored by peldetro_logi_elem_setting_action.
      /// </summary>
      private bool m_defaults_is_running = false;
      /// <summary>
      /// Gates the three preview events: when false, neither method raises UpdateImage,
      /// UpdateImage2 or ClearImage.
      /// </summary>
      public bool do_image = false;

      /// <summary>
      /// Raised with the ORIG entity and a config item whose "MTX" entry has been set to null.
      /// </summary>
      public event UpdateImageEventHandler UpdateImage;
      /// <summary>
      /// Raised by the defaults method when there is no ORIG but input vertices and their offset
      /// copy exist; it passes an empty DataItem.
      /// </summary>
      public event UpdateImage2EventHandler UpdateImage2;
      /// <summary>
      /// Raised by the defaults method when there is neither an ORIG entity nor usable input
      /// vertices.
      /// </summary>
      public event EventHandler ClearImage;

      public AthLogiElemSettingCtrl() {
         InitializeComponent();
      }

      /// <summary>
      /// The key depends only on which button raised the event, not on its Checked value.
      /// </summary>
      private void radio_2D2_CheckedChanged(object sender, EventArgs e) {
         peldetro_logi_elem_setting_action("2D");
      }

      private void radio_3D2_CheckedChanged(object sender, EventArgs e) {
         peldetro_logi_elem_setting_action("3D");
      }

      private void chk_is_symbol_CheckedChanged(object sender, EventArgs e) {
         peldetro_logi_elem_setting_action("is_symbol");
      }

      private void btn_layer_Click(object sender, EventArgs e) {
         peldetro_logi_elem_setting_action("layer");
      }

      private void chk_is_dim_CheckedChanged(object sender, EventArgs e) {
         peldetro_logi_elem_setting_action("is_dim");
      }

      private void chk_is_elem_label_CheckedChanged(object sender, EventArgs e) {
         peldetro_logi_elem_setting_action("is_elem_label");
      }

      private void chk_is_panel_label_CheckedChanged(object sender, EventArgs e) {
         peldetro_logi_elem_setting_action("is_panel_label");
      }

      private void PeldetroLogiElemSettingCtrl_chk_is_bar_label_CheckedChanged(object sender, EventArgs e) {
         peldetro_logi_elem_setting_action("is_bar_label");
      }

      private void PeldetroLogiElemSettingCtrl_btn_elem_label_bar_Click(object sender, EventArgs e) {
         peldetro_logi_elem_setting_action("bar_label");
      }

      private void btn_txtgen_Click(object sender, EventArgs e) {
         peldetro_logi_elem_setting_action("txtgen");
      }

      /// <summary>
      /// Dispatches on key to one branch; unknown keys change nothing. The config and the ORIG
      /// entity are read before branching, so en is ready for the UpdateImage calls in the
      /// "is_symbol" and "layer" branches.
      /// </summary>
      public void peldetro_logi_elem_setting_action(string key) {
         // Ignores the change events fired while the defaults method is assigning control values.
         if (m_defaults_is_running) return;
         Cpl_Net.DataItem cfg = Cpl_Net.Main.cfgGet("*LOGI_ELEM*");
         // With a fresh item in place of null, the ORIG lookup below simply yields false.
         if (cfg == null) cfg = new Cpl_Net.DataItem();
         Cpl_Net.Ename en = new Cpl_Net.Ename();
         bool isORIG = cfg.get("ORIG", ref en);
         if (key == "2D") {
            // "2D" stores null under SOLID and "3D" stores 1. The defaults method reads SOLID as a
            // bool to choose the radio button.
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM*", "SOLID" }, null);
         }
         else if (key == "3D") {
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM*", "SOLID" }, 1);
         }
         else if (key == "is_symbol") {
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM*", "SYMBOL" }, PeldetroLogiElemSettingCtrl_chk_is_symbol.Checked ? 1 : 0);
            cfg.set("SYMBOL", PeldetroLogiElemSettingCtrl_chk_is_symbol.Checked ? 1 : 0); //wird für UpdateImage gebraucht
            if (isORIG && do_image) {
               // MTX is set to null on this item built from cfg, not on cfg itself, before it goes
               // to the preview.
               Cpl_Net.DataItem m_cfg = new Cpl_Net.DataItem(cfg);
               m_cfg.set("MTX", null);
               if (UpdateImage != null) UpdateImage(this, en, m_cfg);
            }
         }
         else if (key == "layer") {
            // The read-write pointer is disposed by the using block once the layer dialog returns.
            using (Cpl_Net.DtaFilePointer fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kFile, Cpl_Net.DtaFilePointer.kReadWrite, "*LOGI_ELEM*")) {
               if (PeldetroLogiElemSettingCtrl_btn_layer.openDlg("LOGI_ELEM", fp) == true) {
                  cfg = new Cpl_Net.DataItem();
                  // After the dialog reports true, the config is read again so the preview uses
                  // the values the dialog stored.
                  cfg = Cpl_Net.Main.cfgGet("*LOGI_ELEM*");
                  if (isORIG && do_image) {
                     Cpl_Net.DataItem m_cfg = new Cpl_Net.DataItem(cfg);
                     m_cfg.set("MTX", null);
                     if (UpdateImage != null) UpdateImage(this, en, m_cfg);
                  }
               }
            }
         }
         else if (key == "is_dim") {
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM*", "IS_DIM" }, PeldetroLogiElemSettingCtrl_chk_is_dim.Checked ? 1 : 0);
         }
         else if (key == "is_elem_label") {
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM*", "IS_ELEM_LABEL" }, PeldetroLogiElemSettingCtrl_chk_is_elem_label.Checked ? 1 : 0);
         }
         else if (key == "is_panel_label") {
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM*", "IS_PANEL_LABEL" }, PeldetroLogiElemSettingCtrl_chk_is_panel_label.Checked ? 1 : 0);
         }
         else if (key == "is_bar_label") {
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM*", "IS_BAR_LABEL" }, PeldetroLogiElemSettingCtrl_chk_is_bar_label.Checked ? 1 : 0);
            // Refills the panel after the flag is stored; with an ORIG entity this enables the bar
            // label button only when the new value is on.
            ath_logi_elem_setting_defaults();
         }
         else if (key == "bar_label") {
            // Opens the bar label dialog; this branch writes no config and does not refresh the
            // panel afterwards.
            QuavaNorSharp.Dialoge.LogiElemLabelBarDlg dlg = new QuavaNorSharp.Dialoge.LogiElemLabelBarDlg();
            dlg.menu();
         }
         else if (key == "txtgen") {
            using (Cpl_Net.DtaFilePointer fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kFile, Cpl_Net.DtaFilePointer.kReadWrite, "*LOGI_ELEM*")) {
               PeldetroLogiElemSettingCtrl_btn_txtgen.openDlg("LOGI_ELEM", fp);
            }
         }
      }

      /// <summary>
      /// Fills all controls from the current state. The flag is set first because the Checked
      /// assignments near the end fire the CheckedChanged handlers.
      /// </summary>
      public void ath_logi_elem_setting_defaults() {
         m_defaults_is_running = true;
         //cfg
         Cpl_Net.DataItem cfg = Cpl_Net.Main.cfgGet("*LOGI_ELEM*");
         if(cfg == null) cfg = new Cpl_Net.DataItem();
         Cpl_Net.Ename orig = new Cpl_Net.Ename();
         bool isORIG = cfg.get("ORIG", ref orig);
         //solid
         bool is_solid = false;
         Cpl_Net.Main.cfgGet(new object[] { "*LOGI_ELEM*", "SOLID" }, ref is_solid);
         //symbol
         bool is_symbol = false;
         Cpl_Net.Main.cfgGet(new object[] { "*LOGI_ELEM*", "SYMBOL" }, ref is_symbol);
         //dim
         Cpl_Net.DtaFilePointer fp = new Cpl_Net.DtaFilePointer();
         // The pointer is opened only when an ORIG entity is stored. Without one, dimExist is
         // taken as true and xrDir is not called.
         if (isORIG == true) fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kItem, Cpl_Net.DtaFilePointer.kReadWrite, orig, null);
         object[] exist = new object[] { };
         bool dimExist = isORIG == false ? true : Cpl_Net.Main.xrDir(fp, new Cpl_Net.DataKey(new string[] { "DIMENSION", "DIM" }), ref exist);
         Cpl_Net.DtaFilePointer.close(ref fp);
         bool isDIM = true;
         int isDim = 1;
         if (Cpl_Net.Main.cfgGet(new object[] { "*LOGI_ELEM*", "IS_DIM" }, ref isDim) == true && isDim == 0) isDIM = false;
         isDIM &= dimExist;
         //dimstyle
         double heff = Cpl_Net.Main.dim_htxt();
         // The layer choice depends on whether the dimanno variable equals 1.
         string dimLayer = Cpl_Net.Main.dimLayer(true, (int)Cpl_Net.Main.acadGetVar("dimanno") == 1);
         Cpl_Net.Color dimLayerColor = new Cpl_Net.Color();
         Cpl_Net.Main.layerColor(ref dimLayerColor, dimLayer);
         Cpl_Net.Color dim_dimclrt = new Cpl_Net.Color();
         int dimclrt = (int)Cpl_Net.Main.acadGetVar("dimclrt");
         // A dimclrt of 0 or 256 uses the dimension layer colour; any other value is used as a
         // colour index, e.g. 1 gives setColorIndex(1).
         if (CplArray.Contains(new int[] { 0, 256 }, dimclrt)) dim_dimclrt = dimLayerColor;
         else dim_dimclrt.setColorIndex(dimclrt);
         //ldrstyle
         string source = "";
         // source names the config section that the leader settings below are read from.
         Cpl_Net.Main.ldrSubtypes().get(new object[] { "LDR", "SOURCE" }, ref source);
         bool lanno = false;
         Cpl_Net.Main.cfgGet(new object[] { source, "ANNOSCALE" }, ref lanno);
         string ldrLayer = "";
         Cpl_Net.Main.cfgGet(new object[] { source, "LAYER" }, ref ldrLayer);
         // An empty LAYER entry falls back to the layer that ldrLayer returns for the annotative
         // flag lanno.
         if (ldrLayer.Length == 0) ldrLayer = Cpl_Net.Main.ldrLayer(false, lanno);
         Cpl_Net.Color ldrLayerColor = new Cpl_Net.Color();
         Cpl_Net.Main.layerColor(ref ldrLayerColor, ldrLayer);
         Cpl_Net.Color ldr_dimclrt = new Cpl_Net.Color();
         // Without a DIMCLRT entry, the leader text colour shows the same colour as the dimension
         // text.
         if (Cpl_Net.Main.cfgGet(new object[] { source, "DIMCLRT" }, ref ldr_dimclrt) == false) ldr_dimclrt = dim_dimclrt;
         double ldr_heff = cpl.ldrTxtHeff(Cpl_Net.Main.cfgGet(source));
         // Starts from the current dimstyle variable; the next call may replace it with the
         // source's DIMSTYLE entry.
         string ldr_dimstyle = (string)Cpl_Net.Main.acadGetVar("dimstyle");
         Cpl_Net.Main.cfgGet(new object[] { source, "DIMSTYLE" }, ref ldr_dimstyle);
         //labelExist
         if (isORIG == true) fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kItem, Cpl_Net.DtaFilePointer.kReadWrite, orig, null);
         exist = new object[] { };
         bool labelExist = isORIG == false ? true : Cpl_Net.Main.xrDir(fp, new Cpl_Net.DataKey(new string[] { "DIMENSION", "LABEL" }), ref exist);
         if (isORIG == true) Cpl_Net.DtaFilePointer.close(ref fp);
         //cfg
         bool isELEMLABEL = true;
         // isDim is reused as a scratch value; its old content is read only when cfgGet returned
         // true for the new key.
         if (Cpl_Net.Main.cfgGet(new object[] { "*LOGI_ELEM*", "IS_ELEM_LABEL" }, ref isDim) == true && isDim == 0) isELEMLABEL = false;
         bool isPANELLABEL = true;
         if (Cpl_Net.Main.cfgGet(new object[] { "*LOGI_ELEM*", "IS_PANEL_LABEL" }, ref isDim) == true && isDim == 0) isPANELLABEL = false;
         isPANELLABEL &= labelExist;
         bool isBARLABEL = true;
         if (Cpl_Net.Main.cfgGet(new object[] { "*LOGI_ELEM*", "IS_BAR_LABEL" }, ref isDim) == true && isDim == 0) isBARLABEL = false;

         // Erstellte Vertexarrays holen:
         Cpl_Net.VertexArray panel_vertices = new Cpl_Net.VertexArray();
         Cpl_Net.Main.cfgGet(new object[] { "*LOGI_INPUT*", "VL" }, ref panel_vertices);
         Cpl_Net.VertexArray panel_vertices_offset = new Cpl_Net.VertexArray();
         // Offset vertices are built only when there is no ORIG entity and at least two input
         // vertices.
         if (panel_vertices != null && panel_vertices.len() > 1 && isORIG == false) {
            double[] dl_offset = new double[] { };
            Cpl_Net.Main.cfgGet(new object[] { "*LOGI_INPUT*", "DL" }, ref dl_offset);
            // With no stored DL, a zero offset is built per vertex: new double[1] holds {0}, and
            // appending the last value until the lengths match gives {0, 0, 0} for 3 vertices.
            if (dl_offset.Length == 0 && panel_vertices.len() > 0) {
               dl_offset = new double[1];
               while (dl_offset.Length < panel_vertices.len()) {
                  dl_offset = CplArray.Append(dl_offset, dl_offset[dl_offset.Length - 1]);
               }
            }
            if (panel_vertices.len() > 0 && dl_offset.Length > 0) {
               panel_vertices_offset = new Cpl_Net.VertexArray(panel_vertices);
               panel_vertices_offset.offset(dl_offset);
            }
         }
         // Vorschaubild:
         if (isORIG) {
            PeldetroLogiElemSettingCtrl_chk_is_bar_label.Enabled = true;
            PeldetroLogiElemSettingCtrl_btn_elem_label_bar.Enabled = isBARLABEL;
            if (do_image) {
               Cpl_Net.DataItem m_cfg = new Cpl_Net.DataItem(cfg);
               m_cfg.set("MTX", null);
               if (UpdateImage != null) UpdateImage(this, orig, m_cfg);
            }
         }
         else if (panel_vertices.len() > 0 && panel_vertices_offset.len() > 0) {
            PeldetroLogiElemSettingCtrl_chk_is_bar_label.Enabled = false;
            PeldetroLogiElemSettingCtrl_btn_elem_label_bar.Enabled = false;
            if (do_image && UpdateImage2 != null) UpdateImage2(this, panel_vertices, panel_vertices_offset, new Cpl_Net.DataItem());
         }
         else {
            PeldetroLogiElemSettingCtrl_chk_is_bar_label.Enabled = false;
            PeldetroLogiElemSettingCtrl_btn_elem_label_bar.Enabled = false;
            if (do_image && ClearImage != null) ClearImage(this, EventArgs.Empty);
         }
         //Anzeige
         PeldetroLogiElemSettingCtrl_radio_2D.Checked = false;
         PeldetroLogiElemSettingCtrl_radio_3D.Checked = false;
         if (is_solid) PeldetroLogiElemSettingCtrl_radio_3D.Checked = true;
         else PeldetroLogiElemSettingCtrl_radio_2D.Checked = true;
         PeldetroLogiElemSettingCtrl_chk_is_symbol.Checked = is_symbol;

         PeldetroLogiElemSettingCtrl_lbl_dim_heff.Text = heff.ToString();
         // The annotative icon is shown only when dimanno is 1.
         PeldetroLogiElemSettingCtrl_pb_dim_annoscale.Visible = ((int)Cpl_Net.Main.acadGetVar("dimanno") == 1) ? true : false;
         PeldetroLogiElemSettingCtrl_lbl_dimstyle.Text = (string)Cpl_Net.Main.acadGetVar("dimstyle");
         PeldetroLogiElemSettingCtrl_pb_dim_lcolor.Visible = true;
         PeldetroLogiElemSettingCtrl_pb_dim_lcolor.BackColor = dimLayerColor.asColor();
         PeldetroLogiElemSettingCtrl_pb_dim_dimclrt.Enabled = true;
         PeldetroLogiElemSettingCtrl_pb_dim_dimclrt.BackColor = dim_dimclrt.asColor();
         PeldetroLogiElemSettingCtrl_lbl_dim_layertxt.Text = dimLayer;
         PeldetroLogiElemSettingCtrl_chk_is_dim.Checked = isDIM;
         // The dimension check box can be changed only when the ORIG entity has a DIMENSION/DIM
         // entry or no ORIG is stored.
         PeldetroLogiElemSettingCtrl_chk_is_dim.Enabled = dimExist;

         PeldetroLogiElemSettingCtrl_pb_ldr_annoscale.Visible = lanno;
         PeldetroLogiElemSettingCtrl_lbl_ldr_heff.Text = ldr_heff.ToString();
         PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle.Text = ldr_dimstyle;
         PeldetroLogiElemSettingCtrl_pb_ldr_lcolor.Visible = true;
         PeldetroLogiElemSettingCtrl_pb_ldr_lcolor.BackColor = ldrLayerColor.asColor();
         PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt.Visible = true;
         PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt.BackColor = ldr_dimclrt.asColor();
         PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt.Text = ldrLayer;
         PeldetroLogiElemSettingCtrl_chk_is_elem_label.Checked = isELEMLABEL;
         PeldetroLogiElemSettingCtrl_chk_is_panel_label.Checked = isPANELLABEL;
         PeldetroLogiElemSettingCtrl_chk_is_bar_label.Checked = isBARLABEL;
         // Panel labels can be toggled only when labelExist is true.
         PeldetroLogiElemSettingCtrl_chk_is_panel_label.Enabled = labelExist;
         // Reset only after the last control assignment, so user changes from here on are written
         // to the config.
         m_defaults_is_running = false;
      }
   }
}
