/*
 * A Windows Forms dialog that shows one bar object and offers actions on it. The object's handle
 * is read from the shared config under "*CS_EDIT*"/"OBJ" each time it is needed. DlgInit sets the
 * title, help topic and text resources, then calls defaults. defaults reads the bar, its
 * parameters and its shear data, sets labels, buttons and attachment state, and redraws the
 * preview. Every button goes through action, which opens a sub-dialog or detaches and mostly calls
 * defaults again afterwards; m_defaults_is_running makes action do nothing while defaults runs.
 */
using Cpl_Net;
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using Point = System.Drawing.Point;

namespace QuavaNorSharp.Dialoge {
    public class BarCsEditDlg : QuavaNorSharp.Basics.CplForm {
        #region /// --- Attribute -------------------------------------------------------------------
        /// <summary>
        /// Set only by the command constructor and used only by the "edit" action, which passes
        /// this window's handle to it.
        /// </summary>
        private QuavaNorSharp.VMs.Interfaces.IBarEditCmd _cmd;   // Kapselung in DLL   
        #endregion

        #region /// --- Constructor ---------------------------------------------------------------
        /// <summary>
        /// m_isInitialized is set only after InitializeComponent has created every control.
        /// </summary>
        public BarCsEditDlg() : base() { InitializeComponent();  m_isInitialized = true; }
        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the command is
        /// stored.
        /// </summary>
        public BarCsEditDlg(QuavaNorSharp.VMs.Interfaces.IBarEditCmd cmd) : this() { _cmd = cmd; }
        #endregion

        #region /// --- Properties --------------------------------------------------------
        #endregion

        #region /// --- Methoden ---------------------------------------------------------
        /// <summary>
        /// Text resources are registered and applied before defaults writes its values into the
        /// controls.
        /// </summary>
        public override void DlgInit()
        {
            // erforderlich für Basisklasse
            setFormText("ATH_DCL_ST3D_566", "Stab");
            m_helpTopic = "~_BAR_CS_EDIT";
            m_bez = "BAR_CS_EDIT";
            setRscMAP();
            defaults();
        }



        /// <summary>
        /// Each entry pairs a control name with a resource key and a German fallback text. The five
        /// keys ending in "\\..." belong to the five buttons whose designer text ends in "...".
        /// upd("RSC", Controls) then applies the whole map to the form.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "OK"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_parm.Name, "ATH_DCL_ST3D_347\\...", "Parameter"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_shear.Name, "ATH_BAR_079\\...", "Scheren"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_edit.Name, "ATH_DCL_ST3D_563\\...", "Bearbeiten"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_cs_prop.Name, "ATH_DCL_ST3D_422\\...", "Schnitt"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_pieces.Name, "ATH_DCL_ST3D_097\\...", "Info"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_rot_txt.Name, "ATH_BAR_080", "Sägewinkel"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_tilt_txt.Name, "ATH_BAR_081", "Neigungswinkel"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_msg.Name, "ATH_BAR_082", "Scherung aus Baugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb_attach.Name, "ATH_DCL_ST3D_564", "Zuordnung"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_detach.Name, "ATH_DCL_ST3D_565", "Lösen"));
            upd("RSC", this.Controls);
        }
        #endregion

        #region /// --- Events ----------------------------------------------------------------
        /// <summary>
        /// The key strings must match the branches in action exactly; an unmatched key does nothing
        /// there.
        /// </summary>
        private void btn_parm_Click(object sender, EventArgs e)   { action("parm"); }
        private void btn_shear_Click(object sender, EventArgs e)  { action("shear"); }
        private void btn_edit_Click(object sender, EventArgs e)   { action("edit"); }
        private void btn_cs_prop_Click(object sender, EventArgs e){ action("cs_prop"); }
        private void btn_pieces_Click(object sender, EventArgs e) { action("pieces"); }
        private void btn_detach_Click(object sender, EventArgs e) { action("detach"); }
        #endregion

        #region /// --- Misc ------------------------------------------------------------------
        /// <summary>
        /// Clears the preview and draws the bar with the given parameters through
        /// BarAttachDlg.image_bar, using a read-only directory pointer. Both pointers are closed
        /// before the view zooms to fit.
        /// </summary>
        private void image(DataItem parm)
        {
            dp_img.gdx().clear();
            DtaFilePointer lobjBar = open_obj();
            DtaFilePointer ldirParm= DtaFilePointer.open(DtaType.DIR, DtaFilePointer.kRead);
            ldirParm.set(null, parm);
            BarAttachDlg.image_bar(dp_img.gdx(), lobjBar, ldirParm);
            DtaFilePointer.close(ref lobjBar);
            DtaFilePointer.close(ref ldirParm);
            dp_img.zoomExtents();
        }



        private void action(string key)
        {
            // Ignores clicks while defaults is still refreshing the controls.
            if(m_defaults_is_running) return;
            if (key == "edit")
            {
                DtaFilePointer lobjBar = open_obj();
                string type = "";
                // type stays "" when the object has no TYPE, so the BAR check below fails and
                // nothing happens.
                lobjBar.get(new object[] { "", "TYPE" }, ref type);
                DtaFilePointer.close(ref lobjBar);
                // The pointer is already closed here, so the edit command works on the object
                // without this dialog holding it open.
                if (type == "BAR")
                {
                    _cmd.Edit(this.Handle);
                    defaults();
                    return;
                }
            }
            else if (key == "parm")
            {
                DtaFilePointer lobjBar = open_obj();
                string type = "";
                lobjBar.get(new object[] { "", "TYPE" }, ref type);
                DtaFilePointer.close(ref lobjBar);
                if (type == "BAR")
                {
                    Ename e = new Ename();     string s = "";     object obj = null;
                    // OBJ may be stored either as an Ename or as a string; the Ename form is tried
                    // first. If neither read succeeds, obj stays null and is passed on as null.
                    if (Main.cfgGet(new object[] { "*CS_EDIT*", "OBJ" }, ref e))  obj = e;
                    else if (Main.cfgGet(new object[] { "*CS_EDIT*", "OBJ" }, ref s))  obj = s;
                    if (BarParmDlg.ath_bar_parm(obj))
                    {
                        defaults();
                        return;
                    }
                }
            }
            else if (key == "shear")
            {
                // Shear and section dialogs only trigger a refresh when they return true.
                if (ObjShearDlg.ath_bar_cs_shear_menu())
                {
                    defaults();
                    return;
                }
            }
            else if (key == "cs_prop")
            {
                if (BarCsPropDlg.ath_bar_cs_prop())
                {
                    defaults();
                    return;
                }
            }
            else if(key == "pieces")
            {
                DtaFilePointer lobjBar = open_obj();
                string type = "";
                lobjBar.get(new object[] { "", "TYPE" }, ref type);
                DtaFilePointer.close(ref lobjBar);
                // Runs for any TYPE, not only BAR, and does not refresh the dialog afterwards.
                Ename e = new Ename();   Main.cfgGet(new object[] { "*CS_EDIT*", "OBJ" }, ref e);
                ObjLibPieces dlg = new ObjLibPieces(type, e, true, "ATH_BAR_CS_PROP");
                dlg.ShowDialog();
            }
            else if (key == "detach")
            {
                // Whatever ath_bar_cs_detach returns, including null, is stored as the new OBJ
                // before defaults reloads.
                Ename e = new Ename();     Ename obj = new Ename();
                Main.cfgGet(new object[] { "*CS_EDIT*", "OBJ" }, ref obj);
                Main.cfgGet(new object[] { "*CS_EDIT*", "E" }, ref e);
                Ename r = ath_bar_cs_detach(e, obj);
                Main.cfgSet(new object[] { "*CS_EDIT*", "OBJ" }, r);
                defaults();
            }
        }




        /// <summary>
        /// Rebuilds the whole dialog state from the object and config. The flag stays set for the
        /// whole refresh so that action ignores any clicks until it is done.
        /// </summary>
        private void defaults()
        {
            m_defaults_is_running = true;
            DtaFilePointer lobjBar = open_obj();
            string type = "",
                   name = "";
            lobjBar.get(new object[] { "", "TYPE" }, ref type);
            lobjBar.get(new object[] { "", "NAME" }, ref name);
            // For any type other than BAR, the parameter button is always enabled.
            btn_parm.Enabled = (type != "BAR") ? true : ath.bar_parmp(lobjBar);
            DataItem parm = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" });
            // If there is no PARM directory, an empty one is used. SHEAR and the three
            // object-property attributes are copied into it so the preview receives them.
            if (parm == null || !parm.isDir()) parm = new DataItem();
            parm.set("SHEAR", Main.cfgGet(new object[] { "*CS_EDIT*", "SHEAR" }));
            string[] atts = { "DRAW", "IS_LAY", "IS_HATCH" };
            foreach (string att in atts)
                parm.set(att, Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*BAR*", att }));
            Matrix3d shear_mtx = new Matrix3d();
            double rot = 0.0;
            // There are three cases. A shear matrix gives angles derived through cpl_g_shear_mtx,
            // shows the message and icon, and blocks the shear button. Stored ROT/TILT are shown
            // as they are. Otherwise the angle rows are hidden.
            if (parm.get(new object[] { "SHEAR", "MTX" }, ref shear_mtx))     //schräg
            {
                lbl_rot_txt.Visible = lbl_tilt_txt.Visible = lbl_rot.Visible = lbl_tilt.Visible = true;
                lbl_msg.Visible = pb_error.Visible = true;
                btn_shear.Enabled = false;
                DataItem shear = ObjShearDlg.cpl_g_shear_mtx(shear_mtx);
                double tilt = 0.0;
                // If the matrix yields no shear data, both labels show 0.0°.
                if (shear != null)
                {
                    shear.get("ROT", ref rot);
                    shear.get("TILT", ref tilt);
                }
                // The "0.0°" format rounds to one decimal, so 12.34 is shown as "12.3°".
                lbl_rot.Text = Main.gDeg(rot).ToString("0.0°");
                lbl_tilt.Text = Main.gDeg(tilt).ToString("0.0°");
            }
            else if (parm.get(new object[] { "SHEAR", "ROT" }, ref rot))
            {
                lbl_rot_txt.Visible = lbl_tilt_txt.Visible = lbl_rot.Visible = lbl_tilt.Visible = true;
                lbl_msg.Visible = pb_error.Visible = false;
                btn_shear.Enabled = true;
                double tilt = 0.0;
                parm.get(new object[] { "SHEAR", "TILT" }, ref tilt);
                lbl_rot.Text = Main.gDeg(rot).ToString("0.0°");
                lbl_tilt.Text = Main.gDeg(tilt).ToString("0.0°");
            }
            else   // senkrecht 
            {
                lbl_rot_txt.Visible = lbl_tilt_txt.Visible = lbl_rot.Visible = lbl_tilt.Visible = false;
                lbl_msg.Visible = pb_error.Visible = false;
                btn_shear.Enabled = true;
            }
            // The bar counts as attached when its handle differs from the one editObj fills for
            // this type, meaning e0 or e1 differs. Edit is only possible when it is not attached;
            // detach and the checkbox follow the attached state.
            Ename e = new Ename();   Main.cfgGet(new object[] { "*CS_EDIT*", "OBJ" }, ref e);
            Ename lobjObj = new Ename();   Main.editObj(ref lobjObj, type);
            bool isAttach = e.e0 != lobjObj.e0 || e.e1 != lobjObj.e1;
            btn_edit.Enabled = !isAttach;
            chk_is_attach.Checked = btn_detach.Enabled = isAttach;
            lbl_name.Text = isAttach ? name : "";
            lbl_label.Text = Main.lobjLabel0(lobjBar.get(null), "-1");
            // The bar pointer is closed before image opens its own.
            DtaFilePointer.close(ref lobjBar);
            image(parm);
            m_defaults_is_running = false;
        }



        private void btn_OK_Click(object sender, EventArgs e)
        {

        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {

        }

        private DtaFilePointer open_obj()
        {
            // When lobjOpen gives null, an empty pointer is returned so callers can call get and
            // close without a null check.
            DtaFilePointer lobjBar = DtaFilePointer.lobjOpen(Main.cfgGet(new object[] { "*CS_EDIT*", "OBJ" }));
            if (lobjBar == null) lobjBar = new DtaFilePointer();
            return lobjBar;
        }

        public static Cpl_Net.Ename ath_bar_cs_detach(Cpl_Net.Ename e, Cpl_Net.Ename obj)
        {
            // Returns null when either handle is null or both of its parts are zero.
            if (e == null || (e.e0 == 0L && e.e1 == 0L)) return null;
            if (obj == null || (obj.e0 == 0L && obj.e1 == 0L)) return null;
            string type = "";      Cpl_Net.DataItem v_dir = null;
            // If obj's VSET cannot be opened, type stays "" and v_dir stays null, and both are
            // used below as they are.
            Cpl_Net.DtaFilePointer lobjV = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.VSET, Cpl_Net.DtaFilePointer.kReadWrite, obj);
            if (lobjV != null)
            {
                lobjV.get(new object[] { "", "TYPE" }, ref type);
                v_dir = lobjV.get(null);
                Cpl_Net.DtaFilePointer.close(ref lobjV);
            }
            Cpl_Net.Ename n = new Cpl_Net.Ename();
            // A new object of the same type is created first; if that fails, nothing on e has been
            // changed yet.
            if (!Cpl_Net.Main.editObj(ref n, type)) return null;
            Cpl_Net.DtaFilePointer lobjA = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.VSET, Cpl_Net.DtaFilePointer.kReadWrite, e);
            // e receives obj's VSET directory under "XR" and loses its NAME before dHardpointer is
            // applied with "CPL_BAR".
            lobjA.set(new Cpl_Net.DataKey("XR"), v_dir);
            Cpl_Net.DtaFilePointer.close(ref lobjA);
            Cpl_Net.DtaFilePointer lobjO = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.OBJ, Cpl_Net.DtaFilePointer.kReadWrite, e);
            lobjO.set("NAME", null);
            Cpl_Net.DtaFilePointer.close(ref lobjO);
            Cpl_Net.Main.dHardpointer(e, "CPL_BAR");
            Cpl_Net.DtaFilePointer lobjN = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.VSET, Cpl_Net.DtaFilePointer.kReadWrite, n);
            if (lobjN != null)
            {
                // The copied directory is written to the new object's VSET, and the new handle
                // becomes the caller's OBJ.
                lobjN.set(null, v_dir);
                Cpl_Net.DtaFilePointer.close(ref lobjN);
            }
            return n;
        }
        #endregion

        #region /// --- Dispose ----------------------------------------------------------------
        /// <summary>
        /// Releases the designer container, if there is one, before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarCsEditDlg));
            this.btn_parm = new System.Windows.Forms.Button();
            this.btn_shear = new System.Windows.Forms.Button();
            this.btn_edit = new System.Windows.Forms.Button();
            this.btn_cs_prop = new System.Windows.Forms.Button();
            this.btn_pieces = new System.Windows.Forms.Button();
            this.lbl_rot_txt = new System.Windows.Forms.Label();
            this.lbl_tilt_txt = new System.Windows.Forms.Label();
            this.lbl_rot = new System.Windows.Forms.Label();
            this.lbl_tilt = new System.Windows.Forms.Label();
            this.gb_attach = new System.Windows.Forms.GroupBox();
            this.btn_detach = new System.Windows.Forms.Button();
            this.chk_is_attach = new System.Windows.Forms.CheckBox();
            this.lbl_label = new System.Windows.Forms.Label();
            this.lbl_name = new System.Windows.Forms.Label();
            this.dp_img = new QuavaNorSharp.Controls.CplDisplayImage();
            this.lbl_msg = new System.Windows.Forms.Label();
            this.pb_error = new System.Windows.Forms.PictureBox();
            this.panel4.SuspendLayout();
            this.gb_attach.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(377, 363);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_parm
            // 
            this.btn_parm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_parm.Location = new System.Drawing.Point(475, 12);
            this.btn_parm.Name = "btn_parm";
            this.btn_parm.Size = new System.Drawing.Size(125, 23);
            this.btn_parm.TabIndex = 1;
            this.btn_parm.Text = "Parameter...";
            this.btn_parm.UseVisualStyleBackColor = true;
            this.btn_parm.Click += new System.EventHandler(this.btn_parm_Click);
            // 
            // btn_shear
            // 
            this.btn_shear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_shear.Location = new System.Drawing.Point(475, 41);
            this.btn_shear.Name = "btn_shear";
            this.btn_shear.Size = new System.Drawing.Size(125, 23);
            this.btn_shear.TabIndex = 2;
            this.btn_shear.Text = "Scheren...";
            this.btn_shear.UseVisualStyleBackColor = true;
            this.btn_shear.Click += new System.EventHandler(this.btn_shear_Click);
            // 
            // btn_edit
            // 
            this.btn_edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_edit.Location = new System.Drawing.Point(475, 70);
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(125, 23);
            this.btn_edit.TabIndex = 3;
            this.btn_edit.Text = "Bearbeiten...";
            this.btn_edit.UseVisualStyleBackColor = true;
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // btn_cs_prop
            // 
            this.btn_cs_prop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cs_prop.Location = new System.Drawing.Point(475, 99);
            this.btn_cs_prop.Name = "btn_cs_prop";
            this.btn_cs_prop.Size = new System.Drawing.Size(125, 23);
            this.btn_cs_prop.TabIndex = 4;
            this.btn_cs_prop.Text = "Schnitt...";
            this.btn_cs_prop.UseVisualStyleBackColor = true;
            this.btn_cs_prop.Click += new System.EventHandler(this.btn_cs_prop_Click);
            // 
            // btn_pieces
            // 
            this.btn_pieces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_pieces.Location = new System.Drawing.Point(475, 128);
            this.btn_pieces.Name = "btn_pieces";
            this.btn_pieces.Size = new System.Drawing.Size(125, 23);
            this.btn_pieces.TabIndex = 5;
            this.btn_pieces.Text = "Info...";
            this.btn_pieces.UseVisualStyleBackColor = true;
            this.btn_pieces.Click += new System.EventHandler(this.btn_pieces_Click);
            // 
            // lbl_rot_txt
            // 
            this.lbl_rot_txt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_rot_txt.AutoSize = true;
            this.lbl_rot_txt.Location = new System.Drawing.Point(388, 170);
            this.lbl_rot_txt.Name = "lbl_rot_txt";
            this.lbl_rot_txt.Size = new System.Drawing.Size(62, 13);
            this.lbl_rot_txt.TabIndex = 6;
            this.lbl_rot_txt.Text = "Sägewinkel";
            // 
            // lbl_tilt_txt
            // 
            this.lbl_tilt_txt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_tilt_txt.AutoSize = true;
            this.lbl_tilt_txt.Location = new System.Drawing.Point(388, 192);
            this.lbl_tilt_txt.Name = "lbl_tilt_txt";
            this.lbl_tilt_txt.Size = new System.Drawing.Size(82, 13);
            this.lbl_tilt_txt.TabIndex = 8;
            this.lbl_tilt_txt.Text = "Neigungswinkel";
            // 
            // lbl_rot
            // 
            this.lbl_rot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_rot.Location = new System.Drawing.Point(525, 170);
            this.lbl_rot.Name = "lbl_rot";
            this.lbl_rot.Size = new System.Drawing.Size(70, 13);
            this.lbl_rot.TabIndex = 7;
            this.lbl_rot.Text = "0.0°";
            this.lbl_rot.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_tilt
            // 
            this.lbl_tilt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_tilt.Location = new System.Drawing.Point(525, 192);
            this.lbl_tilt.Name = "lbl_tilt";
            this.lbl_tilt.Size = new System.Drawing.Size(70, 13);
            this.lbl_tilt.TabIndex = 9;
            this.lbl_tilt.Text = "0.0°";
            this.lbl_tilt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gb_attach
            // 
            this.gb_attach.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_attach.Controls.Add(this.btn_detach);
            this.gb_attach.Controls.Add(this.chk_is_attach);
            this.gb_attach.Controls.Add(this.lbl_label);
            this.gb_attach.Controls.Add(this.lbl_name);
            this.gb_attach.Location = new System.Drawing.Point(378, 255);
            this.gb_attach.Name = "gb_attach";
            this.gb_attach.Size = new System.Drawing.Size(229, 96);
            this.gb_attach.TabIndex = 11;
            this.gb_attach.TabStop = false;
            this.gb_attach.Text = "Zuordnung";
            // 
            // btn_detach
            // 
            this.btn_detach.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_detach.Location = new System.Drawing.Point(97, 63);
            this.btn_detach.Name = "btn_detach";
            this.btn_detach.Size = new System.Drawing.Size(125, 23);
            this.btn_detach.TabIndex = 3;
            this.btn_detach.Text = "Lösen";
            this.btn_detach.UseVisualStyleBackColor = true;
            this.btn_detach.Click += new System.EventHandler(this.btn_detach_Click);
            // 
            // chk_is_attach
            // 
            this.chk_is_attach.AutoSize = true;
            this.chk_is_attach.Enabled = false;
            this.chk_is_attach.Location = new System.Drawing.Point(15, 68);
            this.chk_is_attach.Name = "chk_is_attach";
            this.chk_is_attach.Size = new System.Drawing.Size(15, 14);
            this.chk_is_attach.TabIndex = 2;
            this.chk_is_attach.UseVisualStyleBackColor = true;
            // 
            // lbl_label
            // 
            this.lbl_label.AutoSize = true;
            this.lbl_label.Location = new System.Drawing.Point(10, 44);
            this.lbl_label.Name = "lbl_label";
            this.lbl_label.Size = new System.Drawing.Size(29, 13);
            this.lbl_label.TabIndex = 1;
            this.lbl_label.Text = "label";
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new System.Drawing.Point(10, 22);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(33, 13);
            this.lbl_name.TabIndex = 0;
            this.lbl_name.Text = "name";
            // 
            // dp_img
            // 
            this.dp_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dp_img.BackColor = System.Drawing.SystemColors.Control;
            this.dp_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.dp_img.Location = new System.Drawing.Point(8, 12);
            this.dp_img.Name = "dp_img";
            this.dp_img.Size = new System.Drawing.Size(358, 339);
            this.dp_img.TabIndex = 11;
            this.dp_img.TabStop = false;
            // 
            // lbl_msg
            // 
            this.lbl_msg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_msg.AutoSize = true;
            this.lbl_msg.Location = new System.Drawing.Point(414, 222);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new System.Drawing.Size(26, 13);
            this.lbl_msg.TabIndex = 10;
            this.lbl_msg.Tag = "";
            this.lbl_msg.Text = "msg";
            // 
            // pb_error
            // 
            this.pb_error.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_error.BackColor = System.Drawing.Color.Transparent;
            this.pb_error.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pb_error.Image = global::QuavaNorSharp.Properties.Resources.Attention;
            this.pb_error.Location = new System.Drawing.Point(391, 222);
            this.pb_error.Name = "pb_error";
            this.pb_error.Size = new System.Drawing.Size(14, 14);
            this.pb_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_error.TabIndex = 20;
            this.pb_error.TabStop = false;
            // 
            // AthBarCsEditDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 395);
            this.Controls.Add(this.lbl_msg);
            this.Controls.Add(this.pb_error);
            this.Controls.Add(this.dp_img);
            this.Controls.Add(this.gb_attach);
            this.Controls.Add(this.lbl_tilt);
            this.Controls.Add(this.lbl_rot);
            this.Controls.Add(this.lbl_tilt_txt);
            this.Controls.Add(this.lbl_rot_txt);
            this.Controls.Add(this.btn_pieces);
            this.Controls.Add(this.btn_cs_prop);
            this.Controls.Add(this.btn_edit);
            this.Controls.Add(this.btn_shear);
            this.Controls.Add(this.btn_parm);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(630, 430);
            this.Name = "AthBarCsEditDlg";
            this.Text = "Stab";
            this.Controls.SetChildIndex(this.btn_parm, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.btn_shear, 0);
            this.Controls.SetChildIndex(this.btn_edit, 0);
            this.Controls.SetChildIndex(this.btn_cs_prop, 0);
            this.Controls.SetChildIndex(this.btn_pieces, 0);
            this.Controls.SetChildIndex(this.lbl_rot_txt, 0);
            this.Controls.SetChildIndex(this.lbl_tilt_txt, 0);
            this.Controls.SetChildIndex(this.lbl_rot, 0);
            this.Controls.SetChildIndex(this.lbl_tilt, 0);
            this.Controls.SetChildIndex(this.gb_attach, 0);
            this.Controls.SetChildIndex(this.dp_img, 0);
            this.Controls.SetChildIndex(this.pb_error, 0);
            this.Controls.SetChildIndex(this.lbl_msg, 0);
            this.panel4.ResumeLayout(false);
            this.gb_attach.ResumeLayout(false);
            this.gb_attach.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region /// --- Personal defines -----------------------------------------------------------
        private System.ComponentModel.IContainer components;
        #endregion

        private System.Windows.Forms.Button btn_parm;
        private System.Windows.Forms.Button btn_shear;
        private System.Windows.Forms.Button btn_edit;
        private System.Windows.Forms.Button btn_cs_prop;
        private System.Windows.Forms.Button btn_pieces;
        private System.Windows.Forms.Label lbl_rot_txt;
        private System.Windows.Forms.Label lbl_tilt_txt;
        private System.Windows.Forms.Label lbl_rot;
        private System.Windows.Forms.Label lbl_tilt;
        private System.Windows.Forms.GroupBox gb_attach;
        private System.Windows.Forms.Button btn_detach;
        /// <summary>
        /// Disabled in the designer; it only shows the attached state that defaults sets.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_is_attach;
        private System.Windows.Forms.Label lbl_label;
        private System.Windows.Forms.Label lbl_name;
        /// <summary>
        /// Preview surface that image clears and redraws on each refresh.
        /// </summary>
        private QuavaNorSharp.Controls.CplDisplayImage dp_img;
        /// <summary>
        /// lbl_msg and pb_error are shown only when the shear comes from a matrix.
        /// </summary>
        private System.Windows.Forms.Label lbl_msg;
        private System.Windows.Forms.PictureBox pb_error;
    }
}
