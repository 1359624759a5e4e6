/*
 * A Windows Forms dialog that shows and edits the attributes of a solid: a country-specific label,
 * an order string and a material, plus read-only weight and area. All data goes through the static
 * _solidData manager created for "SOLID". DlgInit sets the title and localizes the controls, then
 * defaults() fills them from that data. The event handlers read the current DataItem, open
 * sub-dialogs and write changes back with att_set. While defaults() runs, m_defaults_is_running is
 * true, and most handlers return early so that events raised during filling do not write config or
 * attributes.
 */
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Ath_Net;
using Cpl_Net;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
	/// <summary>
	/// RSC_MAP, TT_MAP, upd, m_helpTopic, m_bez, m_isInitialized, btn_OK, btn_Cancel and panel4 are
	/// used here but not declared, so they come from CplForm. _solidData is static, so every
	/// instance of this dialog reads and writes the same attribute manager.
	/// </summary>
	public class BuildSolidEditDlg : CplForm
	{
		#region Controls declaration

		private IContainer components;
		private CplTxtgenButton txtgenBtn;
		private GroupBox gb1;
		private Label lbl4;
		private Button orderEditBtn;
		private Button matSelectBtn;
		private CplLabelTextBox labelTb;
		private Label orderLbl;
		private Label matLbl;
		private CplCountryComboBox countryCb;
		private CplLabelEditButton labelEditBtn;
		private Label lbl21;
		private Label lbl22;
		private Label weightLbl;
		private Label areaLbl;

		#endregion

		// data
		private static AttributeMgr _solidData = new AttributeMgr("SOLID");

		public BuildSolidEditDlg()
		{
			InitializeComponent();
			m_isInitialized = true;
		}

		public override void DlgInit()
		{
			// set title & helptopic
			setFormText("ATH_BUILD_091", "Volumenkoerper");
			m_helpTopic = "~_BUILD_SOLID_EDIT";
			m_bez = "BUILD_SOLID";

			// update the controls
			setRscMAP();
			setTooltipMAP();
			defaults();
		}

		// capsulate all resource dependent controls
		private void setRscMAP()
		{
			// Each entry pairs a control Name with a resource key and a German fallback that
			// matches the designer text. Entries only take effect when upd("RSC", Controls) runs
			// below.
			RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_BUILD_006", "Eigenschaften"));
			RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_0000_109", "Bezeichnung"));
			RSC_MAP.Add(new CtrlResourceItem(orderEditBtn.Name, "ATH_DCL_0000_110", "Artikel"));
			RSC_MAP.Add(new CtrlResourceItem(matSelectBtn.Name, "ATH_BUILD_081", "Material"));


			RSC_MAP.Add(new CtrlResourceItem(lbl21.Name, "ATH_BUILD_087", "Gewicht"));
			RSC_MAP.Add(new CtrlResourceItem(lbl22.Name, "ATH_BUILD_089", "Fläche"));

			// ok and cancel buttons
			RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

			// update localization
			upd("RSC", this.Controls);
		}

		private void setTooltipMAP()
		{
			TT_MAP.Add(new CtrlResourceItem("btn_txtgen", "ATH_MFC_MAT_011", "Beschriftung"));

			// update localization
			upd("TT", this.Controls);
		}

		private void defaults()
		{
			// selectCountry below can raise SelectedIndexChanged. This flag makes
			// countryCb_SelectedIndexChanged return before it writes the country back to config in
			// the middle of filling.
			m_defaults_is_running = true;

			// get data from entity
			DataItem item = _solidData.gen_from_cfg(false);
			// gen_from_cfg may return null. An empty DataItem lets the get calls below keep their
			// start values ("" and 0.0).
			if (item == null) item = new DataItem();

			string country = "-1";
			if (!Main.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country)) Main.cfgGet("_COUNTRY", ref country);

			string mat = "";
			item.get("MAT", ref mat);

			string label = "";
			item.get("LABEL", ref label);

			string order = "";
			item.get("ORDER", ref order);

			double area = 0.0;
			item.get("AREA", ref area);

			// get from preset

			Ename re = new Ename();
			_solidData.att_get("ORIG", ref re);

			// With an ORIG entity present, the item is passed to preset and regenerated with
			// gen_from_cfg(true). MAT, LABEL and ORDER were already read above, so only WEIGHT and
			// AREA, read below, come from the regenerated item.
			if (!Ename.isNullOrEmpty(re))
			{
				_solidData.preset(item);
				item = _solidData.gen_from_cfg(true);
			}

			// update controls
			countryCb.selectCountry(country);
			labelTb.Text = Main.bezGet(label, country);
			orderLbl.Text = order;
			MatMgr MM = new MatMgr();
			matLbl.Text = MM.matLabel(mat);

			double weight = 0.0;
			// A missing WEIGHT attribute blanks the label instead of showing the 0.0 start value.
			if (item.get("WEIGHT", ref weight))
			{
				string str = "";
				Methods.LabelFormatVal(ref str, weight, "kFloat", 3, lFormat.kDecimal, true);
				weightLbl.Text = str + " kg";
			}
			else weightLbl.Text = "";

			if (item.get("AREA", ref area))
			{
				// The stored value is scaled by 1e-6 for display in m². For example, 2500000
				// becomes 2.5, which is then formatted with three decimals.
				area = 0.000001 * area;
				string str = "";
				Methods.LabelFormatVal(ref str, area, "kFloat", 3, lFormat.kDecimal, true);
				areaLbl.Text = str + " m²";
			}
			else areaLbl.Text = "";

			m_defaults_is_running = false;
		}

		private void countryCb_SelectedIndexChanged(object sender, EventArgs e)
		{
			// abort if we are in defaults() method
			if (m_defaults_is_running) return;

			// get data from solid
			DataItem item = _solidData.gen_from_cfg(false);
			if (item == null) item = new DataItem();

			// get current label
			string old_label = "";
			item.get("LABEL", ref old_label);

			//get the selected countrycode
			string country = countryCb.getCountryCode(countryCb.SelectedIndex);

			// set the label
			Main.cfgSet(new object[] { "*BUILD*", "COUNTRY" }, country);
			labelTb.Text = Main.bezGet(old_label, country);
		}

		/// <summary>
		/// An empty string from the edit dialog leaves LABEL untouched. Otherwise the new label is
		/// stored and shown for the active country.
		/// </summary>
		private void labelEditBtn_Click(object sender, EventArgs e)
		{
			// abort if we are in defaults() method
			if (m_defaults_is_running) return;

			// get data from solid
			DataItem item = _solidData.gen_from_cfg(false);
			if (item == null) item = new DataItem();

			// get active country
			string country = "-1";
			if (!Main.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country)) Main.cfgGet("_COUNTRY", ref country);

			// get current label
			string label = "";
			item.get("LABEL", ref label);

			// open label edit dialog
			string new_label = labelEditBtn.Clicked(label, country);

			// modify label attribute and set the text
			if (new_label.Length > 0)
			{
				_solidData.att_set("LABEL", new_label);
				labelTb.Text = Main.bezGet(new_label, country);
			}
		}

		/// <summary>
		/// This handler does not check m_defaults_is_running. Validate gets the stored LABEL by ref
		/// together with the country, and whatever it leaves in label is always written back.
		/// </summary>
		private void labelTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// get data from solid
			DataItem item = _solidData.gen_from_cfg(false);
			if (item == null) item = new DataItem();

			// get active country
			string country = "-1";
			if (!Main.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country)) Main.cfgGet("_COUNTRY", ref country);

			// get current label
			string label = "";
			item.get("LABEL", ref label);


			// validate the text
			labelTb.Validate(ref label, country);

			// modify label attribute according to the text
			_solidData.att_set("LABEL", label);
		}

		/// <summary>
		/// An empty answer from the order menu stores null rather than "". The label shows the
		/// answer as returned, including when it is empty.
		/// </summary>
		private void orderEditBtn_Click(object sender, EventArgs e)
		{
			// abort if we are in defaults() method
			if (m_defaults_is_running) return;

			// get data from solid
			DataItem item = _solidData.gen_from_cfg(false);
			if (item == null) item = new DataItem();

			//call the module order element edit dialog
			string ordString = Ath.objOrderMenu(item);

			// modify order attribute according to the answer
			_solidData.att_set("ORDER", ordString.Length > 0 ? ordString : null);

			//update the order label
			orderLbl.Text = ordString;
		}

		/// <summary>
		/// The tree dialog starts at the current MAT and is filtered to "SYSTEM". Nothing is
		/// written unless Dlg.MatTree returns 1 and the choice differs from the current MAT.
		/// </summary>
		private void matSelectBtn_Click(object sender, EventArgs e)
		{
			// get the selected material
			string selMat = "";
			_solidData.att_get("MAT", ref selMat);

			// create tree dialog
			DlgEnvMatTree dlgTree = new DlgEnvMatTree
			{
				filter = new string[1] { "SYSTEM" }
			};

			// helptopic und -file of mat select dialog			
			string helpFile = "";
			Dlg.helpFind("~", ref helpFile);
			dlgTree.helpFile = helpFile;
			dlgTree.helpTopic = "~_MAT_SELECT";

			// open the dialog
			string resMat = selMat;
			if (Dlg.MatTree(dlgTree, ref resMat) == 1)
			{
				if (resMat != selMat)
				{
					_solidData.att_set("MAT", resMat);
					MatMgr mm = new MatMgr();
					matLbl.Text = mm.matLabel(resMat);

					// aktualisiert das Gewicht des Volumenkörpers
					Ename solid = new Ename();
					_solidData.att_get("ORIG", ref solid);
					// The weight of the ORIG solid is recomputed before defaults() runs, because
					// defaults() re-reads WEIGHT and AREA for the display labels.
					Main.buildSolidWeight(solid);

					defaults();
				}
			}
		}

		/// <summary>
		/// Opens the label dialog for type "SOLID". Nothing is copied unless it returns 1.
		/// </summary>
		private void txtgenBtn_Click(object sender, EventArgs e)
		{
			// abort if we are in defaults() method
			if (m_defaults_is_running) return;

			// get data from solid
			DataItem item = _solidData.gen_from_cfg(false);
			if (item == null) item = new DataItem();

			// create label dialog env
			AthDlgEnv dlgenv = new AthDlgEnv
			{
				typ = "SOLID"
			};

			// open label dialog
			if (MfcDlg.Label(dlgenv, item) == 1)
			{
				foreach (string s in new string[] { "TXTGEN", "TXTSEQU", "TXTLINE", "PREFIX", "SUFFIX", "XTXT3", "XTXT4", "XTXT5", "XTXT6" })
				{
					if (Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", s }) != null)
						_solidData.att_set(s, Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", s }));
				}
			}
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildSolidEditDlg));
			this.txtgenBtn = new QuavaNorSharp.Controls.CplTxtgenButton();
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.lbl4 = new System.Windows.Forms.Label();
			this.orderEditBtn = new System.Windows.Forms.Button();
			this.matSelectBtn = new System.Windows.Forms.Button();
			this.labelTb = new QuavaNorSharp.Controls.CplLabelTextBox();
			this.orderLbl = new System.Windows.Forms.Label();
			this.matLbl = new System.Windows.Forms.Label();
			this.countryCb = new QuavaNorSharp.Controls.CplCountryComboBox();
			this.labelEditBtn = new QuavaNorSharp.Controls.CplLabelEditButton();
			this.lbl21 = new System.Windows.Forms.Label();
			this.lbl22 = new System.Windows.Forms.Label();
			this.weightLbl = new System.Windows.Forms.Label();
			this.areaLbl = new System.Windows.Forms.Label();
			this.panel4.SuspendLayout();
			this.gb1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(204, 235);
			this.panel4.TabIndex = 2;
			// 
			// txtgenBtn
			// 
			this.txtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.txtgenBtn.Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
			this.txtgenBtn.Location = new System.Drawing.Point(7, 181);
			this.txtgenBtn.Margin = new System.Windows.Forms.Padding(1);
			this.txtgenBtn.Name = "txtgenBtn";
			this.txtgenBtn.Size = new System.Drawing.Size(40, 40);
			this.txtgenBtn.TabIndex = 1;
			this.txtgenBtn.Tag = "txtgenBtn";
			this.txtgenBtn.UseVisualStyleBackColor = true;
			this.txtgenBtn.Click += new System.EventHandler(this.txtgenBtn_Click);
			// 
			// gb1
			// 
			this.gb1.Controls.Add(this.lbl4);
			this.gb1.Controls.Add(this.orderEditBtn);
			this.gb1.Controls.Add(this.matSelectBtn);
			this.gb1.Controls.Add(this.labelTb);
			this.gb1.Controls.Add(this.orderLbl);
			this.gb1.Controls.Add(this.matLbl);
			this.gb1.Controls.Add(this.countryCb);
			this.gb1.Controls.Add(this.labelEditBtn);
			this.gb1.Controls.Add(this.lbl21);
			this.gb1.Controls.Add(this.lbl22);
			this.gb1.Controls.Add(this.weightLbl);
			this.gb1.Controls.Add(this.areaLbl);
			this.gb1.Location = new System.Drawing.Point(54, 12);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(380, 212);
			this.gb1.TabIndex = 0;
			this.gb1.TabStop = false;
			this.gb1.Text = "Eigenschaften";
			// 
			// lbl4
			// 
			this.lbl4.AutoSize = true;
			this.lbl4.Location = new System.Drawing.Point(16, 32);
			this.lbl4.Name = "lbl4";
			this.lbl4.Size = new System.Drawing.Size(69, 13);
			this.lbl4.TabIndex = 0;
			this.lbl4.Text = "Bezeichnung";
			// 
			// orderEditBtn
			// 
			this.orderEditBtn.Location = new System.Drawing.Point(19, 89);
			this.orderEditBtn.Name = "orderEditBtn";
			this.orderEditBtn.Size = new System.Drawing.Size(80, 23);
			this.orderEditBtn.Text = "Artikel";
			this.orderEditBtn.Click += new System.EventHandler(this.orderEditBtn_Click);
			// 
			// matSelectBtn
			// 
			this.matSelectBtn.Location = new System.Drawing.Point(19, 118);
			this.matSelectBtn.Name = "matSelectBtn";
			this.matSelectBtn.Size = new System.Drawing.Size(80, 23);
			this.matSelectBtn.TabIndex = 4;
			this.matSelectBtn.Text = "Material";
			this.matSelectBtn.Click += new System.EventHandler(this.matSelectBtn_Click);
			// 
			// labelTb
			// 
			this.labelTb.Location = new System.Drawing.Point(142, 56);
			this.labelTb.Name = "labelTb";
			this.labelTb.Size = new System.Drawing.Size(225, 20);
			this.labelTb.TabIndex = 3;
			this.labelTb.Validating += new System.ComponentModel.CancelEventHandler(this.labelTb_Validating);
			// 
			// orderLbl
			// 
			this.orderLbl.AutoSize = true;
			this.orderLbl.Location = new System.Drawing.Point(139, 94);
			this.orderLbl.Name = "matLbl";
			this.orderLbl.Size = new System.Drawing.Size(24, 13);
			this.orderLbl.Text = "order";
			// 
			// matLbl
			// 
			this.matLbl.AutoSize = true;
			this.matLbl.Location = new System.Drawing.Point(139, 123);
			this.matLbl.Name = "matLbl";
			this.matLbl.Size = new System.Drawing.Size(24, 13);
			this.matLbl.TabIndex = 5;
			this.matLbl.Text = "mat";
			// 
			// countryCb
			// 
			this.countryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.countryCb.Location = new System.Drawing.Point(142, 29);
			this.countryCb.Name = "countryCb";
			this.countryCb.Size = new System.Drawing.Size(183, 21);
			this.countryCb.TabIndex = 1;
			this.countryCb.SelectedIndexChanged += new System.EventHandler(this.countryCb_SelectedIndexChanged);
			// 
			// labelEditBtn
			// 
			this.labelEditBtn.Location = new System.Drawing.Point(331, 29);
			this.labelEditBtn.Name = "labelEditBtn";
			this.labelEditBtn.Size = new System.Drawing.Size(36, 23);
			this.labelEditBtn.TabIndex = 2;
			this.labelEditBtn.Text = "...";
			this.labelEditBtn.Click += new System.EventHandler(this.labelEditBtn_Click);
			// 
			// lbl21
			// 
			this.lbl21.AutoSize = true;
			this.lbl21.Location = new System.Drawing.Point(16, 157);
			this.lbl21.Name = "lbl21";
			this.lbl21.Size = new System.Drawing.Size(46, 13);
			this.lbl21.TabIndex = 6;
			this.lbl21.Text = "Gewicht";
			// 
			// lbl22
			// 
			this.lbl22.AutoSize = true;
			this.lbl22.Location = new System.Drawing.Point(16, 183);
			this.lbl22.Name = "lbl22";
			this.lbl22.Size = new System.Drawing.Size(39, 13);
			this.lbl22.TabIndex = 8;
			this.lbl22.Text = "Fläche";
			// 
			// weightLbl
			// 
			this.weightLbl.AutoSize = true;
			this.weightLbl.Location = new System.Drawing.Point(139, 157);
			this.weightLbl.Name = "weightLbl";
			this.weightLbl.Size = new System.Drawing.Size(19, 13);
			this.weightLbl.TabIndex = 7;
			this.weightLbl.Text = "kg";
			// 
			// areaLbl
			// 
			this.areaLbl.AutoSize = true;
			this.areaLbl.Location = new System.Drawing.Point(139, 183);
			this.areaLbl.Name = "areaLbl";
			this.areaLbl.Size = new System.Drawing.Size(18, 13);
			this.areaLbl.TabIndex = 9;
			this.areaLbl.Text = "m²";
			// 
			// BuildSolidEditDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(441, 267);
			this.Controls.Add(this.txtgenBtn);
			this.Controls.Add(this.gb1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BuildSolidEditDlg";
			this.Text = "Volumenkörper";
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.gb1, 0);
			this.Controls.SetChildIndex(this.txtgenBtn, 0);
			this.panel4.ResumeLayout(false);
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
