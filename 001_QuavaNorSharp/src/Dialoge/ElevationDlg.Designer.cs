using System;
using System.Drawing;
using System.Windows.Forms;

using QuavaNorSharp.Controls;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// elevation definition
    /// </summary>
    public partial class ElevationDlg : CplForm
    {
        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElevationDlg));
			imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
			tabControl1 = new QuavaNorSharp.Controls.CplTabControl();
			mainTab = new TabPage();
			panel5 = new Panel();
			gb5 = new GroupBox();
			panel2 = new Panel();
			bimRadio = new RadioButton();
			drawRadio = new RadioButton();
			panel1 = new Panel();
			view0Radio = new RadioButton();
			view1Radio = new RadioButton();
			mInsertBtn = new Button();
			errorMsg = new QuavaNorSharp.Controls.CplErrorMsg();
			errorMsg2 = new QuavaNorSharp.Controls.CplErrorMsg();
			drawObjectsLbl = new Label();
			bimObjectsLbl = new Label();
			nbrBtn = new Button();
			purgeBtn = new Button();
			editBtn = new Button();
			projectTab = new TabPage();
			gb1 = new GroupBox();
			labelLbl = new Label();
			bindsLb = new ListBox();
			lbl4 = new Label();
			totalLbl = new Label();
			totalLbl2 = new Label();
			totalLbl3 = new Label();
			addBtn = new Button();
			remBtn2 = new Button();
			gb6 = new GroupBox();
			lbl9 = new Label();
			lbl10 = new Label();
			lbl11 = new Label();
			projectNameLbl = new Label();
			offerLbl = new Label();
			lotNameLbl = new Label();
			projectLabelLbl = new Label();
			lotLabelLbl = new Label();
			lbl19 = new Label();
			lbl20 = new Label();
			positionTb = new QuavaNorSharp.Controls.cplTextBox();
			nbrTb = new QuavaNorSharp.Controls.cplTextBox();
			lbl23 = new Label();
			bimPosCb = new ComboBox();
			bimNbrLbl = new Label();
			positioningTab = new TabPage();
			groupBox1 = new GroupBox();
			flowLayoutPanel1 = new FlowLayoutPanel();
			LabelLbl2 = new Label();
			gbMullion = new GroupBox();
			mullionBarPrefixTb = new QuavaNorSharp.Controls.cplTextBox();
			lbl3 = new Label();
			mullionGlazingPrefixTb = new QuavaNorSharp.Controls.cplTextBox();
			lbl5 = new Label();
			gbTransom = new GroupBox();
			transomBarPrefixTb = new QuavaNorSharp.Controls.cplTextBox();
			lbl8 = new Label();
			transomGlazingPrefixTb = new QuavaNorSharp.Controls.cplTextBox();
			label2 = new Label();
			gbReceptor = new GroupBox();
			receptorPrefixTb = new QuavaNorSharp.Controls.cplTextBox();
			lbl13 = new Label();
			gbBar = new GroupBox();
			barPrefixTb = new QuavaNorSharp.Controls.cplTextBox();
			label5 = new Label();
			glazingPrefixTb = new QuavaNorSharp.Controls.cplTextBox();
			label7 = new Label();
			gbPanel = new GroupBox();
			panelPrefixTb = new QuavaNorSharp.Controls.cplTextBox();
			label3 = new Label();
			framePrefixTb = new QuavaNorSharp.Controls.cplTextBox();
			lbl18 = new Label();
			panel3 = new Panel();
			applyBtn = new Button();
			resetBtn = new Button();
			evaluationTab = new TabPage();
			cplFlowLayoutForPopup1 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
			cplModalPopup1 = new CplModalPopup();
			cplErrorMsg1 = new CplErrorMsg();
			gb9 = new GroupBox();
			barListBtn = new Button();
			labelLbl1 = new Label();
			gb8 = new GroupBox();
			barOutputBtn = new Button();
			barsLbl1 = new Label();
			tagsLbl1 = new Label();
			cplModalPopup2 = new CplModalPopup();
			labelLbl3 = new Label();
			infillsLbl3 = new Label();
			tagsLbl3 = new Label();
			gb10 = new GroupBox();
			gb11 = new GroupBox();
			view0Radio2 = new RadioButton();
			view1Radio2 = new RadioButton();
			gb14 = new GroupBox();
			singleRadio = new RadioButton();
			horRadio = new RadioButton();
			verRadio = new RadioButton();
			panelOutputBtn = new Button();
			gb12 = new GroupBox();
			isDimChk = new CheckBox();
			dimEditBtn = new Button();
			gb15 = new GroupBox();
			panelListBtn = new Button();
			gb13 = new GroupBox();
			isLabelChk = new CheckBox();
			cplModalPopup5 = new CplModalPopup();
			labelLbl5 = new Label();
			groupBox2 = new GroupBox();
			bgrListBtn = new Button();
			tagsLbl5 = new Label();
			cplModalPopup3 = new CplModalPopup();
			labelLbl4 = new Label();
			gb16 = new GroupBox();
			elevListBtn = new Button();
			tagsLbl4 = new Label();
			cplModalPopup4 = new CplModalPopup();
			frontSchemeInsertBtn = new Button();
			contextMenuStrip1 = new ContextMenuStrip(components);
			remMnu = new ToolStripMenuItem();
			copyMnu = new ToolStripMenuItem();
			moveMnu = new ToolStripMenuItem();
			editMnu = new ToolStripMenuItem();
			tagMnu = new ToolStripMenuItem();
			objectBtn = new Button();
			convertBtn = new Button();
			panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)imgDp).BeginInit();
			tabControl1.SuspendLayout();
			mainTab.SuspendLayout();
			gb5.SuspendLayout();
			panel2.SuspendLayout();
			panel1.SuspendLayout();
			projectTab.SuspendLayout();
			gb1.SuspendLayout();
			gb6.SuspendLayout();
			positioningTab.SuspendLayout();
			groupBox1.SuspendLayout();
			flowLayoutPanel1.SuspendLayout();
			gbMullion.SuspendLayout();
			gbTransom.SuspendLayout();
			gbReceptor.SuspendLayout();
			gbBar.SuspendLayout();
			gbPanel.SuspendLayout();
			panel3.SuspendLayout();
			evaluationTab.SuspendLayout();
			cplFlowLayoutForPopup1.SuspendLayout();
			cplModalPopup1.InternalGroupBox.SuspendLayout();
			cplModalPopup1.SuspendLayout();
			gb9.SuspendLayout();
			gb8.SuspendLayout();
			cplModalPopup2.InternalGroupBox.SuspendLayout();
			cplModalPopup2.SuspendLayout();
			gb10.SuspendLayout();
			gb11.SuspendLayout();
			gb14.SuspendLayout();
			gb12.SuspendLayout();
			gb15.SuspendLayout();
			gb13.SuspendLayout();
			cplModalPopup5.InternalGroupBox.SuspendLayout();
			cplModalPopup5.SuspendLayout();
			groupBox2.SuspendLayout();
			cplModalPopup3.InternalGroupBox.SuspendLayout();
			cplModalPopup3.SuspendLayout();
			gb16.SuspendLayout();
			cplModalPopup4.InternalGroupBox.SuspendLayout();
			cplModalPopup4.SuspendLayout();
			contextMenuStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// panel4
			// 
			panel4.Location = new System.Drawing.Point(519, 589);
			panel4.Size = new System.Drawing.Size(331, 24);
			panel4.TabIndex = 0;
			// 
			// btn_OK
			// 
			btn_OK.Location = new System.Drawing.Point(246, 91);
			btn_OK.Size = new System.Drawing.Size(120, 23);
			btn_OK.Text = "Einfügen";
			// 
			// btn_Cancel
			// 
			btn_Cancel.Location = new System.Drawing.Point(122, 2);
			btn_Cancel.Size = new System.Drawing.Size(100, 23);
			btn_Cancel.Text = "Schliessen";
			// 
			// btn_Help
			// 
			btn_Help.Location = new System.Drawing.Point(224, 2);
			btn_Help.Size = new System.Drawing.Size(100, 23);
			// 
			// imgDp
			// 
			imgDp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			imgDp.BackColor = SystemColors.Control;
			imgDp.Cursor = Cursors.Default;
			imgDp.Location = new System.Drawing.Point(12, 37);
			imgDp.Name = "imgDp";
			imgDp.Size = new System.Drawing.Size(419, 517);
			imgDp.TabIndex = 1;
			imgDp.TabStop = false;
			// 
			// tabControl1
			// 
			tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			tabControl1.Controls.Add(mainTab);
			tabControl1.Controls.Add(projectTab);
			tabControl1.Controls.Add(positioningTab);
			tabControl1.Controls.Add(evaluationTab);
			tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
			tabControl1.Location = new System.Drawing.Point(437, 15);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new System.Drawing.Size(406, 539);
			tabControl1.TabIndex = 2;
			tabControl1.SelectedIndexChanged += new System.EventHandler(tabControl1_SelectedIndexChanged);
			// 
			// mainTab
			// 
			mainTab.Controls.Add(panel5);
			mainTab.Controls.Add(gb5);
			mainTab.Controls.Add(purgeBtn);
			mainTab.Controls.Add(editBtn);
			mainTab.Controls.Add(errorMsg2);
			mainTab.Location = new System.Drawing.Point(4, 22);
			mainTab.Name = "mainTab";
			mainTab.Padding = new System.Windows.Forms.Padding(3);
			mainTab.Size = new System.Drawing.Size(372, 513);
			mainTab.TabIndex = 0;
			mainTab.Text = "Objekte";
			mainTab.UseVisualStyleBackColor = true;
			// 
			// panel5
			// 
			panel5.Location = new System.Drawing.Point(14, 22);
			panel5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			panel5.Name = "panel5";
			panel5.Size = new System.Drawing.Size(558, 302);
			panel5.TabIndex = 16;
			// 
			// gb5
			// 
			gb5.Controls.Add(panel2);
			gb5.Controls.Add(panel1);
			gb5.Controls.Add(btn_OK);
			gb5.Controls.Add(mInsertBtn);
			gb5.Controls.Add(errorMsg);
			gb5.Controls.Add(drawObjectsLbl);
			gb5.Controls.Add(bimObjectsLbl);
			gb5.Controls.Add(nbrBtn);
			gb5.Location = new System.Drawing.Point(14, 217);
			gb5.Name = "gb5";
			gb5.Size = new System.Drawing.Size(372, 162);
			gb5.TabIndex = 9;
			gb5.TabStop = false;
			gb5.Text = "Einfügen";
			gb5.Controls.SetChildIndex(nbrBtn, 0);
			gb5.Controls.SetChildIndex(bimObjectsLbl, 0);
			gb5.Controls.SetChildIndex(drawObjectsLbl, 0);
			gb5.Controls.SetChildIndex(errorMsg, 0);
			gb5.Controls.SetChildIndex(mInsertBtn, 0);
			gb5.Controls.SetChildIndex(btn_OK, 0);
			gb5.Controls.SetChildIndex(panel1, 0);
			gb5.Controls.SetChildIndex(panel2, 0);
			// 
			// panel2
			// 
			panel2.Controls.Add(bimRadio);
			panel2.Controls.Add(drawRadio);
			panel2.Location = new System.Drawing.Point(6, 15);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(360, 25);
			panel2.TabIndex = 17;
			// 
			// bimRadio
			// 
			bimRadio.AutoSize = true;
			bimRadio.Location = new System.Drawing.Point(197, 4);
			bimRadio.Name = "bimRadio";
			bimRadio.Size = new System.Drawing.Size(87, 17);
			bimRadio.TabIndex = 1;
			bimRadio.Text = "CAD-Position";
			bimRadio.Click += new System.EventHandler(bimRadio_Click);
			// 
			// drawRadio
			// 
			drawRadio.AutoSize = true;
			drawRadio.Location = new System.Drawing.Point(11, 4);
			drawRadio.Name = "drawRadio";
			drawRadio.Size = new System.Drawing.Size(123, 17);
			drawRadio.TabIndex = 0;
			drawRadio.Text = "Fertigungszeichnung";
			drawRadio.Click += new System.EventHandler(drawRadio_Click);
			// 
			// panel1
			// 
			panel1.Controls.Add(view0Radio);
			panel1.Controls.Add(view1Radio);
			panel1.Location = new System.Drawing.Point(3, 87);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(239, 27);
			panel1.TabIndex = 16;
			// 
			// view0Radio
			// 
			view0Radio.Location = new System.Drawing.Point(14, 7);
			view0Radio.Name = "view0Radio";
			view0Radio.Size = new System.Drawing.Size(100, 17);
			view0Radio.TabIndex = 7;
			view0Radio.Text = "Innenansicht";
			view0Radio.Click += new System.EventHandler(view0Radio_Click);
			// 
			// view1Radio
			// 
			view1Radio.Location = new System.Drawing.Point(120, 7);
			view1Radio.Name = "view1Radio";
			view1Radio.Size = new System.Drawing.Size(100, 17);
			view1Radio.TabIndex = 8;
			view1Radio.Text = "Aussenansicht";
			view1Radio.Click += new System.EventHandler(view1Radio_Click);
			// 
			// mInsertBtn
			// 
			mInsertBtn.Location = new System.Drawing.Point(246, 120);
			mInsertBtn.Name = "mInsertBtn";
			mInsertBtn.Size = new System.Drawing.Size(120, 23);
			mInsertBtn.TabIndex = 15;
			mInsertBtn.Text = "Mehrfach...";
			mInsertBtn.Click += new System.EventHandler(mInsertBtn_Click);
			// 
			// errorMsg
			// 
			errorMsg.AutoSize = true;
			errorMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			errorMsg.Location = new System.Drawing.Point(13, 62);
			errorMsg.Name = "errorMsg";
			errorMsg.Size = new System.Drawing.Size(35, 29);
			errorMsg.TabIndex = 9;
			// 
			// errorMsg2
			// 
			errorMsg2.AutoSize = true;
			errorMsg2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			errorMsg2.Location = new System.Drawing.Point(10, 480);
			errorMsg2.Name = "errorMsg2";
			errorMsg2.Size = new System.Drawing.Size(35, 29);
			// 
			// drawObjectsLbl
			// 
			drawObjectsLbl.AutoSize = true;
			drawObjectsLbl.Location = new System.Drawing.Point(17, 43);
			drawObjectsLbl.Name = "drawObjectsLbl";
			drawObjectsLbl.Size = new System.Drawing.Size(70, 13);
			drawObjectsLbl.TabIndex = 2;
			drawObjectsLbl.Text = "draw_objects";
			// 
			// bimObjectsLbl
			// 
			bimObjectsLbl.AutoSize = true;
			bimObjectsLbl.Location = new System.Drawing.Point(203, 43);
			bimObjectsLbl.Name = "bimObjectsLbl";
			bimObjectsLbl.Size = new System.Drawing.Size(63, 13);
			bimObjectsLbl.TabIndex = 3;
			bimObjectsLbl.Text = "bim_objects";
			// 
			// nbrBtn
			// 
			nbrBtn.Location = new System.Drawing.Point(323, 62);
			nbrBtn.Name = "nbrBtn";
			nbrBtn.Size = new System.Drawing.Size(43, 23);
			nbrBtn.TabIndex = 4;
			nbrBtn.Text = "=";
			nbrBtn.Click += new System.EventHandler(nbrBtn_Click);
			// 
			// purgeBtn
			// 
			purgeBtn.Location = new System.Drawing.Point(140, 188);
			purgeBtn.Name = "purgeBtn";
			purgeBtn.Size = new System.Drawing.Size(120, 23);
			purgeBtn.TabIndex = 11;
			purgeBtn.Text = "Bereinigen";
			purgeBtn.Click += new System.EventHandler(purgeBtn_Click);
			// 
			// editBtn
			// 
			editBtn.Location = new System.Drawing.Point(266, 188);
			editBtn.Name = "editBtn";
			editBtn.Size = new System.Drawing.Size(120, 23);
			editBtn.TabIndex = 15;
			editBtn.Text = "Bearbeiten ...";
			editBtn.Click += new System.EventHandler(editBtn_Click);
			// 
			// projectTab
			// 
			projectTab.Controls.Add(gb1);
			projectTab.Controls.Add(gb6);
			projectTab.Location = new System.Drawing.Point(4, 22);
			projectTab.Name = "projectTab";
			projectTab.Padding = new System.Windows.Forms.Padding(3);
			projectTab.Size = new System.Drawing.Size(398, 513);
			projectTab.TabIndex = 1;
			projectTab.Text = "Projekt";
			projectTab.UseVisualStyleBackColor = true;
			// 
			// gb1
			// 
			gb1.Controls.Add(labelLbl);
			gb1.Controls.Add(bindsLb);
			gb1.Controls.Add(lbl4);
			gb1.Controls.Add(totalLbl);
			gb1.Controls.Add(totalLbl2);
			gb1.Controls.Add(totalLbl3);
			gb1.Controls.Add(addBtn);
			gb1.Controls.Add(remBtn2);
			gb1.Location = new System.Drawing.Point(9, 6);
			gb1.Name = "gb1";
			gb1.Size = new System.Drawing.Size(376, 188);
			gb1.TabIndex = 2;
			gb1.TabStop = false;
			gb1.Text = "Zuordnung";
			// 
			// labelLbl
			// 
			labelLbl.AutoSize = true;
			labelLbl.Location = new System.Drawing.Point(8, 15);
			labelLbl.Name = "labelLbl";
			labelLbl.Size = new System.Drawing.Size(29, 13);
			labelLbl.TabIndex = 0;
			labelLbl.Text = "label";
			// 
			// bindsLb
			// 
			bindsLb.Location = new System.Drawing.Point(8, 34);
			bindsLb.Name = "bindsLb";
			bindsLb.Size = new System.Drawing.Size(353, 95);
			bindsLb.TabIndex = 1;
			bindsLb.SelectedIndexChanged += new System.EventHandler(bindsLb_SelectedIndexChanged);
			// 
			// lbl4
			// 
			lbl4.AutoSize = true;
			lbl4.Location = new System.Drawing.Point(20, 145);
			lbl4.Name = "lbl4";
			lbl4.Size = new System.Drawing.Size(46, 13);
			lbl4.TabIndex = 2;
			lbl4.Text = "Gesamt:";
			// 
			// totalLbl
			// 
			totalLbl.AutoSize = true;
			totalLbl.Location = new System.Drawing.Point(126, 145);
			totalLbl.Name = "totalLbl";
			totalLbl.Size = new System.Drawing.Size(13, 13);
			totalLbl.TabIndex = 3;
			totalLbl.Text = "1";
			// 
			// totalLbl2
			// 
			totalLbl2.AutoSize = true;
			totalLbl2.Location = new System.Drawing.Point(20, 164);
			totalLbl2.Name = "totalLbl2";
			totalLbl2.Size = new System.Drawing.Size(46, 13);
			totalLbl2.TabIndex = 2;
			totalLbl2.Text = "Total:";
			// 
			// totalLbl3
			// 
			totalLbl3.AutoSize = true;
			totalLbl3.Location = new System.Drawing.Point(126, 164);
			totalLbl3.Name = "totalLbl3";
			totalLbl3.Size = new System.Drawing.Size(13, 13);
			totalLbl3.TabIndex = 3;
			totalLbl3.Text = "1";
			// 
			// addBtn
			// 
			addBtn.Location = new System.Drawing.Point(165, 140);
			addBtn.Name = "addBtn";
			addBtn.Size = new System.Drawing.Size(100, 23);
			addBtn.TabIndex = 4;
			addBtn.Text = "Hinzu";
			addBtn.Click += new System.EventHandler(addBtn_Click);
			// 
			// remBtn2
			// 
			remBtn2.Location = new System.Drawing.Point(270, 140);
			remBtn2.Name = "remBtn2";
			remBtn2.Size = new System.Drawing.Size(100, 23);
			remBtn2.TabIndex = 5;
			remBtn2.Text = "Entf";
			remBtn2.Click += new System.EventHandler(remBtn2_Click);
			// 
			// gb6
			// 
			gb6.Controls.Add(lbl9);
			gb6.Controls.Add(lbl10);
			gb6.Controls.Add(lbl11);
			gb6.Controls.Add(projectNameLbl);
			gb6.Controls.Add(offerLbl);
			gb6.Controls.Add(lotNameLbl);
			gb6.Controls.Add(projectLabelLbl);
			gb6.Controls.Add(lotLabelLbl);
			gb6.Controls.Add(lbl19);
			gb6.Controls.Add(lbl20);
			gb6.Controls.Add(positionTb);
			gb6.Controls.Add(nbrTb);
			gb6.Controls.Add(lbl23);
			gb6.Controls.Add(bimPosCb);
			gb6.Controls.Add(bimNbrLbl);
			gb6.Location = new System.Drawing.Point(6, 200);
			gb6.Name = "gb6";
			gb6.Size = new System.Drawing.Size(379, 181);
			gb6.TabIndex = 3;
			gb6.TabStop = false;
			gb6.Text = "Zuordnung";
			// 
			// lbl9
			// 
			lbl9.AutoSize = true;
			lbl9.Location = new System.Drawing.Point(12, 20);
			lbl9.Name = "lbl9";
			lbl9.Size = new System.Drawing.Size(41, 13);
			lbl9.TabIndex = 0;
			lbl9.Text = "Auftrag";
			// 
			// lbl10
			// 
			lbl10.AutoSize = true;
			lbl10.Location = new System.Drawing.Point(12, 39);
			lbl10.Name = "lbl10";
			lbl10.Size = new System.Drawing.Size(47, 13);
			lbl10.TabIndex = 1;
			lbl10.Text = "Angebot";
			// 
			// lbl11
			// 
			lbl11.AutoSize = true;
			lbl11.Location = new System.Drawing.Point(11, 58);
			lbl11.Name = "lbl11";
			lbl11.Size = new System.Drawing.Size(57, 13);
			lbl11.TabIndex = 2;
			lbl11.Text = "Teilauftrag";
			// 
			// projectNameLbl
			// 
			projectNameLbl.AutoSize = true;
			projectNameLbl.Location = new System.Drawing.Point(122, 20);
			projectNameLbl.Name = "projectNameLbl";
			projectNameLbl.Size = new System.Drawing.Size(39, 13);
			projectNameLbl.TabIndex = 3;
			projectNameLbl.Text = "project";
			// 
			// offerLbl
			// 
			offerLbl.AutoSize = true;
			offerLbl.Location = new System.Drawing.Point(122, 39);
			offerLbl.Name = "offerLbl";
			offerLbl.Size = new System.Drawing.Size(39, 13);
			offerLbl.TabIndex = 4;
			offerLbl.Text = "project";
			// 
			// lotNameLbl
			// 
			lotNameLbl.AutoSize = true;
			lotNameLbl.Location = new System.Drawing.Point(122, 58);
			lotNameLbl.Name = "lotNameLbl";
			lotNameLbl.Size = new System.Drawing.Size(18, 13);
			lotNameLbl.TabIndex = 5;
			lotNameLbl.Text = "lot";
			// 
			// projectLabelLbl
			// 
			projectLabelLbl.AutoSize = true;
			projectLabelLbl.Location = new System.Drawing.Point(225, 20);
			projectLabelLbl.Name = "projectLabelLbl";
			projectLabelLbl.Size = new System.Drawing.Size(29, 13);
			projectLabelLbl.TabIndex = 6;
			projectLabelLbl.Text = "label";
			// 
			// lotLabelLbl
			// 
			lotLabelLbl.AutoSize = true;
			lotLabelLbl.Location = new System.Drawing.Point(225, 58);
			lotLabelLbl.Name = "lotLabelLbl";
			lotLabelLbl.Size = new System.Drawing.Size(29, 13);
			lotLabelLbl.TabIndex = 8;
			lotLabelLbl.Text = "label";
			// 
			// lbl19
			// 
			lbl19.AutoSize = true;
			lbl19.Location = new System.Drawing.Point(12, 118);
			lbl19.Name = "lbl19";
			lbl19.Size = new System.Drawing.Size(44, 13);
			lbl19.TabIndex = 9;
			lbl19.Text = "Position";
			// 
			// lbl20
			// 
			lbl20.AutoSize = true;
			lbl20.Location = new System.Drawing.Point(12, 144);
			lbl20.Name = "lbl20";
			lbl20.Size = new System.Drawing.Size(54, 13);
			lbl20.TabIndex = 10;
			lbl20.Text = "Stückzahl";
			// 
			// positionTb
			// 
			positionTb.Location = new System.Drawing.Point(111, 114);
			positionTb.Name = "positionTb";
			positionTb.Size = new System.Drawing.Size(65, 20);
			positionTb.TabIndex = 11;
			positionTb.Validating += new System.ComponentModel.CancelEventHandler(positionTb_Validating);
			// 
			// nbrTb
			// 
			nbrTb.Location = new System.Drawing.Point(111, 141);
			nbrTb.Name = "nbrTb";
			nbrTb.Size = new System.Drawing.Size(65, 20);
			nbrTb.TabIndex = 12;
			nbrTb.Validating += new System.ComponentModel.CancelEventHandler(nbrTb_Validating);
			// 
			// lbl23
			// 
			lbl23.AutoSize = true;
			lbl23.Location = new System.Drawing.Point(186, 118);
			lbl23.Name = "lbl23";
			lbl23.Size = new System.Drawing.Size(81, 13);
			lbl23.TabIndex = 13;
			lbl23.Text = "CAD-Positionen";
			// 
			// bimPosCb
			// 
			bimPosCb.DropDownStyle = ComboBoxStyle.DropDownList;
			bimPosCb.Location = new System.Drawing.Point(273, 114);
			bimPosCb.Name = "bimPosCb";
			bimPosCb.Size = new System.Drawing.Size(100, 21);
			bimPosCb.TabIndex = 14;
			bimPosCb.SelectedIndexChanged += new System.EventHandler(bimPosCb_SelectedIndexChanged);
			// 
			// bimNbrLbl
			// 
			bimNbrLbl.AutoSize = true;
			bimNbrLbl.Location = new System.Drawing.Point(275, 144);
			bimNbrLbl.Name = "bimNbrLbl";
			bimNbrLbl.Size = new System.Drawing.Size(23, 13);
			bimNbrLbl.TabIndex = 15;
			bimNbrLbl.Text = "bim";
			// 
			// positioningTab
			// 
			positioningTab.Controls.Add(groupBox1);
			positioningTab.Location = new System.Drawing.Point(4, 22);
			positioningTab.Name = "positioningTab";
			positioningTab.Padding = new System.Windows.Forms.Padding(3);
			positioningTab.Size = new System.Drawing.Size(398, 513);
			positioningTab.TabIndex = 2;
			positioningTab.Text = "Einstellungen";
			positioningTab.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			groupBox1.Controls.Add(flowLayoutPanel1);
			groupBox1.Location = new System.Drawing.Point(6, 6);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(383, 459);
			groupBox1.TabIndex = 39;
			groupBox1.TabStop = false;
			groupBox1.Text = "Positionierung";
			// 
			// flowLayoutPanel1
			// 
			flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			flowLayoutPanel1.Controls.Add(LabelLbl2);
			flowLayoutPanel1.Controls.Add(gbMullion);
			flowLayoutPanel1.Controls.Add(gbTransom);
			flowLayoutPanel1.Controls.Add(gbReceptor);
			flowLayoutPanel1.Controls.Add(gbBar);
			flowLayoutPanel1.Controls.Add(gbPanel);
			flowLayoutPanel1.Controls.Add(panel3);
			flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			flowLayoutPanel1.Location = new System.Drawing.Point(6, 18);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			flowLayoutPanel1.Size = new System.Drawing.Size(371, 477);
			flowLayoutPanel1.TabIndex = 15;
			// 
			// LabelLbl2
			// 
			LabelLbl2.AutoSize = true;
			LabelLbl2.Location = new System.Drawing.Point(3, 0);
			LabelLbl2.Name = "LabelLbl2";
			LabelLbl2.Size = new System.Drawing.Size(29, 13);
			LabelLbl2.TabIndex = 5;
			LabelLbl2.Text = "label";
			// 
			// gbMullion
			// 
			gbMullion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			gbMullion.AutoSize = true;
			gbMullion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			gbMullion.Controls.Add(mullionBarPrefixTb);
			gbMullion.Controls.Add(lbl3);
			gbMullion.Controls.Add(mullionGlazingPrefixTb);
			gbMullion.Controls.Add(lbl5);
			gbMullion.Location = new System.Drawing.Point(3, 16);
			gbMullion.Name = "gbMullion";
			gbMullion.Size = new System.Drawing.Size(363, 85);
			gbMullion.TabIndex = 6;
			gbMullion.TabStop = false;
			gbMullion.Text = "Pfosten";
			// 
			// mullionBarPrefixTb
			// 
			mullionBarPrefixTb.Location = new System.Drawing.Point(20, 20);
			mullionBarPrefixTb.Name = "mullionBarPrefixTb";
			mullionBarPrefixTb.Size = new System.Drawing.Size(100, 20);
			mullionBarPrefixTb.TabIndex = 0;
			mullionBarPrefixTb.Validating += new System.ComponentModel.CancelEventHandler(mullionBarPrefixTb_Validating);
			// 
			// lbl3
			// 
			lbl3.Location = new System.Drawing.Point(126, 20);
			lbl3.Name = "lbl3";
			lbl3.Size = new System.Drawing.Size(231, 13);
			lbl3.TabIndex = 1;
			lbl3.Text = "Prefix Stabbaugruppe";
			// 
			// mullionGlazingPrefixTb
			// 
			mullionGlazingPrefixTb.Location = new System.Drawing.Point(20, 46);
			mullionGlazingPrefixTb.Name = "mullionGlazingPrefixTb";
			mullionGlazingPrefixTb.Size = new System.Drawing.Size(100, 20);
			mullionGlazingPrefixTb.TabIndex = 2;
			mullionGlazingPrefixTb.Validating += new System.ComponentModel.CancelEventHandler(mullionGlazingPrefixTb_Validating);
			// 
			// lbl5
			// 
			lbl5.Location = new System.Drawing.Point(126, 46);
			lbl5.Name = "lbl5";
			lbl5.Size = new System.Drawing.Size(231, 13);
			lbl5.TabIndex = 3;
			lbl5.Text = "Prefix Verglasung";
			// 
			// gbTransom
			// 
			gbTransom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			gbTransom.AutoSize = true;
			gbTransom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			gbTransom.Controls.Add(transomBarPrefixTb);
			gbTransom.Controls.Add(lbl8);
			gbTransom.Controls.Add(transomGlazingPrefixTb);
			gbTransom.Controls.Add(label2);
			gbTransom.Location = new System.Drawing.Point(3, 107);
			gbTransom.Name = "gbTransom";
			gbTransom.Size = new System.Drawing.Size(363, 85);
			gbTransom.TabIndex = 7;
			gbTransom.TabStop = false;
			gbTransom.Text = "Riegel";
			// 
			// transomBarPrefixTb
			// 
			transomBarPrefixTb.Location = new System.Drawing.Point(20, 20);
			transomBarPrefixTb.Name = "transomBarPrefixTb";
			transomBarPrefixTb.Size = new System.Drawing.Size(100, 20);
			transomBarPrefixTb.TabIndex = 0;
			transomBarPrefixTb.Validating += new System.ComponentModel.CancelEventHandler(transomBarPrefixTb_Validating);
			// 
			// lbl8
			// 
			lbl8.Location = new System.Drawing.Point(126, 20);
			lbl8.Name = "lbl8";
			lbl8.Size = new System.Drawing.Size(231, 13);
			lbl8.TabIndex = 1;
			lbl8.Text = "Prefix Stabbaugruppe";
			// 
			// transomGlazingPrefixTb
			// 
			transomGlazingPrefixTb.Location = new System.Drawing.Point(20, 46);
			transomGlazingPrefixTb.Name = "transomGlazingPrefixTb";
			transomGlazingPrefixTb.Size = new System.Drawing.Size(100, 20);
			transomGlazingPrefixTb.TabIndex = 2;
			transomGlazingPrefixTb.Validating += new System.ComponentModel.CancelEventHandler(transomGlazingPrefixTb_Validating);
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(126, 46);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(231, 13);
			label2.TabIndex = 3;
			label2.Text = "Prefix Verglasung";
			// 
			// gbReceptor
			// 
			gbReceptor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			gbReceptor.AutoSize = true;
			gbReceptor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			gbReceptor.Controls.Add(receptorPrefixTb);
			gbReceptor.Controls.Add(lbl13);
			gbReceptor.Location = new System.Drawing.Point(3, 198);
			gbReceptor.Name = "gbReceptor";
			gbReceptor.Size = new System.Drawing.Size(363, 59);
			gbReceptor.TabIndex = 8;
			gbReceptor.TabStop = false;
			gbReceptor.Text = "Wandanschlussprofil";
			// 
			// receptorPrefixTb
			// 
			receptorPrefixTb.Location = new System.Drawing.Point(20, 20);
			receptorPrefixTb.Name = "receptorPrefixTb";
			receptorPrefixTb.Size = new System.Drawing.Size(100, 20);
			receptorPrefixTb.TabIndex = 0;
			receptorPrefixTb.Validating += new System.ComponentModel.CancelEventHandler(receptorPrefixTb_Validating);
			// 
			// lbl13
			// 
			lbl13.Location = new System.Drawing.Point(126, 20);
			lbl13.Name = "lbl13";
			lbl13.Size = new System.Drawing.Size(231, 13);
			lbl13.TabIndex = 1;
			lbl13.Text = "Prefix Stabbaugruppe";
			// 
			// gbBar
			// 
			gbBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			gbBar.AutoSize = true;
			gbBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			gbBar.Controls.Add(barPrefixTb);
			gbBar.Controls.Add(label5);
			gbBar.Controls.Add(glazingPrefixTb);
			gbBar.Controls.Add(label7);
			gbBar.Location = new System.Drawing.Point(3, 263);
			gbBar.Name = "gbBar";
			gbBar.Size = new System.Drawing.Size(363, 85);
			gbBar.TabIndex = 11;
			gbBar.TabStop = false;
			gbBar.Text = "Stäbe";
			// 
			// barPrefixTb
			// 
			barPrefixTb.Location = new System.Drawing.Point(20, 20);
			barPrefixTb.Name = "barPrefixTb";
			barPrefixTb.Size = new System.Drawing.Size(100, 20);
			barPrefixTb.TabIndex = 0;
			barPrefixTb.Validating += new System.ComponentModel.CancelEventHandler(barPrefixTb_Validating);
			// 
			// label5
			// 
			label5.Location = new System.Drawing.Point(126, 20);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(231, 13);
			label5.TabIndex = 1;
			label5.Text = "Prefix Stabbaugruppe";
			// 
			// glazingPrefixTb
			// 
			glazingPrefixTb.Location = new System.Drawing.Point(20, 46);
			glazingPrefixTb.Name = "glazingPrefixTb";
			glazingPrefixTb.Size = new System.Drawing.Size(100, 20);
			glazingPrefixTb.TabIndex = 2;
			glazingPrefixTb.Validating += new System.ComponentModel.CancelEventHandler(glazingPrefixTb_Validating);
			// 
			// label7
			// 
			label7.Location = new System.Drawing.Point(126, 46);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(231, 13);
			label7.TabIndex = 3;
			label7.Text = "Prefix Verglasung";
			// 
			// gbPanel
			// 
			gbPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			gbPanel.AutoSize = true;
			gbPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			gbPanel.Controls.Add(panelPrefixTb);
			gbPanel.Controls.Add(label3);
			gbPanel.Controls.Add(framePrefixTb);
			gbPanel.Controls.Add(lbl18);
			gbPanel.Location = new System.Drawing.Point(3, 354);
			gbPanel.Name = "gbPanel";
			gbPanel.Size = new System.Drawing.Size(363, 85);
			gbPanel.TabIndex = 9;
			gbPanel.TabStop = false;
			gbPanel.Text = "Füllung";
			// 
			// panelPrefixTb
			// 
			panelPrefixTb.Location = new System.Drawing.Point(20, 20);
			panelPrefixTb.Name = "panelPrefixTb";
			panelPrefixTb.Size = new System.Drawing.Size(100, 20);
			panelPrefixTb.TabIndex = 0;
			panelPrefixTb.Validating += new System.ComponentModel.CancelEventHandler(panelPrefixTb_Validating);
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(126, 20);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(231, 13);
			label3.TabIndex = 1;
			label3.Text = "Prefix Fuellung";
			// 
			// framePrefixTb
			// 
			framePrefixTb.Location = new System.Drawing.Point(20, 46);
			framePrefixTb.Name = "framePrefixTb";
			framePrefixTb.Size = new System.Drawing.Size(100, 20);
			framePrefixTb.TabIndex = 2;
			framePrefixTb.Validating += new System.ComponentModel.CancelEventHandler(framePrefixTb_Validating);
			// 
			// lbl18
			// 
			lbl18.Location = new System.Drawing.Point(126, 46);
			lbl18.Name = "lbl18";
			lbl18.Size = new System.Drawing.Size(231, 13);
			lbl18.TabIndex = 3;
			lbl18.Text = "Prefix Einsatzelement";
			// 
			// panel3
			// 
			panel3.Controls.Add(applyBtn);
			panel3.Controls.Add(resetBtn);
			panel3.Location = new System.Drawing.Point(372, 3);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(368, 30);
			panel3.TabIndex = 39;
			// 
			// applyBtn
			// 
			applyBtn.Location = new System.Drawing.Point(163, 3);
			applyBtn.Name = "applyBtn";
			applyBtn.Size = new System.Drawing.Size(100, 23);
			applyBtn.TabIndex = 6;
			applyBtn.Text = "Anwenden";
			applyBtn.Click += new System.EventHandler(applyBtn_Click);
			// 
			// resetBtn
			// 
			resetBtn.Location = new System.Drawing.Point(268, 3);
			resetBtn.Name = "resetBtn";
			resetBtn.Size = new System.Drawing.Size(100, 23);
			resetBtn.TabIndex = 7;
			resetBtn.Text = "Reset";
			resetBtn.Click += new System.EventHandler(resetBtn_Click);
			// 
			// evaluationTab
			// 
			evaluationTab.Controls.Add(cplFlowLayoutForPopup1);
			evaluationTab.Location = new System.Drawing.Point(4, 22);
			evaluationTab.Name = "evaluationTab";
			evaluationTab.Padding = new System.Windows.Forms.Padding(3);
			evaluationTab.Size = new System.Drawing.Size(398, 513);
			evaluationTab.TabIndex = 3;
			evaluationTab.Text = "Auswertung";
			evaluationTab.UseVisualStyleBackColor = true;
			// 
			// cplFlowLayoutForPopup1
			// 
			cplFlowLayoutForPopup1.Controls.Add(cplModalPopup1);
			cplFlowLayoutForPopup1.Controls.Add(cplModalPopup2);
			cplFlowLayoutForPopup1.Controls.Add(cplModalPopup5);
			cplFlowLayoutForPopup1.Controls.Add(cplModalPopup3);
			cplFlowLayoutForPopup1.Controls.Add(cplModalPopup4);
			cplFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			cplFlowLayoutForPopup1.Location = new System.Drawing.Point(6, 6);
			cplFlowLayoutForPopup1.Name = "cplFlowLayoutForPopup1";
			cplFlowLayoutForPopup1.Size = new System.Drawing.Size(386, 504);
			cplFlowLayoutForPopup1.TabIndex = 0;
			// 
			// cplModalPopup1
			// 
			cplModalPopup1.AutoSize = true;
			cplModalPopup1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			cplModalPopup1.BackColor = Color.Transparent;
			cplModalPopup1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			cplModalPopup1.InternalButton.Image = (Image)resources.GetObject("cplModalPopup1.InternalButton.Image");
			cplModalPopup1.InternalButton.ImageAlign = ContentAlignment.MiddleRight;
			cplModalPopup1.InternalButton.Location = new System.Drawing.Point(3, 0);
			cplModalPopup1.InternalButton.Name = "InternalButton";
			cplModalPopup1.InternalButton.Size = new System.Drawing.Size(373, 23);
			cplModalPopup1.InternalButton.TabIndex = 0;
			cplModalPopup1.InternalButton.Tag = "barBtn";
			cplModalPopup1.InternalButton.Text = "Stäbe";
			cplModalPopup1.InternalButton.UseVisualStyleBackColor = true;
			cplModalPopup1.InternalButton.Click += new System.EventHandler(cplModalPopup1_InternalButton_Click);
			// 
			// cplModalPopup1.InternalGroupBox
			// 
			cplModalPopup1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			cplModalPopup1.InternalGroupBox.Controls.Add(cplErrorMsg1);
			cplModalPopup1.InternalGroupBox.Controls.Add(gb9);
			cplModalPopup1.InternalGroupBox.Controls.Add(labelLbl1);
			cplModalPopup1.InternalGroupBox.Controls.Add(gb8);
			cplModalPopup1.InternalGroupBox.Controls.Add(barsLbl1);
			cplModalPopup1.InternalGroupBox.Controls.Add(tagsLbl1);
			cplModalPopup1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
			cplModalPopup1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			cplModalPopup1.InternalGroupBox.Name = "InternalGroupBox";
			cplModalPopup1.InternalGroupBox.Size = new System.Drawing.Size(373, 194);
			cplModalPopup1.InternalGroupBox.TabIndex = 1;
			cplModalPopup1.InternalGroupBox.TabStop = false;
			cplModalPopup1.InternalGroupBox.Visible = false;
			cplModalPopup1.Location = new System.Drawing.Point(3, 3);
			cplModalPopup1.Name = "cplModalPopup1";
			cplModalPopup1.Size = new System.Drawing.Size(380, 223);
			cplModalPopup1.TabIndex = 0;
			// 
			// cplErrorMsg1
			// 
			cplErrorMsg1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			cplErrorMsg1.Location = new System.Drawing.Point(16, 166);
			cplErrorMsg1.Name = "cplErrorMsg1";
			cplErrorMsg1.Size = new System.Drawing.Size(181, 31);
			cplErrorMsg1.TabIndex = 11;
			// 
			// gb9
			// 
			gb9.Controls.Add(barListBtn);
			gb9.Location = new System.Drawing.Point(16, 119);
			gb9.Name = "gb9";
			gb9.Size = new System.Drawing.Size(343, 46);
			gb9.TabIndex = 10;
			gb9.TabStop = false;
			gb9.Text = "Liste";
			// 
			// barListBtn
			// 
			barListBtn.Location = new System.Drawing.Point(228, 15);
			barListBtn.Name = "barListBtn";
			barListBtn.Size = new System.Drawing.Size(100, 23);
			barListBtn.TabIndex = 0;
			barListBtn.Text = "Liste ...";
			barListBtn.Click += new System.EventHandler(barListBtn_Click);
			// 
			// labelLbl1
			// 
			labelLbl1.AutoSize = true;
			labelLbl1.Location = new System.Drawing.Point(13, 12);
			labelLbl1.Name = "labelLbl1";
			labelLbl1.Size = new System.Drawing.Size(29, 13);
			labelLbl1.TabIndex = 5;
			labelLbl1.Text = "label";
			// 
			// gb8
			// 
			gb8.Controls.Add(barOutputBtn);
			gb8.Location = new System.Drawing.Point(16, 70);
			gb8.Name = "gb8";
			gb8.Size = new System.Drawing.Size(343, 46);
			gb8.TabIndex = 9;
			gb8.TabStop = false;
			gb8.Text = "Auszug";
			// 
			// barOutputBtn
			// 
			barOutputBtn.Location = new System.Drawing.Point(228, 14);
			barOutputBtn.Name = "barOutputBtn";
			barOutputBtn.Size = new System.Drawing.Size(100, 23);
			barOutputBtn.TabIndex = 0;
			barOutputBtn.Text = "Auszug ...";
			barOutputBtn.Click += new System.EventHandler(barOutputBtn_Click);
			// 
			// barsLbl1
			// 
			barsLbl1.AutoSize = true;
			barsLbl1.Location = new System.Drawing.Point(13, 31);
			barsLbl1.Name = "barsLbl1";
			barsLbl1.Size = new System.Drawing.Size(27, 13);
			barsLbl1.TabIndex = 6;
			barsLbl1.Text = "bars";
			// 
			// tagsLbl1
			// 
			tagsLbl1.AutoSize = true;
			tagsLbl1.Location = new System.Drawing.Point(13, 50);
			tagsLbl1.Name = "tagsLbl1";
			tagsLbl1.Size = new System.Drawing.Size(27, 13);
			tagsLbl1.TabIndex = 7;
			tagsLbl1.Text = "tags";
			// 
			// cplModalPopup2
			// 
			cplModalPopup2.AutoSize = true;
			cplModalPopup2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			cplModalPopup2.BackColor = Color.Transparent;
			cplModalPopup2.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			cplModalPopup2.InternalButton.Image = (Image)resources.GetObject("cplModalPopup2.InternalButton.Image");
			cplModalPopup2.InternalButton.ImageAlign = ContentAlignment.MiddleRight;
			cplModalPopup2.InternalButton.Location = new System.Drawing.Point(3, 0);
			cplModalPopup2.InternalButton.Name = "InternalButton";
			cplModalPopup2.InternalButton.Size = new System.Drawing.Size(373, 23);
			cplModalPopup2.InternalButton.TabIndex = 0;
			cplModalPopup2.InternalButton.Tag = "panelBtn";
			cplModalPopup2.InternalButton.Text = "Füllungen";
			cplModalPopup2.InternalButton.UseVisualStyleBackColor = true;
			cplModalPopup2.InternalButton.Click += new System.EventHandler(cplModalPopup2_InternalButton_Click);
			// 
			// cplModalPopup2.InternalGroupBox
			// 
			cplModalPopup2.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			cplModalPopup2.InternalGroupBox.Controls.Add(labelLbl3);
			cplModalPopup2.InternalGroupBox.Controls.Add(infillsLbl3);
			cplModalPopup2.InternalGroupBox.Controls.Add(tagsLbl3);
			cplModalPopup2.InternalGroupBox.Controls.Add(gb10);
			cplModalPopup2.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
			cplModalPopup2.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			cplModalPopup2.InternalGroupBox.Name = "InternalGroupBox";
			cplModalPopup2.InternalGroupBox.Size = new System.Drawing.Size(373, 338);
			cplModalPopup2.InternalGroupBox.TabIndex = 1;
			cplModalPopup2.InternalGroupBox.TabStop = false;
			cplModalPopup2.InternalGroupBox.Visible = false;
			cplModalPopup2.Location = new System.Drawing.Point(389, 3);
			cplModalPopup2.Name = "cplModalPopup2";
			cplModalPopup2.Size = new System.Drawing.Size(380, 367);
			cplModalPopup2.TabIndex = 1;
			// 
			// labelLbl3
			// 
			labelLbl3.AutoSize = true;
			labelLbl3.Location = new System.Drawing.Point(13, 12);
			labelLbl3.Name = "labelLbl3";
			labelLbl3.Size = new System.Drawing.Size(29, 13);
			labelLbl3.TabIndex = 5;
			labelLbl3.Text = "label";
			// 
			// infillsLbl3
			// 
			infillsLbl3.AutoSize = true;
			infillsLbl3.Location = new System.Drawing.Point(13, 31);
			infillsLbl3.Name = "infillsLbl3";
			infillsLbl3.Size = new System.Drawing.Size(29, 13);
			infillsLbl3.TabIndex = 6;
			infillsLbl3.Text = "infills";
			// 
			// tagsLbl3
			// 
			tagsLbl3.AutoSize = true;
			tagsLbl3.Location = new System.Drawing.Point(13, 50);
			tagsLbl3.Name = "tagsLbl3";
			tagsLbl3.Size = new System.Drawing.Size(27, 13);
			tagsLbl3.TabIndex = 7;
			tagsLbl3.Text = "tags";
			// 
			// gb10
			// 
			gb10.Controls.Add(gb11);
			gb10.Controls.Add(gb14);
			gb10.Controls.Add(panelOutputBtn);
			gb10.Controls.Add(gb12);
			gb10.Controls.Add(gb15);
			gb10.Controls.Add(gb13);
			gb10.Location = new System.Drawing.Point(13, 69);
			gb10.Name = "gb10";
			gb10.Size = new System.Drawing.Size(348, 260);
			gb10.TabIndex = 8;
			gb10.TabStop = false;
			gb10.Text = "Auszug";
			// 
			// gb11
			// 
			gb11.Controls.Add(view0Radio2);
			gb11.Controls.Add(view1Radio2);
			gb11.Location = new System.Drawing.Point(12, 17);
			gb11.Name = "gb11";
			gb11.Size = new System.Drawing.Size(326, 50);
			gb11.TabIndex = 0;
			gb11.TabStop = false;
			gb11.Text = "Ansicht";
			// 
			// view0Radio2
			// 
			view0Radio2.Location = new System.Drawing.Point(20, 20);
			view0Radio2.Name = "view0Radio2";
			view0Radio2.Size = new System.Drawing.Size(100, 17);
			view0Radio2.TabIndex = 0;
			view0Radio2.Text = "Raumseite";
			view0Radio2.Click += new System.EventHandler(view0Radio2_Click);
			// 
			// view1Radio2
			// 
			view1Radio2.Location = new System.Drawing.Point(126, 20);
			view1Radio2.Name = "view1Radio2";
			view1Radio2.Size = new System.Drawing.Size(100, 17);
			view1Radio2.TabIndex = 1;
			view1Radio2.Text = "Wetterseite";
			view1Radio2.Click += new System.EventHandler(view1Radio2_Click);
			// 
			// gb14
			// 
			gb14.Controls.Add(singleRadio);
			gb14.Controls.Add(horRadio);
			gb14.Controls.Add(verRadio);
			gb14.Location = new System.Drawing.Point(12, 126);
			gb14.Name = "gb14";
			gb14.Size = new System.Drawing.Size(326, 50);
			gb14.TabIndex = 1;
			gb14.TabStop = false;
			gb14.Text = "Anordnung";
			// 
			// singleRadio
			// 
			singleRadio.Location = new System.Drawing.Point(20, 20);
			singleRadio.Name = "singleRadio";
			singleRadio.Size = new System.Drawing.Size(100, 17);
			singleRadio.TabIndex = 0;
			singleRadio.Text = "Einzeln";
			singleRadio.Click += new System.EventHandler(singleRadio_Click_1);
			// 
			// horRadio
			// 
			horRadio.Location = new System.Drawing.Point(126, 20);
			horRadio.Name = "horRadio";
			horRadio.Size = new System.Drawing.Size(100, 17);
			horRadio.TabIndex = 1;
			horRadio.Text = "Horizontal";
			horRadio.Click += new System.EventHandler(horRadio_Click_1);
			// 
			// verRadio
			// 
			verRadio.Location = new System.Drawing.Point(232, 20);
			verRadio.Name = "verRadio";
			verRadio.Size = new System.Drawing.Size(100, 17);
			verRadio.TabIndex = 2;
			verRadio.Text = "Vertikal";
			verRadio.Click += new System.EventHandler(verRadio_Click_1);
			// 
			// panelOutputBtn
			// 
			panelOutputBtn.Location = new System.Drawing.Point(218, 181);
			panelOutputBtn.Name = "panelOutputBtn";
			panelOutputBtn.Size = new System.Drawing.Size(100, 23);
			panelOutputBtn.TabIndex = 2;
			panelOutputBtn.Text = "Auszug ...";
			panelOutputBtn.Click += new System.EventHandler(panelOutputBtn_Click_1);
			// 
			// gb12
			// 
			gb12.Controls.Add(isDimChk);
			gb12.Controls.Add(dimEditBtn);
			gb12.Location = new System.Drawing.Point(12, 71);
			gb12.Name = "gb12";
			gb12.Size = new System.Drawing.Size(183, 50);
			gb12.TabIndex = 3;
			gb12.TabStop = false;
			gb12.Text = "Bemaßung";
			// 
			// isDimChk
			// 
			isDimChk.AutoSize = true;
			isDimChk.Location = new System.Drawing.Point(20, 20);
			isDimChk.Name = "isDimChk";
			isDimChk.Size = new System.Drawing.Size(15, 14);
			isDimChk.TabIndex = 0;
			isDimChk.UseVisualStyleBackColor = true;
			isDimChk.CheckedChanged += new System.EventHandler(isDimChk_CheckedChanged_1);
			// 
			// dimEditBtn
			// 
			dimEditBtn.Location = new System.Drawing.Point(126, 20);
			dimEditBtn.Name = "dimEditBtn";
			dimEditBtn.Size = new System.Drawing.Size(41, 23);
			dimEditBtn.TabIndex = 1;
			dimEditBtn.Text = "...";
			dimEditBtn.Click += new System.EventHandler(dimEditBtn_Click_1);
			// 
			// gb15
			// 
			gb15.Controls.Add(panelListBtn);
			gb15.Location = new System.Drawing.Point(12, 206);
			gb15.Name = "gb15";
			gb15.Size = new System.Drawing.Size(326, 46);
			gb15.TabIndex = 9;
			gb15.TabStop = false;
			gb15.Text = "Liste";
			// 
			// panelListBtn
			// 
			panelListBtn.Location = new System.Drawing.Point(206, 14);
			panelListBtn.Name = "panelListBtn";
			panelListBtn.Size = new System.Drawing.Size(100, 23);
			panelListBtn.TabIndex = 0;
			panelListBtn.Text = "Liste ...";
			panelListBtn.Click += new System.EventHandler(panelListBtn_Click_1);
			// 
			// gb13
			// 
			gb13.Controls.Add(isLabelChk);
			gb13.Location = new System.Drawing.Point(198, 71);
			gb13.Name = "gb13";
			gb13.Size = new System.Drawing.Size(140, 50);
			gb13.TabIndex = 4;
			gb13.TabStop = false;
			gb13.Text = "Beschriftung";
			// 
			// isLabelChk
			// 
			isLabelChk.AutoSize = true;
			isLabelChk.Location = new System.Drawing.Point(20, 20);
			isLabelChk.Name = "isLabelChk";
			isLabelChk.Size = new System.Drawing.Size(15, 14);
			isLabelChk.TabIndex = 0;
			isLabelChk.UseVisualStyleBackColor = true;
			isLabelChk.CheckedChanged += new System.EventHandler(isLabelChk_CheckedChanged_1);
			// 
			// cplModalPopup5
			// 
			cplModalPopup5.AutoSize = true;
			cplModalPopup5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			cplModalPopup5.BackColor = Color.Transparent;
			cplModalPopup5.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			cplModalPopup5.InternalButton.Image = (Image)resources.GetObject("cplModalPopup5.InternalButton.Image");
			cplModalPopup5.InternalButton.ImageAlign = ContentAlignment.MiddleRight;
			cplModalPopup5.InternalButton.Location = new System.Drawing.Point(3, 0);
			cplModalPopup5.InternalButton.Name = "InternalButton";
			cplModalPopup5.InternalButton.Size = new System.Drawing.Size(373, 23);
			cplModalPopup5.InternalButton.TabIndex = 0;
			cplModalPopup5.InternalButton.Tag = "bgrBtn";
			cplModalPopup5.InternalButton.Text = "Baugruppen";
			cplModalPopup5.InternalButton.UseVisualStyleBackColor = true;
			cplModalPopup5.InternalButton.Click += new System.EventHandler(cplModalPopup5_InternalButton_Click);
			// 
			// cplModalPopup5.InternalGroupBox
			// 
			cplModalPopup5.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			cplModalPopup5.InternalGroupBox.Controls.Add(labelLbl5);
			cplModalPopup5.InternalGroupBox.Controls.Add(groupBox2);
			cplModalPopup5.InternalGroupBox.Controls.Add(tagsLbl5);
			cplModalPopup5.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
			cplModalPopup5.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			cplModalPopup5.InternalGroupBox.Name = "InternalGroupBox";
			cplModalPopup5.InternalGroupBox.Size = new System.Drawing.Size(373, 115);
			cplModalPopup5.InternalGroupBox.TabIndex = 1;
			cplModalPopup5.InternalGroupBox.TabStop = false;
			cplModalPopup5.InternalGroupBox.Visible = false;
			cplModalPopup5.Location = new System.Drawing.Point(775, 3);
			cplModalPopup5.Name = "cplModalPopup5";
			cplModalPopup5.Size = new System.Drawing.Size(380, 144);
			cplModalPopup5.TabIndex = 3;
			// 
			// labelLbl5
			// 
			labelLbl5.AutoSize = true;
			labelLbl5.Location = new System.Drawing.Point(13, 12);
			labelLbl5.Name = "labelLbl5";
			labelLbl5.Size = new System.Drawing.Size(29, 13);
			labelLbl5.TabIndex = 5;
			labelLbl5.Text = "label";
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(bgrListBtn);
			groupBox2.Location = new System.Drawing.Point(15, 51);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(346, 53);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = "Liste";
			// 
			// bgrListBtn
			// 
			bgrListBtn.Location = new System.Drawing.Point(229, 18);
			bgrListBtn.Name = "bgrListBtn";
			bgrListBtn.Size = new System.Drawing.Size(100, 23);
			bgrListBtn.TabIndex = 0;
			bgrListBtn.Text = "Liste >";
			bgrListBtn.Click += new System.EventHandler(bgrListBtn_Click);
			// 
			// tagsLbl5
			// 
			tagsLbl5.AutoSize = true;
			tagsLbl5.Location = new System.Drawing.Point(13, 31);
			tagsLbl5.Name = "tagsLbl5";
			tagsLbl5.Size = new System.Drawing.Size(27, 13);
			tagsLbl5.TabIndex = 7;
			tagsLbl5.Text = "tags";
			// 
			// cplModalPopup3
			// 
			cplModalPopup3.AutoSize = true;
			cplModalPopup3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			cplModalPopup3.BackColor = Color.Transparent;
			cplModalPopup3.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			cplModalPopup3.InternalButton.Image = (Image)resources.GetObject("cplModalPopup3.InternalButton.Image");
			cplModalPopup3.InternalButton.ImageAlign = ContentAlignment.MiddleRight;
			cplModalPopup3.InternalButton.Location = new System.Drawing.Point(3, 0);
			cplModalPopup3.InternalButton.Name = "InternalButton";
			cplModalPopup3.InternalButton.Size = new System.Drawing.Size(373, 23);
			cplModalPopup3.InternalButton.TabIndex = 0;
			cplModalPopup3.InternalButton.Tag = "elevationBtn";
			cplModalPopup3.InternalButton.Text = "Elevations";
			cplModalPopup3.InternalButton.UseVisualStyleBackColor = true;
			cplModalPopup3.InternalButton.Click += new System.EventHandler(cplModalPopup3_InternalButton_Click);
			// 
			// cplModalPopup3.InternalGroupBox
			// 
			cplModalPopup3.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			cplModalPopup3.InternalGroupBox.Controls.Add(labelLbl4);
			cplModalPopup3.InternalGroupBox.Controls.Add(gb16);
			cplModalPopup3.InternalGroupBox.Controls.Add(tagsLbl4);
			cplModalPopup3.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
			cplModalPopup3.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			cplModalPopup3.InternalGroupBox.Name = "InternalGroupBox";
			cplModalPopup3.InternalGroupBox.Size = new System.Drawing.Size(379, 112);
			cplModalPopup3.InternalGroupBox.TabIndex = 1;
			cplModalPopup3.InternalGroupBox.TabStop = false;
			cplModalPopup3.InternalGroupBox.Visible = false;
			cplModalPopup3.Location = new System.Drawing.Point(775, 153);
			cplModalPopup3.Name = "cplModalPopup3";
			cplModalPopup3.Size = new System.Drawing.Size(386, 141);
			cplModalPopup3.TabIndex = 2;
			// 
			// labelLbl4
			// 
			labelLbl4.AutoSize = true;
			labelLbl4.Location = new System.Drawing.Point(13, 12);
			labelLbl4.Name = "labelLbl4";
			labelLbl4.Size = new System.Drawing.Size(29, 13);
			labelLbl4.TabIndex = 5;
			labelLbl4.Text = "label";
			// 
			// gb16
			// 
			gb16.Controls.Add(elevListBtn);
			gb16.Location = new System.Drawing.Point(15, 51);
			gb16.Name = "gb16";
			gb16.Size = new System.Drawing.Size(346, 53);
			gb16.TabIndex = 1;
			gb16.TabStop = false;
			gb16.Text = "Liste";
			// 
			// elevListBtn
			// 
			elevListBtn.Location = new System.Drawing.Point(229, 18);
			elevListBtn.Name = "elevListBtn";
			elevListBtn.Size = new System.Drawing.Size(100, 23);
			elevListBtn.TabIndex = 0;
			elevListBtn.Text = "Liste >";
			elevListBtn.Click += new System.EventHandler(elevListBtn_Click);
			// 
			// tagsLbl4
			// 
			tagsLbl4.AutoSize = true;
			tagsLbl4.Location = new System.Drawing.Point(13, 31);
			tagsLbl4.Name = "tagsLbl4";
			tagsLbl4.Size = new System.Drawing.Size(27, 13);
			tagsLbl4.TabIndex = 7;
			tagsLbl4.Text = "tags";
			// 
			// cplModalPopup4
			// 
			cplModalPopup4.AutoSize = true;
			cplModalPopup4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			cplModalPopup4.BackColor = Color.Transparent;
			cplModalPopup4.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			cplModalPopup4.InternalButton.Image = (Image)resources.GetObject("cplModalPopup4.InternalButton.Image");
			cplModalPopup4.InternalButton.ImageAlign = ContentAlignment.MiddleRight;
			cplModalPopup4.InternalButton.Location = new System.Drawing.Point(3, 0);
			cplModalPopup4.InternalButton.Name = "InternalButton";
			cplModalPopup4.InternalButton.Size = new System.Drawing.Size(373, 23);
			cplModalPopup4.InternalButton.TabIndex = 0;
			cplModalPopup4.InternalButton.Tag = "frontSchemeBtn";
			cplModalPopup4.InternalButton.Text = "Positionsmodell";
			cplModalPopup4.InternalButton.UseVisualStyleBackColor = true;
			cplModalPopup4.InternalButton.Click += new System.EventHandler(cplModalPopup4_InternalButton_Click);
			// 
			// cplModalPopup4.InternalGroupBox
			// 
			cplModalPopup4.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			cplModalPopup4.InternalGroupBox.Controls.Add(frontSchemeInsertBtn);
			cplModalPopup4.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
			cplModalPopup4.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			cplModalPopup4.InternalGroupBox.Name = "InternalGroupBox";
			cplModalPopup4.InternalGroupBox.Size = new System.Drawing.Size(373, 44);
			cplModalPopup4.InternalGroupBox.TabIndex = 1;
			cplModalPopup4.InternalGroupBox.TabStop = false;
			cplModalPopup4.InternalGroupBox.Visible = false;
			cplModalPopup4.Location = new System.Drawing.Point(775, 300);
			cplModalPopup4.Name = "cplModalPopup4";
			cplModalPopup4.Size = new System.Drawing.Size(380, 73);
			cplModalPopup4.TabIndex = 39;
			// 
			// frontSchemeInsertBtn
			// 
			frontSchemeInsertBtn.Location = new System.Drawing.Point(244, 12);
			frontSchemeInsertBtn.Name = "frontSchemeInsertBtn";
			frontSchemeInsertBtn.Size = new System.Drawing.Size(100, 23);
			frontSchemeInsertBtn.TabIndex = 0;
			frontSchemeInsertBtn.Text = "Einfügen >";
			frontSchemeInsertBtn.Click += new System.EventHandler(frontSchemeInsertBtn_Click);
			// 
			// contextMenuStrip1
			// 
			contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            remMnu,
            copyMnu,
            moveMnu,
            editMnu,
            tagMnu});
			contextMenuStrip1.Name = "contextMenuStrip1";
			contextMenuStrip1.Size = new System.Drawing.Size(143, 114);
			contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);
			// 
			// remMnu
			// 
			remMnu.Name = "remMnu";
			remMnu.Size = new System.Drawing.Size(142, 22);
			remMnu.Text = "Entfernen";
			remMnu.Click += new System.EventHandler(remMnu_Click);
			// 
			// copyMnu
			// 
			copyMnu.Name = "copyMnu";
			copyMnu.Size = new System.Drawing.Size(142, 22);
			copyMnu.Text = "Kopieren";
			copyMnu.Click += new System.EventHandler(copyMnu_Click);
			// 
			// moveMnu
			// 
			moveMnu.Name = "moveMnu";
			moveMnu.Size = new System.Drawing.Size(142, 22);
			moveMnu.Text = "Schieben";
			moveMnu.Click += new System.EventHandler(moveMnu_Click);
			// 
			// editMnu
			// 
			editMnu.Name = "editMnu";
			editMnu.Size = new System.Drawing.Size(142, 22);
			editMnu.Text = "Bearbeiten ...";
			editMnu.Click += new System.EventHandler(editMnu_Click);
			// 
			// tagMnu
			// 
			tagMnu.Name = "tagMnu";
			tagMnu.Size = new System.Drawing.Size(142, 22);
			tagMnu.Text = "Kennung ...";
			tagMnu.Click += new System.EventHandler(tagMnu_Click);
			// 
			// objectBtn
			// 
			objectBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			objectBtn.Location = new System.Drawing.Point(743, 560);
			objectBtn.Name = "objectBtn";
			objectBtn.Size = new System.Drawing.Size(100, 23);
			objectBtn.TabIndex = 17;
			objectBtn.Text = "Objekt <";
			objectBtn.Click += new System.EventHandler(objectBtn_Click);
			// 
			// convertBtn
			// 
			convertBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			convertBtn.Location = new System.Drawing.Point(12, 560);
			convertBtn.Name = "convertBtn";
			convertBtn.Size = new System.Drawing.Size(100, 23);
			convertBtn.TabIndex = 18;
			convertBtn.Text = "Umwandeln <";
			convertBtn.Click += new System.EventHandler(convertBtn_Click);
			// 
			// ElevationDlg
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(856, 619);
			Controls.Add(convertBtn);
			Controls.Add(tabControl1);
			Controls.Add(imgDp);
			Controls.Add(objectBtn);
			Icon = (Icon)resources.GetObject("$this.Icon");
			MinimumSize = new System.Drawing.Size(872, 657);
			Name = "ElevationDlg";
			Text = "Einsatzelement";
			Controls.SetChildIndex(objectBtn, 0);
			Controls.SetChildIndex(imgDp, 0);
			Controls.SetChildIndex(tabControl1, 0);
			Controls.SetChildIndex(convertBtn, 0);
			Controls.SetChildIndex(panel4, 0);
			panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)imgDp).EndInit();
			tabControl1.ResumeLayout(false);
			mainTab.ResumeLayout(false);
			gb5.ResumeLayout(false);
			gb5.PerformLayout();
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			panel1.ResumeLayout(false);
			projectTab.ResumeLayout(false);
			gb1.ResumeLayout(false);
			gb1.PerformLayout();
			gb6.ResumeLayout(false);
			gb6.PerformLayout();
			positioningTab.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			flowLayoutPanel1.ResumeLayout(false);
			flowLayoutPanel1.PerformLayout();
			gbMullion.ResumeLayout(false);
			gbMullion.PerformLayout();
			gbTransom.ResumeLayout(false);
			gbTransom.PerformLayout();
			gbReceptor.ResumeLayout(false);
			gbReceptor.PerformLayout();
			gbBar.ResumeLayout(false);
			gbBar.PerformLayout();
			gbPanel.ResumeLayout(false);
			gbPanel.PerformLayout();
			panel3.ResumeLayout(false);
			evaluationTab.ResumeLayout(false);
			cplFlowLayoutForPopup1.ResumeLayout(false);
			cplFlowLayoutForPopup1.PerformLayout();
			cplModalPopup1.InternalGroupBox.ResumeLayout(false);
			cplModalPopup1.InternalGroupBox.PerformLayout();
			cplModalPopup1.ResumeLayout(false);
			gb9.ResumeLayout(false);
			gb8.ResumeLayout(false);
			cplModalPopup2.InternalGroupBox.ResumeLayout(false);
			cplModalPopup2.InternalGroupBox.PerformLayout();
			cplModalPopup2.ResumeLayout(false);
			gb10.ResumeLayout(false);
			gb11.ResumeLayout(false);
			gb14.ResumeLayout(false);
			gb12.ResumeLayout(false);
			gb12.PerformLayout();
			gb15.ResumeLayout(false);
			gb13.ResumeLayout(false);
			gb13.PerformLayout();
			cplModalPopup5.InternalGroupBox.ResumeLayout(false);
			cplModalPopup5.InternalGroupBox.PerformLayout();
			cplModalPopup5.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			cplModalPopup3.InternalGroupBox.ResumeLayout(false);
			cplModalPopup3.InternalGroupBox.PerformLayout();
			cplModalPopup3.ResumeLayout(false);
			gb16.ResumeLayout(false);
			cplModalPopup4.InternalGroupBox.ResumeLayout(false);
			cplModalPopup4.ResumeLayout(false);
			contextMenuStrip1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();

		}
        #endregion
    }
}
