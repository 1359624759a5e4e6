/*
 * Runs a dialog for elevation objects with four tabs: objects, project, positioning settings and
 * evaluation. DlgInit sets edit flags and formats on the text boxes, builds the elevation tree
 * view into panel5 and registers localized texts. It then reopens the tab whose name is stored
 * under the *ELEVATION* MODE configuration key and runs that tab's defaults. Switching tabs stores
 * the new mode and reruns defaults0 plus the tab's own defaults; the positioning tab also shows or
 * hides prefix groups by the SUBTYPE of the active figure. Buttons and the remove menu end the
 * dialog by setting a result code in m_ret and closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;
using Point = System.Drawing.Point;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElevationDlg : CplForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Preview image; it is zoomed to its extents at the end of DlgInit and after every tab
        /// change.
        /// </summary>
        private QuavaNorSharp.Controls.CplDisplayImage imgDp;
        private CplTabControl tabControl1;
        private TabPage mainTab;
        private TabPage projectTab;
        private GroupBox gb5;
        private RadioButton drawRadio;
        private RadioButton bimRadio;
        private Label drawObjectsLbl;
        private Label bimObjectsLbl;
        private Button nbrBtn;
        private RadioButton view0Radio;
        private RadioButton view1Radio;
        private Button purgeBtn;
        private Button editBtn;
        private Button objectBtn;
        private TabPage positioningTab;
        private TabPage evaluationTab;
        private GroupBox gb1;
        private Label labelLbl;
        private ListBox bindsLb;
        private Label lbl4;
        private Label totalLbl;
        private Label totalLbl2;
        private Label totalLbl3;
        private Button addBtn;
        private Button remBtn2;
        private GroupBox gb6;
        private Label lbl9;
        private Label lbl10;
        private Label lbl11;
        private Label projectNameLbl;
        private Label offerLbl;
        private Label lotNameLbl;
        private Label projectLabelLbl;
        private Label lotLabelLbl;
        private Label lbl19;
        private Label lbl20;
        private cplTextBox positionTb;
        private cplTextBox nbrTb;
        private Label lbl23;
        private ComboBox bimPosCb;
        private Label bimNbrLbl;
        private Label LabelLbl2;
        private GroupBox gbMullion;
        private cplTextBox mullionBarPrefixTb;
        private Label lbl3;
        private cplTextBox mullionGlazingPrefixTb;
        private Label lbl5;
        private GroupBox gbTransom;
        private cplTextBox transomBarPrefixTb;
        private Label lbl8;
        private cplTextBox transomGlazingPrefixTb;
        private Label label2;
        private GroupBox gbReceptor;
        private cplTextBox receptorPrefixTb;
        private Label lbl13;
        private GroupBox gbPanel;
        private cplTextBox panelPrefixTb;
        private Label label3;
        private cplTextBox framePrefixTb;
        private Label lbl18;
        private GroupBox gbBar;
        private cplTextBox barPrefixTb;
        private Label label5;
        private cplTextBox glazingPrefixTb;
        private Label label7;
        private Button convertBtn;
        private Button mInsertBtn;
        private CplErrorMsg errorMsg;
        private CplErrorMsg errorMsg2;
        private FlowLayoutPanel flowLayoutPanel1;
        private CplFlowLayoutForPopup cplFlowLayoutForPopup1;
        private CplModalPopup cplModalPopup1;
        private Label labelLbl1;
        private Label barsLbl1;
        private Label tagsLbl1;
        private GroupBox gb8;
        private Button barOutputBtn;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem remMnu;
        private ToolStripMenuItem copyMnu;
        private ToolStripMenuItem moveMnu;
        private ToolStripMenuItem editMnu;
        private ToolStripMenuItem tagMnu;
        private CplModalPopup cplModalPopup2;
        private CplModalPopup cplModalPopup3;
        private Label labelLbl4;
        private Label tagsLbl4;
        private GroupBox gb16;
        private Button elevListBtn;
        private Label labelLbl3;
        private Label infillsLbl3;
        private Label tagsLbl3;
        private GroupBox gb10;
        private GroupBox gb11;
        private RadioButton view0Radio2;
        private RadioButton view1Radio2;
        private GroupBox gb14;
        private RadioButton singleRadio;
        private RadioButton horRadio;
        private RadioButton verRadio;
        private Button panelOutputBtn;
        private GroupBox gb12;
        private CheckBox isDimChk;
        private Button dimEditBtn;
        private GroupBox gb15;
        private Button panelListBtn;
        private GroupBox gb13;
        private CheckBox isLabelChk;
        private GroupBox gb9;
        private Button barListBtn;
        private CplErrorMsg cplErrorMsg1;
        /// <summary>
        /// Not created by the designer: DlgInit builds it, docks it to fill panel5, and attaches
        /// the shared context menu and the AfterSelect handler.
        /// </summary>
        private ElevationTreeView lstTv;
        private GroupBox groupBox1;
        private Panel panel2;
        private Panel panel1;
        private Panel panel3;
        private Button applyBtn;
        private Button resetBtn;
        private CplModalPopup cplModalPopup4;
        private Button frontSchemeInsertBtn;
        private CplModalPopup cplModalPopup5;
        private Label labelLbl5;
        private GroupBox groupBox2;
        private Button bgrListBtn;
        private Label tagsLbl5;
        /// <summary>
        /// Host panel for lstTv; DlgInit sizes it to the width of gb5 and stops it above the purge
        /// button.
        /// </summary>
        private Panel panel5;

        public ElevationDlg()
        {
            // m_isInitialized is set only after InitializeComponent has returned, so it marks a
            // fully built control set.
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            // The form title comes from a message key, with German fallback text; m_helpTopic and
            // m_bez are set alongside it.
            this.setFormText("ATH_CS_BIM_007", "Einsatzelement");
            this.m_helpTopic = "~_ELEVATION";

            this.m_bez = "ELEVATION";

            this.setRscMAP();


            // One editProp object is passed to every box, and only its type is changed between
            // calls. So flag keeps the value 71 from nbrTb onward, including for all the later
            // string boxes.
            var editProp = new cplEditProp();
            editProp.type = cplTextBox.type.kString;
            this.positionTb.setEditFlags(editProp);
            editProp.type = cplTextBox.type.kInt;
            editProp.flag = 71;
            this.nbrTb.setEditFlags(editProp);
            // The same format object cfg is applied to every text box, so all of them share one
            // display format.
            var cfg = (lFormat)getFormat();
            foreach (var ctrl in new cplTextBox[] { this.positionTb, this.nbrTb }) ctrl.setFormat(cfg);

            editProp.type = cplTextBox.type.kString;
            this.mullionBarPrefixTb.setEditFlags(editProp);
            this.mullionGlazingPrefixTb.setEditFlags(editProp);
            this.transomBarPrefixTb.setEditFlags(editProp);
            this.transomGlazingPrefixTb.setEditFlags(editProp);
            this.receptorPrefixTb.setEditFlags(editProp);
            this.panelPrefixTb.setEditFlags(editProp);
            this.framePrefixTb.setEditFlags(editProp);
            // The mullion, transom, receptor, panel and frame prefix boxes take the string edit
            // flags and the shared format here; the bar and glazing prefixes follow below.
            foreach (var ctrl in new cplTextBox[]
                     {
                         this.mullionBarPrefixTb,
                         this.mullionGlazingPrefixTb,
                         transomBarPrefixTb,
                         transomGlazingPrefixTb,
                         receptorPrefixTb,
                         panelPrefixTb,
                         framePrefixTb
                     })
                ctrl.setFormat(cfg);

            editProp.type = cplTextBox.type.kString;
            this.barPrefixTb.setEditFlags(editProp);
            this.glazingPrefixTb.setEditFlags(editProp);
            this.panelPrefixTb.setEditFlags(editProp);
            foreach (var ctrl in new cplTextBox[] { this.barPrefixTb, this.glazingPrefixTb, this.panelPrefixTb })
                ctrl.setFormat(cfg);
            
            editProp.type = cplTextBox.type.kString;
            this.panelPrefixTb.setEditFlags(editProp);
            foreach (var ctrl in new cplTextBox[] { this.panelPrefixTb})
                ctrl.setFormat(cfg);

            
            // The tree must exist before panel5 can host it and before createTree fills it;
            // updateLayout later reads its _treeMap.
            lstTv = new ElevationTreeView();
            lstTv.Location = new Point(0, 0);
            lstTv.Name = "treeView1";
            lstTv.Size = new System.Drawing.Size(10, 10);
            lstTv.TabIndex = 16;
            lstTv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.lstTv_AfterSelect);
            lstTv.ContextMenuStrip = contextMenuStrip1;
            lstTv.Dock = System.Windows.Forms.DockStyle.Fill;

            panel5.Width = gb5.Width;
            // The height leaves a 20-pixel gap above the purge button. For example, with panel5 at
            // Y=40 and purgeBtn at Y=300, the height is 300-40-20=240.
            panel5.Height = (this.purgeBtn.Location.Y-this.panel5.Location.Y)-20;
            this.panel5.Controls.Add(lstTv);
            
            // The tree is filled, the current item is checked and every node is expanded after
            // docking, so the first display shows the whole hierarchy.
            lstTv.createTree();
            lstTv.chkCurrentItem();
            lstTv.ExpandAll();

            
            var mode = "";
            // The stored mode picks the starting tab. mode is preset empty, and both empty and
            // MAIN select the main tab; any other unrecognised value leaves the tab selection as
            // it was.
            Main.cfgGet(new object[] { "*ELEVATION*", "MODE" }, ref mode);
            // defaults0 and mainDefaults always run first, whatever the stored mode; the project,
            // positioning and evaluation branches then add their own defaults.
            this.defaults0();
            this.mainDefaults();
            if (mode == "MAIN" || mode == "")
                this.tabControl1.SelectedTab = this.mainTab;
            else if (mode == "PROJECT")
            {
                this.tabControl1.SelectedTab = this.projectTab; this.projectDefaults();
            }
            else if (mode == "POSITIONING")
            {
                this.tabControl1.SelectedTab = this.positioningTab;
                this.positioningDefaults();
            }
            else if (mode == "EVALUATION")
            {
                this.tabControl1.SelectedTab = this.evaluationTab;
                this.evaluationDefaults();
            }

            // After the tab and defaults are set, the preview is zoomed so the current content
            // fits.
            imgDp.zoomExtents();
        }

        /// <summary>
        /// Chooses which prefix groups the positioning tab shows from the SUBTYPE of one tree
        /// entry, picked by the index stored under *ELEVATION* ACT. The figure is opened
        /// read/write, read, and closed again before any control is touched. The layout changes
        /// only while the positioning tab is selected, and only for the subtypes FRONT, ELEM and
        /// LOGI_ELEM; any other subtype leaves visibility as it was.
        /// </summary>
        private void updateLayout()
        {
            var coIndex = 0;
            Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref coIndex);
            // The tree map values are copied into an array so they can be indexed in the order
            // Values enumerates them.
            Ename[] entSet = new Ename[lstTv._treeMap.Values.Count];
            lstTv._treeMap.Values.CopyTo(entSet, 0);
            var ent = new Ename();
            // The index is checked against the array length. For example, ACT=2 with three entries
            // picks the third, but with two entries 2 is not less than 2, so ent stays an empty
            // Ename.
            if (entSet != null && entSet.Length > coIndex)
                ent = entSet[coIndex];
            var obj = new DtaFilePointer();
            // A figure is opened only for a non-empty entry; otherwise obj stays the freshly
            // constructed pointer.
            if(!Ename.isNullOrEmpty(ent))
                obj=DtaFilePointer.open(DtaType.FIGURE, DtaFilePointer.kReadWrite, ent);
            // subType is preset to LOGI_ELEM before the SUBTYPE read.
            var subType = "LOGI_ELEM";
            obj.get(new object[]{"", "SUBTYPE"}, ref subType);
            
            
            DtaFilePointer.close(ref obj);
            if (this.tabControl1.SelectedTab == this.positioningTab)
            {
                // FRONT shows the mullion, transom and receptor groups and hides the bar group. It
                // also relabels the panel group's two boxes as fill and insert-element prefixes.
                if (subType == "FRONT")
                {
                    this.gbMullion.Visible = true;
                    this.gbTransom.Visible = true;
                    this.gbReceptor.Visible = true;
                    this.gbBar.Visible = false;
                    this.barPrefixTb.Visible = this.label5.Visible = false;
                    this.glazingPrefixTb.Visible = this.label7.Visible = false;
                    this.gbPanel.Visible = true;
                    this.panelPrefixTb.Visible = this.label3.Visible = true;
                    this.framePrefixTb.Visible = this.lbl18.Visible = true;
                    this.label3.Text = Main.msgGet("ATH_FRONT_309", "Prefix Füllung");
                    this.lbl18.Text = Main.msgGet("ATH_FRONT_310", "Prefix Einsatzelement");
                }
                else if(subType=="ELEM")
                {
                    this.gbMullion.Visible = false;
                    this.gbTransom.Visible = false;
                    this.gbReceptor.Visible = false;
                    this.gbBar.Visible = true;
                    this.barPrefixTb.Visible = this.label5.Visible = true;
                    this.glazingPrefixTb.Visible = this.label7.Visible = true;
                    this.gbPanel.Visible = true;
                    this.panelPrefixTb.Visible = this.label3.Visible = true;
                    this.framePrefixTb.Visible = this.lbl18.Visible = false;
                    this.lbl18.Visible = false;
                }
                else if (subType == "LOGI_ELEM")
                {
                    this.gbMullion.Visible = false;
                    this.gbTransom.Visible = false;
                    this.gbReceptor.Visible = false;
                    this.gbBar.Visible = true;
                    this.barPrefixTb.Visible = this.label5.Visible = true;
                    this.glazingPrefixTb.Visible = this.label7.Visible = false;
                    this.gbPanel.Visible = true;
                    this.panelPrefixTb.Visible = this.label3.Visible = true;
                    this.framePrefixTb.Visible = this.lbl18.Visible = false;
                    this.lbl18.Visible = false;
                }
            }
        }
        /// <summary>
        /// Registers, for each control, a message key and its fallback German text. The closing
        /// upd("RSC", Controls) call then applies them, so every registration must come before that
        /// call.
        /// </summary>
        private void setRscMAP()
        {
            // A key carrying a suffix after the backslash matches a fallback that ends in the same
            // suffix, such as " <" or "...".
            RSC_MAP.Add(new CtrlResourceItem(this.convertBtn.Name, "ATH_CS_BIM_001\\ <", "Umwandeln <"));
            RSC_MAP.Add(new CtrlResourceItem(this.objectBtn.Name, "ATH_BIM_017\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_CS_BIM_002", "Schliessen"));
            RSC_MAP.Add(new CtrlResourceItem(this.mainTab.Name, "ATH_BIM_030", "Objekte"));
            RSC_MAP.Add(new CtrlResourceItem(this.purgeBtn.Name, "ATH_BIM_007", "Bereinigen"));
            RSC_MAP.Add(new CtrlResourceItem(this.editBtn.Name, "ATH_BIM_011\\...", "Bearbeiten ..."));
            RSC_MAP.Add(new CtrlResourceItem(this.gb5.Name, "ATH_BIM_013", "Einfügen"));
            RSC_MAP.Add(new CtrlResourceItem(this.drawRadio.Name, "ATH_BIM_002", "Fertigungszeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(this.bimRadio.Name, "ATH_BIM_003", "CAD-Position"));
            RSC_MAP.Add(new CtrlResourceItem(this.view0Radio.Name, "ATH_BIM_014", "Innenansicht"));
            RSC_MAP.Add(new CtrlResourceItem(this.view1Radio.Name, "ATH_BIM_015", "Aussenansicht"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_BIM_013", "Einfügen"));
            RSC_MAP.Add(new CtrlResourceItem(this.mInsertBtn.Name, "ATH_BIM_016\\...", "Mehrfach..."));
            RSC_MAP.Add(new CtrlResourceItem(this.projectTab.Name, "ATH_BIM_031", "Projekt"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_BUILD_049", "Zuordnung"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl4.Name, "ATH_BUILD_038", "Gesamt:"));
            RSC_MAP.Add(new CtrlResourceItem(this.totalLbl2.Name, "ATH_CS_BIM_013", "Total\\:"));
            RSC_MAP.Add(new CtrlResourceItem(this.addBtn.Name, "ATH_STAIR_134", "Hinzu"));
            RSC_MAP.Add(new CtrlResourceItem(this.remBtn2.Name, "ATH_STAIR_135", "Entf"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb6.Name, "ATH_DCL_ST3D_564", "Zuordnung"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl9.Name, "ATH_BUILD_023", "Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl10.Name, "ATH_BUILD_009", "Angebot"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl11.Name, "ATH_BUILD_033", "Teilauftrag"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl19.Name, "ATH_BUILD_050", "Position"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl20.Name, "ATH_BUILD_051", "Stückzahl"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl23.Name, "ATH_BIM_039", "CAD-Positionen"));
            RSC_MAP.Add(new CtrlResourceItem(this.positioningTab.Name, "ATH_BIM_032", "Einstellungen"));
            RSC_MAP.Add(new CtrlResourceItem(this.groupBox1.Name, "ATH_FRONT_306", "Positionierung"));
            RSC_MAP.Add(new CtrlResourceItem(this.gbMullion.Name, "ATH_FRONT_002", "Pfosten"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl3.Name, "ATH_FRONT_307", "Prefix Stabbaugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl5.Name, "ATH_FRONT_308", "Prefix Verglasung"));
            RSC_MAP.Add(new CtrlResourceItem(this.gbTransom.Name, "ATH_FRONT_003", "Riegel"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl8.Name, "ATH_FRONT_307", "Prefix Stabbaugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(this.label2.Name, "ATH_FRONT_308", "Prefix Verglasung"));
            RSC_MAP.Add(new CtrlResourceItem(this.gbReceptor.Name, "ATH_FRONT_177", "Wandanschlussprofil"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl13.Name, "ATH_FRONT_307", "Prefix Stabbaugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(this.gbPanel.Name, "ATH_FRONT_044", "Füllung"));
            RSC_MAP.Add(new CtrlResourceItem(this.label3.Name, "ATH_FRONT_309", "Prefix Füllung"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl18.Name, "ATH_FRONT_310", "Prefix Einsatzelement"));
            RSC_MAP.Add(new CtrlResourceItem(this.gbBar.Name, "ATH_BIM_036", "Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem(this.label5.Name, "ATH_FRONT_307", "Prefix Stabbaugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(this.label7.Name, "ATH_FRONT_308", "Prefix Verglasung"));
            RSC_MAP.Add(new CtrlResourceItem(this.applyBtn.Name, "ATH_BIM_043", "Anwenden"));
            RSC_MAP.Add(new CtrlResourceItem(this.resetBtn.Name, "ATH_BIM_044", "Reset"));
            RSC_MAP.Add(new CtrlResourceItem(this.evaluationTab.Name, "ATH_BIM_033", "Auswertung"));
            // This entry and a few below are keyed by a literal name instead of a field's Name
            // property.
            RSC_MAP.Add(new CtrlResourceItem("barBtn", "ATH_BIM_036", "Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb8.Name, "ATH_BIM_027", "Auszug"));
            RSC_MAP.Add(new CtrlResourceItem(this.barOutputBtn.Name, "ATH_BIM_027\\...", "Auszug..."));
            RSC_MAP.Add(new CtrlResourceItem(this.gb9.Name, "ATH_BIM_034", "Liste"));
            RSC_MAP.Add(new CtrlResourceItem(this.barListBtn.Name, "ATH_BIM_034\\...", "Liste..."));
            RSC_MAP.Add(new CtrlResourceItem("panelBtn", "ATH_BIM_005", "Füllungen"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb10.Name, "ATH_BIM_027", "Auszug"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb11.Name, "ATH_BIM_022", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem(this.view0Radio2.Name, "ATH_BIM_021", "Raumseite"));
            RSC_MAP.Add(new CtrlResourceItem(this.view1Radio2.Name, "ATH_BIM_020", "Wetterseite"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb12.Name, "ATH_BIM_024", "Bemaßung"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb13.Name, "ATH_BIM_025", "Beschriftung"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb14.Name, "ATH_BIM_026", "Anordnung"));
            RSC_MAP.Add(new CtrlResourceItem(this.singleRadio.Name, "ATH_LOGI_123", "Einzeln"));
            RSC_MAP.Add(new CtrlResourceItem(this.horRadio.Name, "ATH_LOGI_124", "Horizontal"));
            RSC_MAP.Add(new CtrlResourceItem(this.verRadio.Name, "ATH_LOGI_125", "Vertikal"));
            RSC_MAP.Add(new CtrlResourceItem(this.panelOutputBtn.Name, "ATH_BIM_027\\...", "Auszug..."));
            RSC_MAP.Add(new CtrlResourceItem(this.gb15.Name, "ATH_BIM_034", "Liste"));
            RSC_MAP.Add(new CtrlResourceItem(this.panelListBtn.Name, "ATH_BIM_034\\...", "Liste..."));
            RSC_MAP.Add(new CtrlResourceItem("bgrBtn", "ATH_CS_BIM_009", "Baugruppen"));
            RSC_MAP.Add(new CtrlResourceItem(this.groupBox2.Name, "ATH_BIM_034", "Liste"));
            RSC_MAP.Add(new CtrlResourceItem(this.bgrListBtn.Name, "ATH_BIM_034\\ >", "Liste >"));
            RSC_MAP.Add(new CtrlResourceItem("elevationBtn", "ATH_BIM_042", "Elevations"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb16.Name, "ATH_BIM_034", "Liste"));
            RSC_MAP.Add(new CtrlResourceItem(this.elevListBtn.Name, "ATH_BIM_034\\ >", "Liste >"));
            RSC_MAP.Add(new CtrlResourceItem("frontSchemeBtn", "QUAVANOR3D_100", "Positionsmodell"));
            RSC_MAP.Add(new CtrlResourceItem(this.frontSchemeInsertBtn.Name, "ATH_BIM_013\\ >", "Einfügen >"));
            this.upd("RSC", this.Controls);
        }

        /// <summary>
        /// Runs each time the tree's context menu opens, so the item texts are refreshed from the
        /// message table every time. The object stored under *ELEVATION* OBJ is opened only when
        /// that configuration read reports success. All five items are enabled together, and only
        /// when the object's TYPE is ELEVATION; otherwise they are shown disabled. The menu itself
        /// is never cancelled.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            this.remMnu.Text = Main.msgGet("ATH_BIM_008", "Entfernen");
            this.copyMnu.Text = Main.msgGet("ATH_BIM_009", "Kopieren");
            this.moveMnu.Text = Main.msgGet("ATH_BIM_010", "Schieben");
            this.editMnu.Text = Main.msgGet("ATH_BIM_011", "Bearbeiten") + " ...";
            this.tagMnu.Text = Main.msgGet("ATH_BIM_012", "Kennung") + " ...";
            Ename ent = new Ename();
            
            var res=Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref ent);
            var obj = new DtaFilePointer();
            if(res)
                obj = DtaFilePointer.open(DtaType.FIGURE, DtaFilePointer.kReadWrite, ent);

            var type = "";
            obj.get(new object[] { "", "TYPE" }, ref type);
            remMnu.Enabled = editMnu.Enabled = copyMnu.Enabled = moveMnu.Enabled = tagMnu.Enabled =
                (type == "ELEVATION");
            DtaFilePointer.close(ref obj);
        }
        #region EVENTS

        /// <summary>
        /// Saves the chosen tab as the MODE value so the next DlgInit reopens it, then reruns the
        /// shared and tab-specific defaults. It returns at once while defaults0 is running, which
        /// keeps programmatic updates from re-entering this handler.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            if (this.tabControl1.SelectedTab == this.mainTab)
            {
                Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "MAIN");
                this.defaults0();
                this.mainDefaults();
            }
            else if (tabControl1.SelectedTab == projectTab)
            {
                Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "PROJECT");
                this.defaults0();
                this.projectDefaults();
            }
            else if (tabControl1.SelectedTab == positioningTab)
            {
                // The positioning layout is updated before the mode is stored and before
                // positioningDefaults runs, so those defaults work on the group visibility that
                // fits the active figure's subtype.
                updateLayout();
                Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "POSITIONING");
                this.defaults0();
                this.positioningDefaults();
            }
            else if (tabControl1.SelectedTab == evaluationTab)
            {
                Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "EVALUATION");
                this.defaults0();
                this.evaluationDefaults();
            }
            // The zoom runs after every tab change, including a selection that matches none of the
            // four tabs.
            imgDp.zoomExtents();
        }

        /// <summary>
        /// Ends the dialog with result code 2; the ignore check stops a click made during defaults0
        /// from closing it.
        /// </summary>
        private void convertBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            this.m_ret = 2;
            this.Close();
        }

        /// <summary>
        /// Ends the dialog with result code 11, under the same guard as the convert button.
        /// </summary>
        private void objectBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            this.m_ret = 11;
            this.Close();
        }

        #endregion

        /// <summary>
        /// Sets the state shared by all tabs: which action buttons are enabled and whether the
        /// evaluation tab can be used. While it runs, m_defaults_is_running is true, so the guarded
        /// handlers ignore control events it triggers. The flag is cleared only at the end.
        /// </summary>
        private void defaults0()
        {
            this.m_defaults_is_running = true;
            // convertBtn
            {
                var ents = new Ename[0];
                // The front and element entities are gathered into one array. For example, zero
                // fronts and two elements give a length of 2, which enables the button.
                ents = CplArray.Append(ents, Main.buildFrontAll());
                ents = CplArray.Append(ents, Main.elemAll());
                this.convertBtn.Enabled = ents.Length != 0;
            }
            // objectBtn
            this.objectBtn.Enabled = Main.objDictDir("CPL_BIM").Length > 1;

            // appl is preset to ATH before the read, and only the value SCC disables the
            // evaluation tab.
            var appl = "ATH";
            Main.cfgGet("*APPL*", ref appl);
            this.evaluationTab.Enabled = appl != "SCC";

            this.tabControl1.Refresh();
            this.m_defaults_is_running = false;
        }
        /// <summary>
        /// A new tree selection runs the tree's action, then refreshes the main tab so it matches
        /// the newly selected item.
        /// </summary>
        private void lstTv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_defaults_is_running) return;
            this.lstTv.action();
            this.mainDefaults();
        }

        /// <summary>
        /// Asks a yes/no question first. Only Yes records result code 3 and closes the dialog; No
        /// leaves everything unchanged.
        /// </summary>
        private void remMnu_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            if (System.Windows.Forms.MessageBox.Show(
                    Main.msgGet("ATH_BIM_060", "Alle Objekte löschen"),
                    Main.MsgBoxTitle(),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) ==
                DialogResult.Yes)
            {
                this.m_ret = 3;
                Close();
            }
        }
    }
}
