/*
 * Shows two object trees side by side, one for the objects in the current drawing and one for a
 * loaded library file, with a preview control between them. DlgInit reads the library type,
 * subtype and filter from the "*OBJ_LIB*" configuration, initializes both trees with them and then
 * calls defaults. Tree clicks and menu or button handlers store the active source ("CUR_SRC"), the
 * selected drawing object ("DWG_OBJ") and the library reference ("LBR_NAM") in that shared
 * configuration, and most of them then call defaults. defaults reads those keys back, corrects
 * them, writes them again and sets the enabled state of every button and menu item and the
 * preview. While defaults runs, m_defaults_is_running is set, and most handlers return at once so
 * that control changes made during the refresh don't trigger actions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Logic;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// View component for object manager.
    /// </summary>
    public class ObjLibDlg : QuavaNorSharp.Basics.CplForm
    {
        #region Designer generated code
        /// <summary>
        /// Container for the components created with it; contextMenu is one of them, and Dispose
        /// releases the container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox libGb;
        /// <summary>
        /// Library tree. Its LibType is the configuration key for library-side values such as
        /// "LBR", "LBR_NAM" and "VIEW".
        /// </summary>
        private QuavaNorSharp.Controls.AthObjectsTreeControl lbrLstTv;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton lbrOpenBtn;
        private System.Windows.Forms.ToolStripButton lbrCloseBtn;
        private System.Windows.Forms.ToolStripButton lbrSaveBtn;
        private System.Windows.Forms.ToolStripButton lbrSaveAsBtn;
        private System.Windows.Forms.ToolStripButton lbrAddBtn;
        private System.Windows.Forms.GroupBox drawingGb;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton exportBtn;
        /// <summary>
        /// Drawing tree. It shares contextMenu with the library tree, so the menu handlers pick
        /// their target from the stored "CUR_SRC" value, not from the tree the menu was opened on.
        /// </summary>
        private QuavaNorSharp.Controls.AthObjectsTreeControl dwgLstTv;
        private System.Windows.Forms.ToolStripButton drawingBtLstInfoBtn;
        private System.Windows.Forms.ToolStripButton libBtLstInfoBtn;
        private System.Windows.Forms.ToolStripButton purgeBtn;
        private System.Windows.Forms.Label subtypeLbl;
        private System.Windows.Forms.CheckBox filterChk;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem addLibMenu;
        private System.Windows.Forms.ToolStripMenuItem removeMenu;
        private System.Windows.Forms.ToolStripMenuItem renameMenu;
        private System.Windows.Forms.ToolStripMenuItem infoMenu;
        private System.Windows.Forms.ToolStripMenuItem toprefMenu;
        private System.Windows.Forms.ToolStripMenuItem testMenu;
        private System.Windows.Forms.ToolStripButton importBtn;
        /// <summary>
        /// Shows the library tree's file name, or a fallback message when that name is empty.
        /// </summary>
        private QuavaNorSharp.Controls.CplScrollLabel curLabel;
        /// <summary>
        /// Preview area, loaded at the end of defaults with either the drawing object or the
        /// library reference string.
        /// </summary>
        private QuavaNorSharp.Controls.LobjViewControl lobjViewControl1;

        public ObjLibDlg()
        {
            InitializeComponent();
            // Set only after InitializeComponent has built every control.
            m_isInitialized = true;
        }
        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true. The base class always
            // gets the call.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjLibDlg));
            this.libGb = new System.Windows.Forms.GroupBox();
            this.curLabel = new QuavaNorSharp.Controls.CplScrollLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lbrOpenBtn = new System.Windows.Forms.ToolStripButton();
            this.lbrCloseBtn = new System.Windows.Forms.ToolStripButton();
            this.lbrSaveBtn = new System.Windows.Forms.ToolStripButton();
            this.lbrSaveAsBtn = new System.Windows.Forms.ToolStripButton();
            this.lbrAddBtn = new System.Windows.Forms.ToolStripButton();
            this.importBtn = new System.Windows.Forms.ToolStripButton();
            this.libBtLstInfoBtn = new System.Windows.Forms.ToolStripButton();
            this.lbrLstTv = new QuavaNorSharp.Controls.AthObjectsTreeControl();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addLibMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.removeMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.renameMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.infoMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toprefMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.testMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.drawingGb = new System.Windows.Forms.GroupBox();
            this.subtypeLbl = new System.Windows.Forms.Label();
            this.filterChk = new System.Windows.Forms.CheckBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.exportBtn = new System.Windows.Forms.ToolStripButton();
            this.drawingBtLstInfoBtn = new System.Windows.Forms.ToolStripButton();
            this.purgeBtn = new System.Windows.Forms.ToolStripButton();
            this.dwgLstTv = new QuavaNorSharp.Controls.AthObjectsTreeControl();
            this.lobjViewControl1 = new QuavaNorSharp.Controls.LobjViewControl();
            this.panel4.SuspendLayout();
            this.libGb.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.drawingGb.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(883, 464);
            this.panel4.TabIndex = 0;
            // 
            // libGb
            // 
            this.libGb.Controls.Add(this.curLabel);
            this.libGb.Controls.Add(this.toolStrip1);
            this.libGb.Controls.Add(this.lbrLstTv);
            this.libGb.Location = new System.Drawing.Point(818, 30);
            this.libGb.Name = "libGb";
            this.libGb.Size = new System.Drawing.Size(295, 426);
            this.libGb.TabIndex = 40;
            this.libGb.TabStop = false;
            this.libGb.Text = "aktuelle Bibliothek";
            // 
            // curLabel
            // 
            this.curLabel.BackColor = System.Drawing.SystemColors.Control;
            this.curLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.curLabel.Location = new System.Drawing.Point(10, 48);
            this.curLabel.Name = "curLabel";
            this.curLabel.ReadOnly = true;
            this.curLabel.Size = new System.Drawing.Size(277, 13);
            this.curLabel.TabIndex = 40;
            this.curLabel.Text = "curLabel";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbrOpenBtn,
            this.lbrCloseBtn,
            this.lbrSaveBtn,
            this.lbrSaveAsBtn,
            this.lbrAddBtn,
            this.importBtn,
            this.libBtLstInfoBtn});
            this.toolStrip1.Location = new System.Drawing.Point(3, 16);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(289, 25);
            this.toolStrip1.TabIndex = 39;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // lbrOpenBtn
            // 
            this.lbrOpenBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lbrOpenBtn.Image = ((System.Drawing.Image)(resources.GetObject("lbrOpenBtn.Image")));
            this.lbrOpenBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lbrOpenBtn.Name = "lbrOpenBtn";
            this.lbrOpenBtn.Size = new System.Drawing.Size(23, 22);
            this.lbrOpenBtn.Click += new System.EventHandler(this.libOpenBtn_Click);
            // 
            // lbrCloseBtn
            // 
            this.lbrCloseBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lbrCloseBtn.Image = ((System.Drawing.Image)(resources.GetObject("lbrCloseBtn.Image")));
            this.lbrCloseBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lbrCloseBtn.Name = "lbrCloseBtn";
            this.lbrCloseBtn.Size = new System.Drawing.Size(23, 22);
            this.lbrCloseBtn.Click += new System.EventHandler(this.libCloseBtn_Click);
            // 
            // lbrSaveBtn
            // 
            this.lbrSaveBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lbrSaveBtn.Image = ((System.Drawing.Image)(resources.GetObject("lbrSaveBtn.Image")));
            this.lbrSaveBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lbrSaveBtn.Name = "lbrSaveBtn";
            this.lbrSaveBtn.Size = new System.Drawing.Size(23, 22);
            this.lbrSaveBtn.Click += new System.EventHandler(this.libSaveBtn_Click);
            // 
            // lbrSaveAsBtn
            // 
            this.lbrSaveAsBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lbrSaveAsBtn.Image = ((System.Drawing.Image)(resources.GetObject("lbrSaveAsBtn.Image")));
            this.lbrSaveAsBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lbrSaveAsBtn.Name = "lbrSaveAsBtn";
            this.lbrSaveAsBtn.Size = new System.Drawing.Size(23, 22);
            this.lbrSaveAsBtn.Click += new System.EventHandler(this.libSaveAsBtn_Click);
            // 
            // lbrAddBtn
            // 
            this.lbrAddBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lbrAddBtn.Image = ((System.Drawing.Image)(resources.GetObject("lbrAddBtn.Image")));
            this.lbrAddBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lbrAddBtn.Name = "lbrAddBtn";
            this.lbrAddBtn.Size = new System.Drawing.Size(23, 22);
            this.lbrAddBtn.Click += new System.EventHandler(this.libAddBtn_Click);
            // 
            // importBtn
            // 
            this.importBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importBtn.Image = ((System.Drawing.Image)(resources.GetObject("importBtn.Image")));
            this.importBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importBtn.Name = "importBtn";
            this.importBtn.Size = new System.Drawing.Size(23, 22);
            this.importBtn.Click += new System.EventHandler(this.importBtn_Click);
            // 
            // libBtLstInfoBtn
            // 
            this.libBtLstInfoBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.libBtLstInfoBtn.Image = ((System.Drawing.Image)(resources.GetObject("libBtLstInfoBtn.Image")));
            this.libBtLstInfoBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.libBtLstInfoBtn.Name = "libBtLstInfoBtn";
            this.libBtLstInfoBtn.Size = new System.Drawing.Size(23, 22);
            this.libBtLstInfoBtn.Click += new System.EventHandler(this.libBtLstInfoBtn_Click);
            // 
            // lbrLstTv
            // 
            this.lbrLstTv.ContextMenuStrip = this.contextMenu;
            this.lbrLstTv.Location = new System.Drawing.Point(10, 71);
            this.lbrLstTv.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lbrLstTv.Name = "lbrLstTv";
            this.lbrLstTv.Size = new System.Drawing.Size(277, 341);
            this.lbrLstTv.TabIndex = 38;
            this.lbrLstTv.NodeClick += new QuavaNorSharp.Controls.AthNodeClickEventHandler(this.libLstTv_NodeClick);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addLibMenu,
            this.removeMenu,
            this.renameMenu,
            this.infoMenu,
            this.toprefMenu,
            this.testMenu});
            this.contextMenu.Name = "libContextMenu";
            this.contextMenu.Size = new System.Drawing.Size(147, 136);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.libContextMenu_Opening);
            // 
            // addLibMenu
            // 
            this.addLibMenu.Name = "addLibMenu";
            this.addLibMenu.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.addLibMenu.ShowShortcutKeys = false;
            this.addLibMenu.Size = new System.Drawing.Size(146, 22);
            this.addLibMenu.Text = "Hinzufügen";
            this.addLibMenu.Click += new System.EventHandler(this.libAddBtn_Click);
            // 
            // removeMenu
            // 
            this.removeMenu.Name = "removeMenu";
            this.removeMenu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.removeMenu.ShowShortcutKeys = false;
            this.removeMenu.Size = new System.Drawing.Size(146, 22);
            this.removeMenu.Text = "Entfernen";
            this.removeMenu.Click += new System.EventHandler(this.removeMenu_Click);
            // 
            // renameMenu
            // 
            this.renameMenu.Name = "renameMenu";
            this.renameMenu.Size = new System.Drawing.Size(146, 22);
            this.renameMenu.Text = "Umbenennen";
            this.renameMenu.Click += new System.EventHandler(this.renameMenu_Click);
            // 
            // infoMenu
            // 
            this.infoMenu.Name = "infoMenu";
            this.infoMenu.Size = new System.Drawing.Size(146, 22);
            this.infoMenu.Text = "Info...";
            this.infoMenu.Click += new System.EventHandler(this.infoMenu_Click);
            // 
            // toprefMenu
            // 
            this.toprefMenu.Name = "toprefMenu";
            this.toprefMenu.Size = new System.Drawing.Size(146, 22);
            this.toprefMenu.Text = "Ref...";
            this.toprefMenu.Click += new System.EventHandler(this.toprefMenu_Click);
            // 
            // testMenu
            // 
            this.testMenu.Name = "testMenu";
            this.testMenu.Size = new System.Drawing.Size(146, 22);
            this.testMenu.Text = "Test";
            this.testMenu.Click += new System.EventHandler(this.parmMenu_Click);
            // 
            // drawingGb
            // 
            this.drawingGb.Controls.Add(this.subtypeLbl);
            this.drawingGb.Controls.Add(this.filterChk);
            this.drawingGb.Controls.Add(this.toolStrip2);
            this.drawingGb.Controls.Add(this.dwgLstTv);
            this.drawingGb.Location = new System.Drawing.Point(12, 30);
            this.drawingGb.Name = "drawingGb";
            this.drawingGb.Size = new System.Drawing.Size(295, 426);
            this.drawingGb.TabIndex = 42;
            this.drawingGb.TabStop = false;
            this.drawingGb.Text = "Aktuelle Zeichnung";
            // 
            // subtypeLbl
            // 
            this.subtypeLbl.AutoSize = true;
            this.subtypeLbl.Location = new System.Drawing.Point(106, 50);
            this.subtypeLbl.Name = "subtypeLbl";
            this.subtypeLbl.Size = new System.Drawing.Size(44, 13);
            this.subtypeLbl.TabIndex = 1;
            this.subtypeLbl.Text = "subtype";
            // 
            // filterChk
            // 
            this.filterChk.Location = new System.Drawing.Point(10, 48);
            this.filterChk.Name = "filterChk";
            this.filterChk.Size = new System.Drawing.Size(70, 18);
            this.filterChk.TabIndex = 0;
            this.filterChk.Text = "Filter";
            this.filterChk.UseVisualStyleBackColor = true;
            this.filterChk.CheckedChanged += new System.EventHandler(this.filterChk_CheckedChanged);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportBtn,
            this.drawingBtLstInfoBtn,
            this.purgeBtn});
            this.toolStrip2.Location = new System.Drawing.Point(3, 16);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(289, 25);
            this.toolStrip2.TabIndex = 39;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // exportBtn
            // 
            this.exportBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportBtn.Image = ((System.Drawing.Image)(resources.GetObject("exportBtn.Image")));
            this.exportBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Size = new System.Drawing.Size(23, 22);
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
            // 
            // drawingBtLstInfoBtn
            // 
            this.drawingBtLstInfoBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.drawingBtLstInfoBtn.Image = ((System.Drawing.Image)(resources.GetObject("drawingBtLstInfoBtn.Image")));
            this.drawingBtLstInfoBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.drawingBtLstInfoBtn.Name = "drawingBtLstInfoBtn";
            this.drawingBtLstInfoBtn.Size = new System.Drawing.Size(23, 22);
            this.drawingBtLstInfoBtn.Click += new System.EventHandler(this.drawingBtLstInfoBtn_Click);
            // 
            // purgeBtn
            // 
            this.purgeBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.purgeBtn.Image = ((System.Drawing.Image)(resources.GetObject("purgeBtn.Image")));
            this.purgeBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.purgeBtn.Name = "purgeBtn";
            this.purgeBtn.Size = new System.Drawing.Size(23, 22);
            this.purgeBtn.Click += new System.EventHandler(this.purgeBtn_Click);
            // 
            // dwgLstTv
            // 
            this.dwgLstTv.ContextMenuStrip = this.contextMenu;
            this.dwgLstTv.Location = new System.Drawing.Point(10, 71);
            this.dwgLstTv.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.dwgLstTv.Name = "dwgLstTv";
            this.dwgLstTv.Size = new System.Drawing.Size(277, 341);
            this.dwgLstTv.TabIndex = 38;
            this.dwgLstTv.NodeClick += new QuavaNorSharp.Controls.AthNodeClickEventHandler(this.dwgLstTv_NodeClick);
            // 
            // lobjViewControl1
            // 
            this.lobjViewControl1.AutoSize = true;
            this.lobjViewControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lobjViewControl1.isValidTreeObject = false;
            this.lobjViewControl1.libtype = "";
            this.lobjViewControl1.Location = new System.Drawing.Point(313, 30);
            this.lobjViewControl1.Name = "lobjViewControl1";
            this.lobjViewControl1.Size = new System.Drawing.Size(499, 426);
            this.lobjViewControl1.TabIndex = 43;
            // 
            // ObjLibDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1120, 496);
            this.Controls.Add(this.drawingGb);
            this.Controls.Add(this.lobjViewControl1);
            this.Controls.Add(this.libGb);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjLibDlg";
            this.Text = "Baugruppenbibliothek";
            this.Controls.SetChildIndex(this.libGb, 0);
            this.Controls.SetChildIndex(this.lobjViewControl1, 0);
            this.Controls.SetChildIndex(this.drawingGb, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.libGb.ResumeLayout(false);
            this.libGb.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.drawingGb.ResumeLayout(false);
            this.drawingGb.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
        #region Initialize
        /// <summary>
        /// Initialize dialoge class.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public override void DlgInit()
        {
            // Sets a starting title. defaults replaces it with the type-specific title.
            setFormText("ath_dcl_0000_063", "Baugruppenbibliothek");
            m_helpTopic = "~_OBJ_LIB";
            m_bez = "OBJ_LIB";
            // Resource texts come before tooltips. Both run before the trees are initialized.
            setRscMAP();
            setTooltipMAP();

            // The library type read here is the key under which the filter setting is looked up.
            // It is passed to both trees.
            string libType = "";
            // init librarytype
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", "TYPE" }, ref libType);
            string libSType = "";
            // init librarySubtype
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", "SUBTYPE" }, ref libSType);
            // init filtersetting
            bool fil = false;
            // The filter is first read as a bool. If that read reports failure but reading the
            // same key as a string succeeds, the filter counts as on, whatever the text is. For
            // example, a stored text value turns it on, while a missing key leaves it off.
            if (!Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", libType, "FILTER" }, ref fil))
            {
                string fs = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", libType, "FILTER" }, ref fs))
                    fil = true;
            }

            // The drawing tree gets the type, subtype and filter, and the library tree only the
            // type. Both must be initialized before defaults, which reads their LibType and node
            // counts.
            dwgLstTv.InitForDrawing(libType, libSType, fil);
            lbrLstTv.InitForLibrary(libType);

            defaults();
        }
        /// <summary>
        /// sets the resource texts for the form
        /// </summary>
        private void setRscMAP()
        {
            // Each entry pairs a control Name with a message key and a fallback text. upd is
            // called only after all entries are added.
            RSC_MAP.Add(new CtrlResourceItem(drawingGb.Name, "ath_dcl_0000_064", "Aktuelle Zeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(filterChk.Name, "ATH_DCL_0000_158", "Filter"));

            RSC_MAP.Add(new CtrlResourceItem(libGb.Name, "ath_dcl_0000_074", "Aktuelle Bibliothek"));

            // btn_OK and btn_Cancel come from the CplForm base and are mapped together with this
            // form's own controls.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            upd("RSC", this.Controls);
        }

        /// <summary>
        /// sets the tooltip texts for the form
        /// </summary>
        private void setTooltipMAP()
        {
            exportBtn.ToolTipText = Cpl_Net.Main.msgGet("", "Export");
            // The drawing info tooltip gets "..." appended to the looked-up text. The library info
            // tooltip uses a different key and appends nothing.
            drawingBtLstInfoBtn.ToolTipText = Cpl_Net.Main.msgGet("ATH_DCL_MAT_072", "Info...") + "...";
            purgeBtn.ToolTipText = Cpl_Net.Main.msgGet("ath_dcl_0000_065", "Bereinigen");

            lbrOpenBtn.ToolTipText = Cpl_Net.Main.msgGet("ath_dcl_0000_078", "Öffnen...");
            lbrCloseBtn.ToolTipText = Cpl_Net.Main.msgGet("ath_dcl_init_115", "Schließen");
            lbrSaveBtn.ToolTipText = Cpl_Net.Main.msgGet("ath_dcl_0000_080", "Speichern");
            lbrSaveAsBtn.ToolTipText = Cpl_Net.Main.msgGet("ath_dcl_0000_081", "Speichern unter ...");
            lbrAddBtn.ToolTipText = Cpl_Net.Main.msgGet("ath_dcl_0000_079", "Hinzufügen...");
            importBtn.ToolTipText = Cpl_Net.Main.msgGet("", "Import");
            libBtLstInfoBtn.ToolTipText = Cpl_Net.Main.msgGet("ATH_DCL_MAT_072\\...", "Info...");

            // Applies the tooltip texts after every ToolStrip button has been given one.
            upd("TT", this.Controls);
        }

        /// <summary>
        /// Prepare Context Menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void libContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Menu texts are looked up again each time the menu opens, not once at startup.
            addLibMenu.Text = Cpl_Net.Main.msgGet("ath_dcl_0000_079", "Hinzufügen");
            removeMenu.Text = Cpl_Net.Main.msgGet("ath_dcl_0000_072", "Entfernen");
            renameMenu.Text = Cpl_Net.Main.msgGet("ath_dcl_0000_073", "Umbenennen");
            infoMenu.Text = "" + Cpl_Net.Main.msgGet("ATH_DCL_MAT_072", "Info...") + "...";
            toprefMenu.Text = "" + Cpl_Net.Main.msgGet("", "Ref...");
            testMenu.Text = Cpl_Net.Main.msgGet("ATH_DCL_BGR_094", "Test");
            string src = "";
            // "CUR_SRC" is read under the drawing tree's LibType key, the same key that the node
            // click handlers write.
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref src);
            addLibMenu.Visible = ("LBR" == src); // only if selected tree is libtree
        }
        private void removeMenu_Click(object sender, EventArgs e)
        {
            string src = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref src);
            // The handler is always built with the drawing tree's LibType, whichever tree is the
            // source.
            AthObjectHandler aoh = new AthObjectHandler(dwgLstTv.LibType);
            if ("DWG" == src && dwgLstTv.SelectedNode != null)
            {
                // The argument is true when the selected node has children. Nothing is removed if
                // no node is selected in the active tree.
                aoh.Remove(dwgLstTv.SelectedNode.FirstNode != null);
            }
            else if ("LBR" == src && lbrLstTv.SelectedNode != null)
                aoh.Remove(lbrLstTv.SelectedNode.FirstNode != null);
        }
        /// <summary>
        /// Renaming works only when the drawing tree is the source and has a selected node.
        /// Otherwise nothing happens.
        /// </summary>
        private void renameMenu_Click(object sender, EventArgs e)
        {
            string src = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref src);
            if ("DWG" == src && dwgLstTv.SelectedNode != null)
            {
                AthObjectsTreeControl tv = dwgLstTv;
                tv._tempName = dwgLstTv.SelectedNode.Name;
                // The tree shows the name followed by a label. The label part is cut off and kept
                // so only the bare name is edited. If Text does not start with Name, no label is kept.
                tv._tempLabel = dwgLstTv.SelectedNode.Text.StartsWith(dwgLstTv.SelectedNode.Name) ? dwgLstTv.SelectedNode.Text.Remove(0, dwgLstTv.SelectedNode.Name.Length) : "";
                // The tree is made editable before the visible text is cut down to the bare name
                // and before BeginEdit starts. For example, Name "A1" and Text "A1 [x]" give
                // _tempLabel " [x]", and the editor opens showing "A1".
                tv.treeViewEditable(true);
                dwgLstTv.SelectedNode.Text = tv._tempName; // ausblenden label
                dwgLstTv.BeginEdit();
            }
        }
        private void infoMenu_Click(object sender, EventArgs e)
        {
            string src = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref src);
            // Forwards to the matching toolbar handler, so that handler's early return during
            // defaults also applies here. A source other than "DWG" or "LBR" does nothing.
            if ("DWG" == src)
                drawingBtLstInfoBtn_Click(sender, e);
            else if ("LBR" == src)
                libBtLstInfoBtn_Click(sender, e);

        }
        private void toprefMenu_Click(object sender, EventArgs e)
        {
            string src = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref src);
            // In drawing mode the dialog gets the stored Ename. In library mode it gets a
            // reference string. For any other source, obj is left unset.
            ObjLibTopDlg topDlg = new ObjLibTopDlg();
            if ("DWG" == src)
            {
                Ename oent = new Ename();
                Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, ref oent);
                topDlg.obj = oent; // select this object
            }
            else if ("LBR" == src)
            {
                string libref = "";
                Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "LBR_NAM" }, ref libref);
                // Without a stored library reference, the FullPath of the library tree's first
                // node is used, as long as the tree has nodes.
                if (libref.Length == 0 && lbrLstTv.CountNodes() > 0)
                    libref = lbrLstTv.GetFirstNode().FullPath;
                topDlg.obj = libref; // select this object
            }
            topDlg.ShowDialog();
            // A return value of 1 means the dialog made a change, so the form is refreshed.
            if (1 == topDlg.m_ret)
                defaults();
        }
        private void parmMenu_Click(object sender, EventArgs e)
        {
            string src = "";
            // Stored parameter test data for the "BAR" or "BGR" type is cleared before each test.
            // Other types clear nothing.
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref src);
            // reset vor all parametertests
            if (dwgLstTv.LibType == "BAR")
                Cpl_Net.Main.cfgSet("*BAR_PARM*", null);
            else if (dwgLstTv.LibType == "BGR")
                Cpl_Net.Main.cfgSet("*BGR_PARM*", null);
            // object to test
            Ename oent = new Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, ref oent);
            string libref = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "LBR_NAM" }, ref libref);
            // The drawing object is tested only when the source is "DWG". Any other source value,
            // including an empty one, tests the library reference string.
            var obj = "DWG" == src ? oent as object : libref as object;
            BarParmDlg.ath_bar_parm(obj);
        }
        #endregion
        #region Button-Handler-Funktionen
        private void exportBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void drawingBtLstInfoBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            var obj = new Ename();
            // The stored drawing object is read even when no node is selected, but the dialog only
            // opens with a selection.
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, ref obj);
            var type = "";
            Cpl_Net.Main.objectType(obj, ref type);
            // True only when the object type is exactly "XRECORD". The flag is passed as the third
            // constructor argument.
            bool xr = type == "XRECORD";
            if (dwgLstTv.SelectedNode != null)
            {
                var obl = new ObjLibPieces(dwgLstTv.LibType, obj, xr, "");
                obl.ShowDialog();
            }
        }
        private void purgeBtn_Click(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // Asks for confirmation. Anything other than Yes leaves the drawing unchanged.
            DialogResult dl = MessageBox.Show(Cpl_Net.Main.msgGet("ATH_OBJ029",
                                                "Alle Baugruppen in Zeichnung entfernen"),
                                                Cpl_Net.Main.MsgBoxTitle(),
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question);
            if (DialogResult.Yes == dl)
            {
                AthObjectHandler aoh = new AthObjectHandler(dwgLstTv.LibType);
                // The tree is rebuilt only when Purge reports success. defaults isn't called here,
                // so enable states stay as they were until the next refresh.
                if (aoh.Purge(null, dwgLstTv.LibType))
                    dwgLstTv.CreateTree();
            }
        }
        /// <summary>
        /// Setzt Filter aktiv.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filterChk_CheckedChanged(object sender, EventArgs e)
        {
            // defaults sets filterChk.Checked, and changing it raises CheckedChanged. Without this
            // check, the refresh would call SetFilter again.
            if (m_defaults_is_running)
                return;
            dwgLstTv.SetFilter(filterChk.Checked);
        }
        #endregion
        #region Tree-Event-Handler-Funktionen
        private void dwgLstTv_NodeClick()
        {
            // Only drawing-object nodes count. Any other node type leaves the configuration and
            // the form unchanged.
            AthDrwTreeObject node = dwgLstTv.SelectedNode as AthDrwTreeObject;
            if (node == null)
                return;
            var en = node.GetEname();
            // The object is stored first and "DWG" is set as the source second, so defaults finds
            // both in place when it runs.
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, en);
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, "DWG");
            this.defaults();
        }
        #endregion
        #region Project-Event-Handler-Funktionen
        private void project_0_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void project_U_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void project_W_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void project_E_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void project_S_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void project_N_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void project_SW_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void project_SE_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void project_NE_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void project_NW_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void project_FULL_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void project_SWITCH_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        #endregion
        #region Lib-Event-Handler-Funktionen
        private void libOpenBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // preselect fitting libraryfile
            string libstem = lbrLstTv.GetLibraryFileName();
            // When the tree has no library file, the dialog starts in the drawing's folder, with
            // backslashes turned into forward slashes. For example, "C:\proj\" becomes "C:/proj/".
            if (libstem.Length == 0)
            {
                // autocad support local prefix folder for drawing
                libstem = (string)Cpl_Net.Main.acadGetVar("DWGPREFIX");
                libstem = libstem.Replace(@"\", "/");
            }
            // The "olbx" extension is offered only when libDwgIsTree is true.
            string pattern = cpl.libDwgIsTree() ? "olb;olbx" : "olb";
            var files = Cpl_Net.Main.dlFileSelect(Cpl_Net.Main.msgGet("ATH_OBJ027", "Öffnen"), pattern, libstem, 1728);
            // An empty result leaves the configuration and the tree untouched. Otherwise the
            // stored selections are cleared before loading, the file is recorded as current even
            // when LoadLibrary returns 0, and defaults runs before CreateTree.
            if (files.Length > 0)
            {
                // select provided first Lib-file
                var libfile = files[0];
                // set object selection blank
                Cpl_Net.Main.cfgSet("*TMP*", null);
                // reset config 
                foreach (string key in new string[] { "PROD", "SYS", "PROD_LABEL", "SYS_LABEL", "LIB" })
                    Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, key }, null);
                // create new library in memory
                var aoh = new AthObjectHandler(lbrLstTv.LibType);
                // A result of 0 only shows a warning. It doesn't stop the file from being stored
                // as current.
                if (0 == aoh.LoadLibrary(libfile))
                {
                    MessageBox.Show(Cpl_Net.Main.msgGet("ATH_OBJ028", "Keine Objekte gefunden"),
                        Cpl_Net.Main.MsgBoxTitle(),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // store operation as current
                Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "LBR" }, libfile);
                // express library change for fullnamelabel = short
                Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "LBR_CHG" }, null);
                // express library change for fullnamelabel = long
                Cpl_Net.Main.cfgSet(new object[] { "*LIB_TREE*", lbrLstTv.LibType }, null);
                // update information
                defaults();
                // assure tree is populated
                lbrLstTv.CreateTree();
            }
        }
        private void libCloseBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            AthObjectHandler aoh = new AthObjectHandler(lbrLstTv.LibType);
            // The tree is cleared and the form refreshed only when Close reports success.
            if (aoh.Close())
            {
                // delete library contents
                lbrLstTv.Clear();
                defaults();
            }
        }
        private void libSaveBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            AthObjectHandler aoh = new AthObjectHandler(lbrLstTv.LibType);
            // The refresh runs only after a successful save, so that the label and buttons show
            // the saved state.
            if (aoh.Save())
            {
                defaults();
            }
        }
        private void libSaveAsBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            AthObjectHandler aoh = new AthObjectHandler(lbrLstTv.LibType);
            // SaveAs returns a string, and a non-empty result counts as success.
            if (aoh.SaveAs().Length > 0)
            {
                defaults();
            }
        }
        private void libAddBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            AthObjectHandler aoh = new AthObjectHandler(lbrLstTv.LibType);
            // defaults runs only when Add succeeds, but the tree is rebuilt either way.
            if (aoh.Add())
            {
                defaults();
            }
            lbrLstTv.CreateTree(); // is sure that tree is filled
        }
        private void importBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void libBtLstInfoBtn_Click(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            var obj = lbrLstTv.SelectedNode;
            // GetObjectRef is called before the null check, so it may receive a null node.
            var lbr = lbrLstTv.GetObjectRef(obj);
            bool gr = false;
            if (obj != null)
            {
                // True for a node without children. Unlike the drawing handler, the third
                // constructor argument here is this leaf flag, not an XRECORD test.
                gr = (lbrLstTv.SelectedNode.FirstNode == null);
                var obl = new ObjLibPieces(lbrLstTv.LibType, lbr, gr, "");
                obl.ShowDialog();
            }
        }
        private void libLstTv_NodeClick()
        {
            string libref = "";
            // Only library-tree objects count. Any other node type returns before the source
            // changes.
            if (!(lbrLstTv.SelectedNode is AthLibTreeObject))
                return;
            if (lbrLstTv.CountNodes() > 0)
            {
                var path = lbrLstTv.GetFolderPath(lbrLstTv.SelectedNode);
                // The stored library reference is replaced only by a non-empty result. The source
                // still switches to "LBR" even when no reference was found.
                libref = Cpl_Net.Main.libRef(lbrLstTv.LibType, path);
                if (libref.Length > 0)
                    Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "LBR_NAM" }, libref);
            }
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, "LBR");
            this.defaults();
        }
        #endregion
        #region Initialize defaults dependig on work options
        /// <summary>
        /// Initialize the form depending on workoptions.
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void defaults()
        {
            // The flag is raised first so that handlers triggered by the control changes below
            // return early. It is cleared as the last step.
            m_defaults_is_running = true;
            bool fil = false;
            // The same bool-then-string filter read as in DlgInit, so a text value also counts as
            // filter on.
            if (!Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "FILTER" }, ref fil))
            {
                string fs = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "FILTER" }, ref fs))
                    fil = true;
            }
            filterChk.Checked = fil;
            filterChk.Enabled = cpl.lobjFilterp(dwgLstTv.LibType, true);

            var libtree = cpl.libDwgIsTree();
            // object to handle is in session available
            var obj = new Ename();
            // popen is true only when a drawing object is stored. Only then is a file pointer
            // opened on it.
            bool popen = Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, ref obj);
            // test for the right object type
            var fp = new DtaFilePointer();
            if (popen)
                fp = DtaFilePointer.open(DtaType.EDOC, DtaFilePointer.kReadWrite, obj);
            var libString = "";
            // The object's stored TYPE is compared with the tree type. For example, tree "BAR"
            // with object TYPE "BGR" gives hastype true, which disables removing and testing the
            // object and hides the preview.
            fp.get(new object[] { "", "TYPE" }, ref libString);
            // flag the wrong object type
            bool hastype = popen && dwgLstTv.LibType != libString;

            // check libraryfilename
            var libstring = "";
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "LBR_NAM" }, ref libstring);
            // check liberystate: adapt src 
            // testwise heal the select object restrunct from usage if necessary
            if (libstring.Length == 0 && lbrLstTv.CountNodes() > 0)
            {
                // With no stored library reference, the folder path of the library tree's first
                // node supplies one.
                var path = lbrLstTv.GetFolderPath(lbrLstTv.GetFirstNode());
                libstring = Cpl_Net.Main.libRef(lbrLstTv.LibType, path);
            }

            // The source is chosen in this order. An empty library tree gives "DWG". A non-empty
            // library tree with an empty drawing tree gives "LBR". Otherwise the stored value is
            // used, and any value other than "DWG" or "LBR" falls back to "DWG".
            var src = "";
            // libtree is empty
            if (0 == lbrLstTv.CountNodes())
                src = "DWG";
            // drawingtree is not available, libtree is available
            else if (0 < lbrLstTv.CountNodes() && 0 == dwgLstTv.CountNodes())
                src = "LBR";
            else
                Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "CUR_SRC" }, ref src);
            List<string> arr = new List<string> { "DWG", "LBR" };
            if (!arr.Contains(src))
                src = "DWG";

            // The corrected values are written back, so later handlers read the same object,
            // reference and source that this refresh used.
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", dwgLstTv.LibType, "DWG_OBJ" }, obj);
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "LBR_NAM" }, libstring);
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "CUR_SRC" }, src);

            // get library type label
            var tlabel = "";
            Cpl_Net.Main.atetypes().get(lbrLstTv.LibType, ref tlabel);
            // The message text and a space come before the type label, so tlabel is never empty
            // and the title is always replaced. The subtype label shows this text only when a
            // subtype differs from the type and the filter is on.
            tlabel = Cpl_Net.Main.msgGet("ATH_DCL_0000_063", "Baugruppenbibliothek") + " " + tlabel;
            // manipulate form title
            if (tlabel.Length > 0)
                setFormText("", tlabel);
            // set subtype and hide it  short version if no subtype available
            subtypeLbl.Text = dwgLstTv.LibSubType.Length > 0 && dwgLstTv.LibType != dwgLstTv.LibSubType && fil && tlabel.Length > 0 ? tlabel : "";
            #region object dependencies
            // refcount counts every "REF" object in the drawing, not just the selected one, and is
            // set only for the drawing source. selrefp tells whether the selection is referenced.
            int refcount = 0;
            bool selrefp = false;
            if ("DWG" == src)
            {
                if (popen)
                {
                    refcount = AthDrawingObjects.GetReferenceObjects("REF").Length;
                    selrefp = CplArray.Contains<Ename>(AthDrawingObjects.GetReferenceObjects("XREF"), obj);
                }
            }
            else if ("LBR" == src)
            {
                if (lbrLstTv.SelectedNode != null)
                    selrefp = lbrLstTv.SelectedNode.ReferencedByCount > 0; // SelectedNode != null
            }
            // The reference menu is available only when the current selection is referenced.
            toprefMenu.Enabled = selrefp;
            #endregion
            #region Drawingtree
            // switch library containing the selected document objects
            var drwlibstring = lbrLstTv.GetLibraryFileName();
            // The tree's file name is the starting value, and the stored "LBR" key is read into
            // the same variable.
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "LBR" }, ref drwlibstring);
            var libnam = System.IO.Path.GetFileName(drwlibstring);
            var ext = drwlibstring.Length > 0 ? System.IO.Path.GetExtension(drwlibstring) : "";
            // The extension check is case-sensitive. For example, "lib.olbx" counts as a library
            // file, but "lib.OLB" does not.
            bool lbrav = drwlibstring.Length > 0 && (ext == ".olb" || ext == ".olbx");

            if ("DWG" == src)
            {
                exportBtn.Enabled = popen && (lbrav && drwlibstring.Length == 0);
                // In drawing mode, removing needs an open object of the tree's type that is not
                // among the "XREF" objects, and the drawing must have no "REF" objects.
                removeMenu.Enabled = popen && !hastype && !selrefp && refcount == 0;
                // recognize change, rename or purge test
                renameMenu.Enabled = purgeBtn.Enabled = dwgLstTv.CountNodes() > 0;
                // test cpw and obl handling 
                infoMenu.Enabled = dwgLstTv.CountNodes() > 0 && ath.objLibPiecesp(dwgLstTv.LibType);
            }
            #endregion
            #region Libtree
            else
            {
                // Library mode. refcount is still 0 here, so only the reference string and selrefp
                // limit removing.
                importBtn.Enabled = libstring.Length > 0;
                renameMenu.Enabled = lbrLstTv.CountNodes() > 0;
                removeMenu.Enabled = libstring.Length > 0 && !selrefp && refcount == 0;
                // only exclude components
                var lib = lbrLstTv.SelectedNode;
                bool ngr = false;
                if (lib != null)
                    ngr = (lbrLstTv.SelectedNode.FirstNode == null); // SelectedNode != null
                // Nodes with children always allow info. Leaf nodes need objLibPiecesp to be true
                // for the type.
                infoMenu.Enabled = lbrLstTv.CountNodes() > 0 && (!ngr || ath.objLibPiecesp(lbrLstTv.LibType));
            }
            #endregion
            // button handling for olb open
            lbrOpenBtn.Enabled = lbrAddBtn.Enabled = lbrav || libstring.Length == 0;
            // button handling for olb save
            if (0 == lbrLstTv.CountNodes() && !lbrav)
                lbrSaveBtn.Enabled = false;
            else if (libtree && ext.ToUpper() == ".OLBX")
                lbrSaveBtn.Enabled = true;
            else if (!libtree && ext.ToUpper() == ".OLB")
                lbrSaveBtn.Enabled = true;
            else if (libtree && ext.ToUpper() == ".OLB")
                lbrSaveBtn.Enabled = true;
            else
                lbrSaveBtn.Enabled = false;
            // button handling for olb save as
            bool lmgr = true; // saveasp
            // lmgr is always true, so Save As and Close are enabled exactly when the library tree
            // has nodes.
            lbrSaveAsBtn.Enabled = lbrCloseBtn.Enabled = lbrLstTv.CountNodes() > 0 ? lmgr : false;
            // GetLibraryFileName is called twice, once for the test and once for the text.
            curLabel.Text = lbrLstTv.GetLibraryFileName().Length > 0 ? lbrLstTv.GetLibraryFileName() : Cpl_Net.Main.msgGet("ATH_OBJ020", "keine");

            // test button
            if ("DWG" == src)
            {
                // The pointer stays null without a drawing object. popen is tested before
                // bar_parmp in each condition, so the null pointer is never passed to it.
                DtaFilePointer libobj = null;
                if (popen)
                    libobj = DtaFilePointer.open(DtaType.EDOC, DtaFilePointer.kReadWrite, obj);
                if ("BAR" == dwgLstTv.LibType && popen && !hastype && ath.bar_parmp(libobj))
                    testMenu.Enabled = true;
                else if ("BGR" == dwgLstTv.LibType && popen && !hastype && ath.bar_parmp(libobj))
                    testMenu.Enabled = true;
                else
                    testMenu.Enabled = false;
            }
            else
            {
                // The library pointer is opened even for an empty reference, but bar_parmp is
                // called only when libstring is non-empty.
                var libobj = DtaFilePointer.open(DtaType.OLB, DtaFilePointer.kReadWrite, libstring);
                if ("BAR" == lbrLstTv.LibType && libstring.Length > 0 && ath.bar_parmp(libobj))
                    testMenu.Enabled = true;
                else if ("BGR" == lbrLstTv.LibType && libstring.Length > 0 && ath.bar_parmp(libobj))
                    testMenu.Enabled = true;
                else
                    testMenu.Enabled = false;
            }

            #region improved viewinfo settings and adaptions
            object view = null;
            // The stored view is passed through libViewDefaults and written back, so the next
            // refresh starts from the adjusted value. viewmode stays -1 unless a value is stored.
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "VIEW" }, ref view);
            view = LobjViewControl.libViewDefaults(lbrLstTv.LibType, view);
            var viewmode = -1;
            Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "VIEW_MODE" }, ref viewmode);
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", lbrLstTv.LibType, "VIEW" }, view);

            lobjViewControl1.libtype = lbrLstTv.LibType;
            // The preview loads the drawing object for the "DWG" source and the library reference
            // otherwise. It is skipped for a wrong-type object, and its image control is hidden in
            // that case.
            if (!hastype)
                lobjViewControl1.image(src == "DWG" ? obj as object : libstring as object, view, viewmode);
            lobjViewControl1.imgDp.Visible = !hastype;
            #endregion
            // finish initialization
            this.m_defaults_is_running = false;
        }
        #endregion
    }
}
