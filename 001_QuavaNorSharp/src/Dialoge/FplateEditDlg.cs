/*
 * Runs an editing dialog for FPLATE and FSHEET attribute sets, with a preview image on the left
 * and an embedded parameter palette on the right. CplForm_Load moves the surface group into the
 * palette, docks the palette in a flow panel beside the preview and sizes the form around both.
 * DlgInit fills the view controls through defaults0 and the two surface rows through
 * surfaceDefaults. Handlers for user changes write into _fplateData or _fsheetData, then call
 * those fill methods, which redraw the preview. The shared m_defaults_is_running flag separates
 * code-driven control updates from user input: every handler on this form's own controls returns
 * early while a fill method runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cpl_Net;

using SolriNia;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Paletten;

using PRIBEREN;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge {
    /// <summary>
    /// One palette and two attribute managers are created with each dialog and live as long as it
    /// does; all handlers below read and write these instances.
    /// </summary>
    public class FplateEditDlg : QuavaNorSharp.Basics.CplForm {
        private IContainer components;
        private QuavaNorSharp.Controls.CplDisplayImage imgDp;
        private System.Windows.Forms.Label labelLbl;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.RadioButton view1Radio;
        private System.Windows.Forms.RadioButton view3Radio;
        private System.Windows.Forms.CheckBox isArrowChk;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox surf2ColorPb;
        private System.Windows.Forms.PictureBox surf1ColorPb;
        private System.Windows.Forms.CheckBox isSurf1Chk;
        private System.Windows.Forms.Button surf1SelectBtn;
        private System.Windows.Forms.Label surf1LabelLbl;
        private System.Windows.Forms.CheckBox isSurf2Chk;
        private System.Windows.Forms.Button surf2SelectBtn;
        private System.Windows.Forms.Label surf2LabelLbl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// FSHEET attributes supply the title text through gen_from_cfg, the STACK lookup for the
        /// coat type, and the SURFACE entry with side keys "1" and "2".
        /// </summary>
        AttributeMgr _fsheetData = new AttributeMgr("FSHEET");
        /// <summary>
        /// FPLATE attributes hold the VIEW number and the IS_ARROW flag that the view group edits.
        /// </summary>
        AttributeMgr _fplateData = new AttributeMgr("FPLATE");
        /// <summary>
        /// The palette's own controls stay on the palette; CplForm_Load hides two of them and hooks
        /// its sCb combobox to this dialog.
        /// </summary>
        FPlateParmPal _parmPal = new FPlateParmPal();

        /// <summary>
        /// The designer layout is built first; CplForm_Load then rearranges it when the form loads.
        /// </summary>
        public FplateEditDlg() {
            InitializeComponent();

            // The flag is raised only after InitializeComponent has created every control.
            m_isInitialized = true;
        }

        /// <summary>
        /// Merges the parameter palette into this dialog: its own group and preview are hidden, the
        /// surface group gb6 is moved into it, and the form is widened so the palette sits right of
        /// the preview.
        /// </summary>
        public override void CplForm_Load(object sender, EventArgs e) {
            // Subscribed before the palette is shown, so later sCb selection changes redraw this
            // dialog's preview through Palette_Validating.
            _parmPal.sCb.SelectedIndexChanged
                += Palette_Validating;
            _parmPal.gb3.Visible = false;
            _parmPal.imgDp.Visible = false;
            // Height example: the palette shrinks by the hidden gb3 and imgDp heights and grows by
            // gb6's height (113 in the designer).
            _parmPal.Size = new Size(
                _parmPal.Width,
                _parmPal.Size.Height
                    - _parmPal.gb3.Height
                    - _parmPal.imgDp.Height
                    + this.gb6.Height
            );

            // Giving gb6 the width of the palette's gb1 lines the surface group up with the
            // palette's other groups.
            gb6.Width = _parmPal.gb1.Width;
            // Both letter labels keep their designer Y and take the palette's topLbl X, so the
            // surface rows start at the palette's left margin.
            label1.Location = new Point(_parmPal.topLbl.Location.X, label1.Location.Y);
            // Each surface row is laid out left to right from the palette's top label: checkbox 25
            // px after the letter, swatch 25 px after the checkbox, button 25 px after the swatch,
            // name 55 px after the button.
            isSurf1Chk.Location = new Point(label1.Location.X + 25, isSurf1Chk.Location.Y);
            surf1ColorPb.Location = new Point(isSurf1Chk.Location.X + 25, surf1ColorPb.Location.Y);
            surf1SelectBtn.Location = new Point(surf1ColorPb.Location.X + 25, surf1SelectBtn.Location.Y);
            surf1LabelLbl.Location = new Point(surf1SelectBtn.Location.X + 55, label1.Location.Y);
            label2.Location = new Point(_parmPal.topLbl.Location.X, label2.Location.Y);
            isSurf2Chk.Location = new Point(label2.Location.X + 25, isSurf2Chk.Location.Y);
            surf2ColorPb.Location = new Point(isSurf2Chk.Location.X + 25, surf2ColorPb.Location.Y);
            surf2SelectBtn.Location = new Point(surf2ColorPb.Location.X + 25, surf2SelectBtn.Location.Y);
            surf2LabelLbl.Location = new Point(surf2SelectBtn.Location.X + 55, label2.Location.Y);
            // gb6 must be added to the palette before the palette is measured and placed, so its
            // width counts in the layout below.
            _parmPal.flowLayoutPanel1.Controls.Add(this.gb6);

            // Adding a control to a new Controls collection takes it away from its old parent, so
            // the palette (with gb6 inside it) now lives in this form's flow panel.
            this.flowLayoutPanel1.Controls.Add(_parmPal);
            // 10 px extra keeps the palette clear of the panel's right edge.
            this.flowLayoutPanel1.Width = _parmPal.Width + 10;

            // With the designer values imgDp starts at x 16 and is 445 wide, so the palette column
            // starts at 466.
            int img_x = imgDp.Location.X + imgDp.Width + 5;
            int img_width = imgDp.Width;
            // Form width worked out: 466 + palette width + 10 + 15, so a palette of width W gives
            // a form W + 491 wide; the height is left unchanged.
            this.Size = new Size(
                img_x + this.flowLayoutPanel1.Width + 15,
                this.Size.Height
            );
            // The combined width becomes the smallest allowed size, so the palette can never be
            // pushed under the preview.
            this.MinimumSize = this.Size;
            // imgDp and gb4 are anchored left and right and stretch when the form is resized, so
            // their width is set back to the value taken before the resize.
            imgDp.Width = img_width;
            gb4.Width = img_width;
            // The flow panel is placed 5 px right of the preview, at x 466 with the designer
            // values, replacing its designer position of 469.
            this.flowLayoutPanel1.Location = new Point(
                img_x, this.flowLayoutPanel1.Location.Y
            );

            // Base loading runs only after the layout is final; the palette is shown and the texts
            // are mapped afterwards.
            base.CplForm_Load(sender, e);
            _parmPal.Show();
            this.setRscMAP();
        }

        /// <summary>
        /// Sets the window title with a German fallback, the help topic and m_bez, then fills the
        /// view group before the surface rows.
        /// </summary>
        public override void DlgInit() {
            // The first argument is the text resource key; the second is the title used when no
            // resource is found.
            this.setFormText("PELDETRO_FPLATE_001", "Verlegeplan Formblech");
            m_helpTopic = "~_FPLATE";
            m_bez = "FPLATE";
            //
            // format/layout
            //
            defaults0();
            //
            // surface
            //
            this.surfaceDefaults();
        }

        /// <summary>
        /// Maps controls to text resources; the third argument is the text used when no resource is
        /// found. upd then applies them to all controls.
        /// </summary>
        private void setRscMAP() {
            // Each entry pairs a control name with a resource key, so a renamed control also needs
            // its entry here changed.
            RSC_MAP.Add(new CtrlResourceItem(
                gb4.Name, "PELDETRO_CS_FPLATE_001", "Darstellung"));
            RSC_MAP.Add(new CtrlResourceItem(
                this.view1Radio.Name, "PELDETRO_FPLATE_003", "Schema"));
            RSC_MAP.Add(new CtrlResourceItem(
                this.view3Radio.Name, "PELDETRO_FPLATE_002", "Volumenköper"));
            RSC_MAP.Add(new CtrlResourceItem(
                isArrowChk.Name, "PELDETRO_FPLATE_012", "Richtungspfeil"));
            RSC_MAP.Add(new CtrlResourceItem(
                gb6.Name, "PELDETRO_FSHEET_001", "Oberfläche"));
            RSC_MAP.Add(new CtrlResourceItem(
                this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(
                this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            upd("RSC", this.Controls);
        }

        private void view1Radio_CheckedChanged(object sender, EventArgs e) {
            // Skipped while defaults0 or surfaceDefaults set the controls, so only user clicks
            // store VIEW and redraw.
            if (m_defaults_is_running) return;
            // VIEW is stored as 1; defaults0 then reads it back, updates the radios and redraws.
            this._fplateData.att_set("VIEW", 1);
            defaults0();
        }

        private void view3Radio_CheckedChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            // VIEW is stored as 3; defaults0 then disables the arrow checkbox for this view.
            this._fplateData.att_set("VIEW", 3);
            defaults0();
        }

        private void isArrowChk_CheckedChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            // IS_ARROW is stored as a bool; the box is only enabled in view 1, so this runs only
            // there.
            this._fplateData.att_set("IS_ARROW", isArrowChk.Checked);
            defaults0();
        }

        /// <summary>
        /// Rebuilds the title label, view radios, arrow checkbox and preview from the FPLATE
        /// attributes. The guard flag is raised for the whole run because setting Checked below
        /// fires the CheckedChanged handlers, which would otherwise write the values straight back
        /// and call this method again.
        /// </summary>
        void defaults0() {
            m_defaults_is_running = true;
            // 1 and false are the values used when att_get does not overwrite them.
            int view = 1;
            _fplateData.att_get("VIEW", ref view);
            bool bIsArrow = false;
            _fplateData.att_get("IS_ARROW", ref bIsArrow);
            //
            // Bezeichnung
            //
            DataItem fsheet_data = _fsheetData.gen_from_cfg(false);
            if (fsheet_data == null) {
                fsheet_data = new DataItem();
            }
            fsheet_data.set("TXTGEN", 4194836);

            string label = "";
            {
                string[] str_list = new string[0];
                // ldrTxtNrm is applied only when objTxtGen reports success; otherwise str_list
                // keeps whatever objTxtGen left in it.
                if (Main.objTxtGen(ref str_list, fsheet_data)) {
                    str_list = Main.ldrTxtNrm(str_list);
                }
                // When text generation yields nothing, the title label is left empty.
                if (str_list.Length > 0) {
                    // The parts are joined with single spaces and trimmed; for example, parts "A"
                    // and "B" give "A B".
                    label = cpl.lst_key(str_list, " ").Trim();
                }
            }
            labelLbl.Text = label;
            // A VIEW other than 1 or 3 leaves both radios unchecked.
            view1Radio.Checked = (view == 1);
            view3Radio.Checked = (view == 3);
            // The direction arrow is only offered in view 1; in any other view the box is disabled
            // and forced off without changing the stored IS_ARROW value.
            if (view == 1) {
                isArrowChk.Enabled = true;
                isArrowChk.Checked = bIsArrow;

            } else {
                isArrowChk.Enabled = false;
                isArrowChk.Checked = false;
            }
            // The preview is redrawn and then zoomed to fit; the same pair of calls follows each
            // surface change below.
            FSheetDlg.image(imgDp);
            imgDp.zoomExtents();
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Ignores changes the palette makes while it fills its own controls, so only user edits in
        /// the palette trigger a redraw here.
        /// </summary>
        void Palette_Validating(object sender, EventArgs e) {
            if (_parmPal.m_defaults_palette_is_running) return;
            defaults0();
        }

        private void isSurf1Chk_CheckedChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            // A missing SURFACE attribute starts as an empty item, so the first side can still be
            // stored.
            DataItem surfAttData = _fsheetData.att_get("SURFACE");
            if (surfAttData == null) {
                surfAttData = new DataItem();
            }
            // Unchecking clears only this side and returns before the surface database is opened
            // or the menu is shown.
            if (!isSurf1Chk.Checked) {
                // Setting key "1" to null clears side 1 only; a side 2 entry in the same item is
                // kept.
                surfAttData.set("1", null);
                _fsheetData.att_set("SURFACE", surfAttData);
                FSheetDlg.image(imgDp);
                imgDp.zoomExtents();
                this.surfaceDefaults();
                return;
            }
            //
            // set option *SURFACE*
            //
            Main.cfgSet(new object[2] { "*SURFACE*", "CALL" }, "SELECT");
            Ename surfacedbEname = new Ename();
            DtaFilePointer surfaceFp = null;
            // The surface database is opened only when editObj returns true; otherwise surfaceFp
            // stays null.
            if (Main.editObj(ref surfacedbEname, "SURFACE")) {
                surfaceFp = DtaFilePointer.open(
                    DtaType.FSURFACE, DtaFilePointer.kReadWrite, surfacedbEname);
            }
            bool menu_isOk = SurfaceEditDlg.menu();
            string surfBT = "";
            Main.cfgGet(new object[2] { "*SURFACE*", "BT" }, ref surfBT);
            // The side is only changed when the menu was confirmed and returned a non-empty BT
            // key; cancelling leaves the stored surface and the checkbox display as they were
            // until the next surfaceDefaults.
            if (menu_isOk && (surfBT.Length > 0)) {
                // The entry is looked up by the BT key returned from the menu and stored whole
                // under side key "1".
                DataItem surfData = surfaceFp.get(surfBT);
                surfAttData.set("1", surfData);
                _fsheetData.att_set("SURFACE", surfAttData);
                FSheetDlg.image(imgDp);
                imgDp.zoomExtents();
                this.surfaceDefaults();
            }
            // The database handle is closed on every path that opened it, including a cancelled
            // menu.
            if (surfaceFp != null) {
                DtaFilePointer.close(ref surfaceFp);
            }
        }

        /// <summary>
        /// Same flow as isSurf1Chk_CheckedChanged, working on side key "2".
        /// </summary>
        private void isSurf2Chk_CheckedChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            DataItem surfAttData = _fsheetData.att_get("SURFACE");
            if (surfAttData == null) {
                surfAttData = new DataItem();
            }
            if (!isSurf2Chk.Checked) {
                surfAttData.set("2", null);
                _fsheetData.att_set("SURFACE", surfAttData);
                FSheetDlg.image(imgDp);
                imgDp.zoomExtents();
                this.surfaceDefaults();
                return;
            }
            //
            // set option *SURFACE*
            //
            Main.cfgSet(new object[] { "*SURFACE*", "CALL" }, "SELECT");
            Ename surfacedbEname = new Ename();
            DtaFilePointer surfaceFp = null;
            if (Main.editObj(ref surfacedbEname, "SURFACE")) {
                surfaceFp = DtaFilePointer.open(
                    DtaType.FSURFACE, DtaFilePointer.kReadWrite, surfacedbEname);
            }
            bool menu_isOk = SurfaceEditDlg.menu();
            string surfBT = "";
            Main.cfgGet(new object[] { "*SURFACE*", "BT" }, ref surfBT);
            if (menu_isOk && (surfBT.Length > 0)) {
                DataItem surfData = surfaceFp.get(surfBT);
                surfAttData.set("2", surfData);
                _fsheetData.att_set("SURFACE", surfAttData);
                FSheetDlg.image(imgDp);
                imgDp.zoomExtents();
                this.surfaceDefaults();
            }
            if (surfaceFp != null) {
                DtaFilePointer.close(ref surfaceFp);
            }
        }

        /// <summary>
        /// Unlike the checkbox, this button never clears side 1; it only replaces the surface after
        /// a confirmed menu with a non-empty BT key.
        /// </summary>
        private void surf1SelectBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            DataItem surfaceAttData = _fsheetData.att_get("SURFACE");
            if (surfaceAttData == null) {
                surfaceAttData = new DataItem();
            }
            //
            // set option *SURFACE*
            //
            Main.cfgSet(new object[] { "*SURFACE*", "CALL" }, "SELECT");
            Ename surfacedbEname = new Ename();
            DtaFilePointer surfaceFp = null;
            if (Main.editObj(ref surfacedbEname, "SURFACE")) {
                surfaceFp = DtaFilePointer.open(
                    DtaType.FSURFACE, DtaFilePointer.kReadWrite, surfacedbEname);
            }
            string surfaceLbl = "";
            // Preselects the side's current surface in the menu; with no stored name the menu
            // opens without a search.
            surfaceAttData.get(new object[] { "1", "NAME" }, ref surfaceLbl);
            if (surfaceLbl.Length > 0) {
                SurfaceEditDlg.btSearch(surfaceLbl);
            }
            bool menu_isOk = SurfaceEditDlg.menu();
            string surfBT = "";
            Main.cfgGet(new object[] { "*SURFACE*", "BT" }, ref surfBT);
            // A cancelled menu or an empty BT leaves the SURFACE attribute and the preview
            // unchanged.
            if (menu_isOk && (surfBT.Length > 0)) {
                DataItem surfData = surfaceFp.get(surfBT);
                surfaceAttData.set("1", surfData);
                _fsheetData.att_set("SURFACE", surfaceAttData);
                FSheetDlg.image(imgDp);
                imgDp.zoomExtents();
                this.surfaceDefaults();
            }
            if (surfaceFp != null) {
                DtaFilePointer.close(ref surfaceFp);
            }
        }

        /// <summary>
        /// Same flow as surf1SelectBtn_Click, working on side key "2".
        /// </summary>
        private void surf2SelectBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            DataItem surfaceAttData = _fsheetData.att_get("SURFACE");
            if (surfaceAttData == null) {
                surfaceAttData = new DataItem();
            }
            //
            // set option *SURFACE*
            //
            Main.cfgSet(new object[] { "*SURFACE*", "CALL" }, "SELECT");
            Ename surfacedbEname = new Ename();
            DtaFilePointer surfaceFp = null;
            if (Main.editObj(ref surfacedbEname, "SURFACE")) {
                surfaceFp = DtaFilePointer.open(
                    DtaType.FSURFACE, DtaFilePointer.kReadWrite, surfacedbEname);
            }
            string surfaceLbl = "";
            surfaceAttData.get(new object[] { "2", "NAME" }, ref surfaceLbl);
            if (surfaceLbl.Length > 0) {
                SurfaceEditDlg.btSearch(surfaceLbl);
            }
            bool menu_isOk = SurfaceEditDlg.menu();
            string surfBT = "";
            Main.cfgGet(new object[] { "*SURFACE*", "BT" }, ref surfBT);
            if (menu_isOk && (surfBT.Length > 0)) {
                DataItem surfData = surfaceFp.get(surfBT);
                surfaceAttData.set("2", surfData);
                _fsheetData.att_set("SURFACE", surfaceAttData);
                FSheetDlg.image(imgDp);
                imgDp.zoomExtents();
                this.surfaceDefaults();
            }
            if (surfaceFp != null) {
                DtaFilePointer.close(ref surfaceFp);
            }
        }

        /// <summary>
        /// Shows the stored surface of side 1 and side 2, each with a name label and a colour
        /// swatch. When the stack reports COAT == 1, side 2 is not edited on its own: its checkbox
        /// is disabled and its swatch shows side 1's colour. The guard flag keeps the Checked
        /// assignments from reopening the surface menu.
        /// </summary>
        void surfaceDefaults() {
            m_defaults_is_running = true;
            Ename surfacedbEname = new Ename();
            DtaFilePointer surfaceFp = null;
            if (Main.editObj(ref surfacedbEname, "SURFACE")) {
                surfaceFp = DtaFilePointer.open(DtaType.FSURFACE, DtaFilePointer.kReadWrite, surfacedbEname);
            }
            // The item built from the configuration supplies the STACK label list used to find the
            // coat type.
            DataItem fsheetData = _fsheetData.gen_from_cfg(true);
            if (fsheetData == null) {
                fsheetData = new DataItem();
            }
            DataItem surfAttData = _fsheetData.att_get("SURFACE");
            if (surfAttData == null) {
                surfAttData = new DataItem();
            }
            string[] stackLbl = new string[0];
            fsheetData.get("STACK", ref stackLbl);
            // fsheetGet turns the STACK labels into stack data, whose COAT value sets the double
            // coated state below.
            DataItem stack_data = Main.fsheetGet(stackLbl);
            int stack_type = 0;
            // The path { "", "COAT" } reads COAT from the stack data's empty-named entry.
            stack_data.get(new object[] { "", "COAT" }, ref stack_type);
            // Only COAT value 1 counts as double coated; stack_type starts at 0 if the stack gives
            // no COAT.
            bool doubleCoated = (stack_type == 1);

            object[] keyList = new object[0];
            // A side counts as set when the SURFACE attribute has an entry under its key ("1" or
            // "2").
            if ((surfAttData != null) && (surfAttData.getKeyList(ref keyList, "1"))) {
                DataItem surfStackData = surfAttData.get("1");
                string lbl = "";
                surfStackData.get("NAME", ref lbl);
                string bez = "";
                surfStackData.get("LABEL", ref bez);
                // The stored LABEL goes through bezGet before it is shown after the NAME.
                bez = Main.bezGet(bez);
                surf1ColorPb.Enabled = true;
                surf1ColorPb.Visible = true;
                Cpl_Net.Color surfColor = new Cpl_Net.Color();
                // A surface without a colour entry hides the swatch instead of keeping the
                // designer's placeholder colour.
                if (surfStackData.get(null, ref surfColor)) {
                    surf1ColorPb.BackColor = surfColor.asColor();
                } else {
                    surf1ColorPb.Visible = false;
                }
                isSurf1Chk.Checked = true;
                // NAME and the converted label are joined with one space; for example, "S1" and
                // "Blue" give "S1 Blue", and two empty strings give a single space.
                surf1LabelLbl.Text = lbl + " " + bez;
            } else {
                // Without a side 1 entry the row is reset: box unchecked, name cleared, swatch
                // hidden.
                isSurf1Chk.Checked = false;
                surf1LabelLbl.Text = "";
                surf1ColorPb.Visible = false;
            }
            // A stored side 2 surface is ignored while double coated; the else branch then takes
            // over.
            if ((surfAttData != null)
                    && surfAttData.getKeyList(ref keyList, "2")
                    && (!doubleCoated)) {
                DataItem surfStackData = surfAttData.get("2");
                string lbl = "";
                surfStackData.get("NAME", ref lbl);
                string bez = "";
                surfStackData.get("LABEL", ref bez);
                bez = Main.bezGet(bez);
                surf2ColorPb.Enabled = true;
                surf2ColorPb.Visible = true;
                Cpl_Net.Color surfColor = new Cpl_Net.Color();
                if (surfStackData.get(null, ref surfColor)) {
                    surf2ColorPb.BackColor = surfColor.asColor();
                } else {
                    surf2ColorPb.Visible = false;
                }
                isSurf2Chk.Checked = true;
                surf2LabelLbl.Text = lbl + " " + bez;
            } else {
                isSurf2Chk.Checked = false;
                surf2LabelLbl.Text = "";
                surf2ColorPb.Visible = false;
                // Side 2 mirrors side 1's colour, so the swatch stays hidden-free even though
                // isSurf2Chk is unchecked.
                if (doubleCoated) {
                    // While double coated, side 2 takes its colour from side 1; with no side 1
                    // entry the swatch is hidden.
                    DataItem surfStackData = surfAttData.get("1");
                    surf2ColorPb.Enabled = true;
                    surf2ColorPb.Visible = true;
                    Cpl_Net.Color surfColor = new Cpl_Net.Color();
                    if ((surfStackData != null) && surfStackData.get(null, ref surfColor)) {
                        surf2ColorPb.BackColor = surfColor.asColor();
                    } else {
                        surf2ColorPb.Visible = false;
                    }
                    // Only the checkbox is locked while double coated; the side 2 select button
                    // stays enabled in both branches.
                    isSurf2Chk.Enabled = false;
                    surf2SelectBtn.Enabled = true;
                } else {
                    // Without double coating, both side 2 controls are enabled again after a
                    // double coated state has turned them off.
                    isSurf2Chk.Enabled = true;
                    surf2SelectBtn.Enabled = true;
                }
            }

            if (surfaceFp != null) {
                DtaFilePointer.close(ref surfaceFp);
            }
            // Cleared only after all Checked assignments are done, so none of them reaches the
            // handlers.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">Gibt true, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
        protected override void Dispose(bool disposing) {
            // The container is disposed only when one exists and managed disposal was requested;
            // base disposal runs in every case.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Designer layout: gb6 is built here but not added to the form's Controls, because
        /// CplForm_Load places it inside the palette; imgDp and gb4 stretch with the form, and the
        /// flow panel is anchored top, bottom and right.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuavaNorSharp.Dialoge.FplateEditDlg));
            this.imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.labelLbl = new System.Windows.Forms.Label();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.view1Radio = new System.Windows.Forms.RadioButton();
            this.view3Radio = new System.Windows.Forms.RadioButton();
            this.isArrowChk = new System.Windows.Forms.CheckBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.surf2ColorPb = new System.Windows.Forms.PictureBox();
            this.surf1ColorPb = new System.Windows.Forms.PictureBox();
            this.isSurf1Chk = new System.Windows.Forms.CheckBox();
            this.surf1SelectBtn = new System.Windows.Forms.Button();
            this.surf1LabelLbl = new System.Windows.Forms.Label();
            this.isSurf2Chk = new System.Windows.Forms.CheckBox();
            this.surf2SelectBtn = new System.Windows.Forms.Button();
            this.surf2LabelLbl = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            this.gb4.SuspendLayout();
            this.gb6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.surf2ColorPb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.surf1ColorPb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(553, 555);
            this.panel4.Margin = new System.Windows.Forms.Padding(5);
            this.panel4.TabIndex = 0;
            // 
            // imgDp
            // 
            this.imgDp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.imgDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDp.Location = new System.Drawing.Point(16, 31);
            this.imgDp.Margin = new System.Windows.Forms.Padding(4);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new System.Drawing.Size(445, 412);
            this.imgDp.TabIndex = 1;
            this.imgDp.TabStop = false;
            // 
            // labelLbl
            // 
            this.labelLbl.AutoSize = true;
            this.labelLbl.Location = new System.Drawing.Point(16, 11);
            this.labelLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLbl.Name = "labelLbl";
            this.labelLbl.Size = new System.Drawing.Size(38, 17);
            this.labelLbl.TabIndex = 38;
            this.labelLbl.Text = "label";
            // 
            // gb4
            // 
            this.gb4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gb4.Controls.Add(this.view1Radio);
            this.gb4.Controls.Add(this.view3Radio);
            this.gb4.Controls.Add(this.isArrowChk);
            this.gb4.Location = new System.Drawing.Point(16, 450);
            this.gb4.Margin = new System.Windows.Forms.Padding(4);
            this.gb4.Name = "gb4";
            this.gb4.Padding = new System.Windows.Forms.Padding(4);
            this.gb4.Size = new System.Drawing.Size(445, 98);
            this.gb4.TabIndex = 40;
            this.gb4.TabStop = false;
            this.gb4.Text = "Darstellung";
            // 
            // view1Radio
            // 
            this.view1Radio.Location = new System.Drawing.Point(27, 25);
            this.view1Radio.Margin = new System.Windows.Forms.Padding(4);
            this.view1Radio.Name = "view1Radio";
            this.view1Radio.Size = new System.Drawing.Size(133, 21);
            this.view1Radio.TabIndex = 0;
            this.view1Radio.Text = "Schema";
            this.view1Radio.CheckedChanged += new System.EventHandler(this.view1Radio_CheckedChanged);
            // 
            // view3Radio
            // 
            this.view3Radio.Location = new System.Drawing.Point(168, 25);
            this.view3Radio.Margin = new System.Windows.Forms.Padding(4);
            this.view3Radio.Name = "view3Radio";
            this.view3Radio.Size = new System.Drawing.Size(151, 21);
            this.view3Radio.TabIndex = 1;
            this.view3Radio.Text = "Volumenkörper";
            this.view3Radio.CheckedChanged += new System.EventHandler(this.view3Radio_CheckedChanged);
            // 
            // isArrowChk
            // 
            this.isArrowChk.AutoSize = true;
            this.isArrowChk.Location = new System.Drawing.Point(27, 59);
            this.isArrowChk.Margin = new System.Windows.Forms.Padding(4);
            this.isArrowChk.Name = "isArrowChk";
            this.isArrowChk.Size = new System.Drawing.Size(119, 21);
            this.isArrowChk.TabIndex = 2;
            this.isArrowChk.Text = "Richtungspfeil";
            this.isArrowChk.UseVisualStyleBackColor = true;
            this.isArrowChk.CheckedChanged += new System.EventHandler(this.isArrowChk_CheckedChanged);
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.label1);
            this.gb6.Controls.Add(this.label2);
            this.gb6.Controls.Add(this.surf2ColorPb);
            this.gb6.Controls.Add(this.surf1ColorPb);
            this.gb6.Controls.Add(this.isSurf1Chk);
            this.gb6.Controls.Add(this.surf1SelectBtn);
            this.gb6.Controls.Add(this.surf1LabelLbl);
            this.gb6.Controls.Add(this.isSurf2Chk);
            this.gb6.Controls.Add(this.surf2SelectBtn);
            this.gb6.Controls.Add(this.surf2LabelLbl);
            this.gb6.Location = new System.Drawing.Point(4, 4);
            this.gb6.Margin = new System.Windows.Forms.Padding(4);
            this.gb6.Name = "gb6";
            this.gb6.Padding = new System.Windows.Forms.Padding(4);
            this.gb6.Size = new System.Drawing.Size(427, 113);
            this.gb6.TabIndex = 47;
            this.gb6.TabStop = false;
            this.gb6.Text = "Oberfläche";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 32);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 17);
            this.label1.TabIndex = 51;
            this.label1.Text = "A";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 66);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 17);
            this.label2.TabIndex = 52;
            this.label2.Text = "B";
            // 
            // surf2ColorPb
            // 
            this.surf2ColorPb.BackColor = System.Drawing.Color.OrangeRed;
            this.surf2ColorPb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.surf2ColorPb.Location = new System.Drawing.Point(103, 66);
            this.surf2ColorPb.Margin = new System.Windows.Forms.Padding(4);
            this.surf2ColorPb.Name = "surf2ColorPb";
            this.surf2ColorPb.Size = new System.Drawing.Size(18, 17);
            this.surf2ColorPb.TabIndex = 50;
            this.surf2ColorPb.TabStop = false;
            // 
            // surf1ColorPb
            // 
            this.surf1ColorPb.BackColor = System.Drawing.Color.OrangeRed;
            this.surf1ColorPb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.surf1ColorPb.Location = new System.Drawing.Point(103, 32);
            this.surf1ColorPb.Margin = new System.Windows.Forms.Padding(4);
            this.surf1ColorPb.Name = "surf1ColorPb";
            this.surf1ColorPb.Size = new System.Drawing.Size(18, 17);
            this.surf1ColorPb.TabIndex = 49;
            this.surf1ColorPb.TabStop = false;
            // 
            // isSurf1Chk
            // 
            this.isSurf1Chk.AutoSize = true;
            this.isSurf1Chk.Location = new System.Drawing.Point(65, 32);
            this.isSurf1Chk.Margin = new System.Windows.Forms.Padding(4);
            this.isSurf1Chk.Name = "isSurf1Chk";
            this.isSurf1Chk.Size = new System.Drawing.Size(18, 17);
            this.isSurf1Chk.TabIndex = 0;
            this.isSurf1Chk.UseVisualStyleBackColor = true;
            this.isSurf1Chk.CheckedChanged += new System.EventHandler(this.isSurf1Chk_CheckedChanged);
            // 
            // surf1SelectBtn
            // 
            this.surf1SelectBtn.Location = new System.Drawing.Point(147, 26);
            this.surf1SelectBtn.Margin = new System.Windows.Forms.Padding(4);
            this.surf1SelectBtn.Name = "surf1SelectBtn";
            this.surf1SelectBtn.Size = new System.Drawing.Size(50, 28);
            this.surf1SelectBtn.TabIndex = 2;
            this.surf1SelectBtn.Text = " ... ";
            this.surf1SelectBtn.Click += new System.EventHandler(this.surf1SelectBtn_Click);
            // 
            // surf1LabelLbl
            // 
            this.surf1LabelLbl.AutoSize = true;
            this.surf1LabelLbl.Location = new System.Drawing.Point(276, 33);
            this.surf1LabelLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.surf1LabelLbl.Name = "surf1LabelLbl";
            this.surf1LabelLbl.Size = new System.Drawing.Size(55, 17);
            this.surf1LabelLbl.TabIndex = 3;
            this.surf1LabelLbl.Text = "surface";
            // 
            // isSurf2Chk
            // 
            this.isSurf2Chk.AutoSize = true;
            this.isSurf2Chk.Location = new System.Drawing.Point(65, 68);
            this.isSurf2Chk.Margin = new System.Windows.Forms.Padding(4);
            this.isSurf2Chk.Name = "isSurf2Chk";
            this.isSurf2Chk.Size = new System.Drawing.Size(18, 17);
            this.isSurf2Chk.TabIndex = 4;
            this.isSurf2Chk.UseVisualStyleBackColor = true;
            this.isSurf2Chk.CheckedChanged += new System.EventHandler(this.isSurf2Chk_CheckedChanged);
            // 
            // surf2SelectBtn
            // 
            this.surf2SelectBtn.Location = new System.Drawing.Point(147, 62);
            this.surf2SelectBtn.Margin = new System.Windows.Forms.Padding(4);
            this.surf2SelectBtn.Name = "surf2SelectBtn";
            this.surf2SelectBtn.Size = new System.Drawing.Size(50, 28);
            this.surf2SelectBtn.TabIndex = 6;
            this.surf2SelectBtn.Text = " ... ";
            this.surf2SelectBtn.Click += new System.EventHandler(this.surf2SelectBtn_Click);
            // 
            // surf2LabelLbl
            // 
            this.surf2LabelLbl.AutoSize = true;
            this.surf2LabelLbl.Location = new System.Drawing.Point(276, 68);
            this.surf2LabelLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.surf2LabelLbl.Name = "surf2LabelLbl";
            this.surf2LabelLbl.Size = new System.Drawing.Size(55, 17);
            this.surf2LabelLbl.TabIndex = 7;
            this.surf2LabelLbl.Text = "surface";
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Location = new System.Drawing.Point(469, 17);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0, 0);
            this.panel1.TabIndex = 49;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(469, 15);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(391, 428);
            this.flowLayoutPanel1.TabIndex = 50;
            // 
            // FplateEditDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(869, 594);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelLbl);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.imgDp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FplateEditDlg";
            this.Text = "Verlegeplan Formblech";
            this.Controls.SetChildIndex(this.imgDp, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb4, 0);
            this.Controls.SetChildIndex(this.labelLbl, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.surf2ColorPb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.surf1ColorPb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
