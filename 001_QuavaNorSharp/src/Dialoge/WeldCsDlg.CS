namespace QuavaNorSharp.Dialoge
{
	using Cpl_Net;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using Color = System.Drawing.Color;
	using QuavaNorSharp;
	using QuavaNorSharp.Basics;
	using QuavaNorSharp.Controls;
	using PRIBEREN.Model;
	using NetBase;
	using NetBase.Views;
	using NetBase.Views.Controls;
	using QuavaNorSharp.Controls;

	public class WeldCsDlg : CplForm
	{
		private AttributeMgr _weldCsData = new AttributeMgr("WELD_CS");

		// ------------------- constructors ---------------------

		public WeldCsDlg()
		{
			this.InitializeComponent();
			this.m_isInitialized = true;
		}

		// ------------------- Dialog events -------------------

		public override void DlgInit()
		{
			this.setFormText("ATH_WELD_001", "Schweißnahtquerschnitt");
			this.m_helpTopic = "~_WELD_CS";
			this.m_bez = "WELD_CS";

			this.setRscMAP();
			this.setTooltipMAP();

			// ---------- cplTextBox ----------
			cplEditProp editProp = new cplEditProp();

			editProp.type = cplTextBox.type.kFloat;
			editProp.flag = 71;
			editProp.prec = 2;
			editProp.baseUnits = lUnit.LINEAR;
			this.aTb.setEditFlags(editProp);
			this.zTb.setEditFlags(editProp);

			editProp.type = cplTextBox.type.kAngle;
			editProp.prec = 1;
			this.wTb.setEditFlags(editProp);

			editProp.type = cplTextBox.type.kFloat;
			editProp.prec = 2;
			this.lenTb.setEditFlags(editProp);
			this.lTb.setEditFlags(editProp);
			this.eTb.setEditFlags(editProp);

			editProp.type = cplTextBox.type.kInt;
			editProp.prec = 0;
			this.nTb.setEditFlags(editProp);

			lFormat format = (lFormat)this.getFormat();
			cplTextBox[] items = { this.aTb, this.zTb, this.wTb, this.lenTb, this.lTb, this.eTb, this.nTb };
			foreach (cplTextBox item in items)
			{ item.setFormat(format); }

			this.defaults0();

			// set active tab page
			string mode = "";
			this._weldCsData.att_get("MODE", ref mode);
			if (mode == "MAIN" || mode == "")
			{
				this.tabControl1.SelectedTab = this.detailsTab;
				this.detailsDefaults();
			}
			else if (mode == "ADMIN")
			{
				this.tabControl1.SelectedTab = this.adminTab;
				this.adminDefaults();
			}

			this.imgDp.zoomExtents();
		}

		private void setRscMAP()
		{
			// groupBox
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb5.Name, "ATH_DCL_HLBZ_122", "Darstellung"));

			// checkbox
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.isMirrorChk.Name, "ATH_WELD_004", "Gespiegelt"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.axisChk.Name, "ath_dcl_hlbz_076", "Achsen"));

			// radiobutton
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.outlineRadio.Name, "ATH_DCL_HLBZ_042", "Kontur"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.hatchedRadio.Name, "ATH_DCL_HLBZ_043", "Gefüllt"));

			// buttonClick
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

			//  details tab page
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.detailsTab.Name, "ATH_DCL_HLBZ_134", "Eigenschaften"));

			// groupbox
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb2.Name, "ATH_WELD_007", "Art"));

			// button
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.aGetBtn.Name, "ATH_DCL_HLBZ_223\\ <", "Nennmass <"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.zGetBtn.Name, "ATH_DCL_HLBZ_081", "Breite <"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.wGetBtn.Name, "ATH_DCL_HLBZ_150\\ <", "Winkel <"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lenGetBtn.Name, "ATH_DCL_HLBZ_187\\ <", "Länge <"));

			// label
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.idALbl.Name, "SWSY12", "a"));

			// checkbox 
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.isBreakChk.Name, "ATH_DCL_HLBZ_224", "Unterbrochen"));

			// button
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lGetBtn.Name, "ATH_WELD_005\\ <", "Segment <"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.eGetBtn.Name, "ATH_DCL_HLBZ_225\\ <", "Abstand <"));

			// label
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.nLbl.Name, "ATH_WELD_006", "Anzahl"));

			// button
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.matSelectBtn.Name, "ATH_DCL_HLBZ_002\\ ...", "Material ..."));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.orderSetBtn.Name, "ATH_WELD_009\\ ...", "Artikel ..."));

			// admin tab page
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.adminTab.Name, "ATH_DCL_BGR_073", "Verwaltung"));

			// groupbox
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb4.Name, "ATH_DCL_HLBZ_036", "Eigenschaften"));

			// label
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl6.Name, "ATH_WELD_008", "Name"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl7.Name, "ATH_OBJ_132", "Ordner"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl8.Name, "ATH_DCL_BGR_007", "Bezeichnung"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl9.Name, "ATH_WELD_009", "Artikel"));

			// button
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.restoreBtn.Name, "ATH_DCL_BGR_003\\ ...", "Holen ..."));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.saveBtn.Name, "ATH_DCL_BGR_004\\ ...", "Speichern ..."));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.objectBtn.Name, "ATH_PIPE_010\\ <", "Objekt <"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.presetBtn.Name, "ATH_PIPE_011", "Als Vorgabe"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.presetRemBtn.Name, "ATH_PIPE_307", "Vorgabe entfernen"));
			this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.resetBtn.Name, "ATH_DCL_BLCH_156", "Reset"));

			// update the text
			this.upd("RSC", this.Controls);
		}

		private void setTooltipMAP()
		{
			// layerBtn
			this.TT_MAP.Add(new CplForm.CtrlResourceItem(this.layerBtn.Name, "ATH_MFC_MAT_009", "Layer"));

			// update the text
			this.upd("TT", this.Controls);
		}

		private void athFavoritCtrl1_RestoreBtn_Click(object sender, EventArgs e)
		{
			string mode = "";
			this._weldCsData.att_get("MODE", ref mode);
			this.defaults0();
			if (mode == "MAIN")
			{
				this.detailsDefaults();
			}
			else if (mode == "ADMIN")
			{
				this.adminDefaults();
			}
		}

		private void isMirrorChk_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this._weldCsData.att_set("MIRROR", this.isMirrorChk.Checked);
			this.defaults0();
		}

		private void axisChk_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this._weldCsData.att_set("AXIS", this.axisChk.Checked);
			this.defaults0();
		}

		private void outlineRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			if (this.outlineRadio.Checked)
			{
				this._weldCsData.att_set("DRAW", "K");
				this.defaults0();
			}
		}

		private void hatchedRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			if (this.hatchedRadio.Checked)
			{
				this._weldCsData.att_set("DRAW", "F");
				this.defaults0();
			}
		}

		private void layerBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			if (this.layerBtn.openDlg("WELD_CS")) this.defaults0();
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this.defaults0();
			if (this.tabControl1.SelectedTab == this.detailsTab)
			{
				this._weldCsData.att_set("MODE", "MAIN");
				this.detailsDefaults();
			}
			else if (this.tabControl1.SelectedTab == this.adminTab)
			{
				this._weldCsData.att_set("MODE", "ADMIN");
				this.adminDefaults();
			}
			this.imgDp.zoomExtents();
		}

		private void defaults0()
		{
			this.m_defaults_is_running = true;

			Ename edit_ent = new Ename();
			DtaFilePointer edit_cfg = null;
			if (Main.editObj(ref edit_ent, "WELD_CS"))
			{
				edit_cfg = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, edit_ent);
			}

			string subtype = "";
			_weldCsData.att_get("SUBTYPE", ref subtype);
			string draw = "";
			_weldCsData.att_get("DRAW", ref draw);
			bool axis = false;
			_weldCsData.att_get("AXIS", ref axis);
			bool axisEnabled = Main.weldGet(new object[] { subtype, "AXIS" }) != null;
			bool mirror = false;
			_weldCsData.att_get("MIRROR", ref mirror);
			bool mirrorEnabled = Main.weldGet(new object[] { subtype, "MIRROR" }) != null;

			this.hatchedRadio.Checked = draw == "F";
			this.outlineRadio.Checked = draw == "K";
			this.axisChk.Enabled = axisEnabled;
			this.axisChk.Checked = axis;
			this.isMirrorChk.Enabled = mirrorEnabled;
			this.isMirrorChk.Checked = mirror;

			VertexArray vl = new VertexArray();
			VertexArray vlAxis = new VertexArray();
			if (Main.weldCsCalc(ref vl, ref vlAxis, _weldCsData.gen_from_cfg(false)))
			{
				this._weldCsData.att_set("VL", vl);
				this._weldCsData.att_set("VL_AXIS", vlAxis);
			}

			DataItem gen = this._weldCsData.gen_from_cfg(true);
			if (vl.len() > 0)
			{
				this.imgDp.Enabled = true;
				DataItem items = new DataItem();
				items.set("AXIS", vlAxis);
				this.imgDp.gdx().clear();
				this.imgDp.gdx().AddDisplayList(Main.gdx_image_obj(gen, items));
				this.imgDp.zoomExtents();
			}
			else
			{
				this.imgDp.Enabled = false;
			}

			gen = this._weldCsData.gen_from_cfg(false);
			if (gen == null) gen = new DataItem();
			gen.set("INSUNIT", null);
			if (edit_cfg != null) edit_cfg.set("GEN", gen);
			if (edit_cfg != null) DtaFilePointer.close(ref edit_cfg);

			this.infoTxt.Visible = false;
			Ename id = new Ename();
			if (this._weldCsData.att_get("ORIG", ref id))
			{
				string msg = Ath_Net.Ath.infoText("WELD_CS");
				if (msg.Length > 0)
				{
					this.infoTxt.Visible = true;
					this.infoTxt.Text = msg;
				}
			}

			this.m_defaults_is_running = false;
		}

		private void aGetBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this.m_ret = 11;
			base.Close();
		}

		private void zGetBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this.m_ret = 12;
			base.Close();
		}

		private void wGetBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this.m_ret = 13;
			base.Close();
		}

		private void lenGetBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this.m_ret = 14;
			base.Close();
		}

		private void isBreakChk_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			int n = this.isBreakChk.Checked ? 2 : 1;
			this._weldCsData.att_set("N", n);
			this.detailsDefaults();
		}

		private void lGetBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this.m_ret = 15;
			base.Close();
		}

		private void eGetBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this.m_ret = 16;
			base.Close();
		}

		private void matSelectBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			string oldMatId = "";
			this._weldCsData.att_get("MAT", ref oldMatId);

			DlgEnvMatTree dialog = new DlgEnvMatTree();

			dialog.filter = new string[] { "SYSTEM" };

			string fn = "";
			Dlg.helpFind("~", ref fn);
			dialog.helpFile = fn;
			dialog.helpTopic = "~_MAT_SELECT";

			string matId = oldMatId;
			if (Dlg.MatTree(dialog, ref matId) == 1 && matId != oldMatId)
			{
				this._weldCsData.att_set("MAT", matId);
				this.bgrLabelLbl.Text = Cpl_Net.Main.weldCsLabel(this._weldCsData.gen_from_cfg(false));

				MatMgr mgr = new MatMgr();
				this.matLbl.Text = mgr.matLabel(matId);
			}

			this.detailsDefaults();
		}

		private void orderSetBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			DataItem gen = this._weldCsData.gen_from_cfg(true);

			ObjOrderNewDlg dialog = new ObjOrderNewDlg();
			dialog._gen = gen;
			DialogResult ret = dialog.ShowDialog();
			string ergOrder = dialog._ergOrder;

			if (ret == DialogResult.OK)
			{
				string key = Main.objKey(gen, 4);

				Main.objOrderExtSet(key, (string)null);
				this._weldCsData.att_set("ORDER", ergOrder);
				this.detailsDefaults();
			}
		}

		private void aTb_Validating(object sender, CancelEventArgs e)
		{
			if (this.m_defaults_is_running) return;

			double a = 0.0;
			_weldCsData.att_get("A", ref a);
			double w = 0.0;
			_weldCsData.att_get("W", ref w);

			double val = a;
			this.aTb.getVal(ref val);
			if (a != val)
			{
				this._weldCsData.att_set("A", val);
				Main.weldCsRecalc(new DataItem(), "A");
				this.detailsDefaults();
			}
		}

		private void zTb_Validating(object sender, CancelEventArgs e)
		{
			if (this.m_defaults_is_running) return;

			double z = 0.0;
			_weldCsData.att_get("Z", ref z);
			double w = 0.0;
			_weldCsData.att_get("W", ref w);

			double val = z;
			this.zTb.getVal(ref val);
			if (z != val)
			{
				this._weldCsData.att_set("Z", val);
				Main.weldCsRecalc(new DataItem(), "Z");
				this.detailsDefaults();
			}
		}

		private void wTb_Validating(object sender, CancelEventArgs e)
		{
			if (this.m_defaults_is_running) return;

			double w = 0.0;
			_weldCsData.att_get("W", ref w);

			double val = w;
			this.wTb.getVal(ref val);
			if (w != val)
			{
				this._weldCsData.att_set("W", val);
				Main.weldCsRecalc(new DataItem(), "W");
				this.detailsDefaults();
			}
		}

		private void lenTb_Validating(object sender, CancelEventArgs e)
		{
			if (this.m_defaults_is_running) return;

			double len = 0.0;
			_weldCsData.att_get("LEN", ref len);

			double val = len;
			this.lenTb.getVal(ref val);
			if (len != val)
			{
				this._weldCsData.att_set("LEN", val);
				this.detailsDefaults();
			}
		}

		private void lTb_Validating(object sender, CancelEventArgs e)
		{
			if (this.m_defaults_is_running) return;

			double l = 0.0;
			_weldCsData.att_get("L", ref l);

			double val = l;
			this.lTb.getVal(ref val);
			if (l != val)
			{
				this._weldCsData.att_set("L", val);
				this.detailsDefaults();
			}
		}

		private void eTb_Validating(object sender, CancelEventArgs e)
		{
			if (this.m_defaults_is_running) return;

			double o = 0.0;
			_weldCsData.att_get("E", ref o);

			double val = o;
			this.eTb.getVal(ref val);
			if (o != val)
			{
				this._weldCsData.att_set("E", val);
				this.detailsDefaults();
			}
		}

		private void saRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this._weldCsData.att_set("SA", true);
			this.detailsDefaults();
		}

		private void szRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this._weldCsData.att_set("SA", false);
			this.detailsDefaults();
		}

		private void nTb_Validating(object sender, CancelEventArgs e)
		{
			if (this.m_defaults_is_running) return;

			int n = 0;
			this._weldCsData.att_get("N", ref n);

			int val = n;
			this.nTb.getVal(ref val);
			if (n != val)
			{
				this._weldCsData.att_set("N", val);
				this.detailsDefaults();
			}
		}

		private void subtypeCb_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			string oldSubtype = "";
			_weldCsData.att_get("SUBTYPE", ref oldSubtype);

			object[] subtype = new object[0];
			Main.weldDir(ref subtype, null);

			int index = this.subtypeCb.SelectedIndex;

			string newSubtype = "";
			if (subtype.Length > 0) newSubtype = (string)subtype[index];
			if (newSubtype != oldSubtype)
			{
				this._weldCsData.att_set("SUBTYPE", newSubtype);
				Main.weldCsRecalc(new DataItem(), "SUBTYPE");
				this.detailsDefaults();
			}
		}

		private void img2_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			string subtype = "";
			_weldCsData.att_get("SUBTYPE", ref subtype);

			DataItem data = Main.weldGet(null);

			object[] subtypes = new object[0];
			Main.weldDir(ref subtypes, null);

			foreach (object key in subtypes)
			{
				if (Convert.ToInt32(key) >= 132)
				{
					data.set(key, null);  // remove types from 132 on
				}
			}

			DlSlideDlg dialog = new DlSlideDlg(Main.msgGet("ATH_DCL_HLBZ_079", "Schweissnaht"), data, subtype, "ATH_WELD_CS");
			dialog.ShowDialog();
			if (dialog.m_ret == 1 && subtype != dialog._newSubtype)
			{
				this._weldCsData.att_set("SUBTYPE", dialog._newSubtype);
				Main.weldCsRecalc(new DataItem(), "SUBTYPE");
				this.detailsDefaults();
			}
		}

		private void detailsDefaults()
		{
			this.m_defaults_is_running = true;

			// read component list
			object[] subtypes = new object[0];
			Main.weldDir(ref subtypes, null);

			// read subtype
			string subtype = "";
			_weldCsData.att_get("SUBTYPE", ref subtype);
			if (!CplArray.Contains(subtypes, (object)subtype) && subtypes.Length > 0) subtype = (string)subtypes[0];  // use 1st pos as subtype, if invalid type was given

			// read label of the component
			string label = "";
			this.subtypeCb.Items.Clear();
			foreach (object type in subtypes)
			{
				if (Convert.ToInt32(type) < 132)						// types from 132 on are left out of the list
				{
					label = "";
					Main.weldGet(new object[] { type, "LABEL" }, ref label);
					label = label.Length == 0 ? "ATH_DCL_HLBZ_079" : label;
					label = Main.msgGet(label, label);
					if (label.Length > 0) this.subtypeCb.Items.Add(label);
				}
			}

			// read slide
			string slide = "";
			Main.weldGet(new object[] { subtype, "SLIDE" }, ref slide);
			label = "";
			Main.weldGet(new object[] { subtype, "LABEL" }, ref label);

			// read actual config
			double a = 0.0;
			_weldCsData.att_get("A", ref a);
			double z = 0.0;
			_weldCsData.att_get("Z", ref z);
			double w = 0.0;
			_weldCsData.att_get("W", ref w);
			bool sa = false;
			_weldCsData.att_get("SA", ref sa);
			double l = 0.0;
			_weldCsData.att_get("L", ref l);
			double e = 0.0;
			_weldCsData.att_get("E", ref e);
			int n = 0;
			_weldCsData.att_get("N", ref n);
			double len = 0.0;
			_weldCsData.att_get("LEN", ref len);
			string matId = "";
			_weldCsData.att_get("MAT", ref matId);

			// read order
			string order = "";
			DataItem obj = this._weldCsData.gen_from_cfg(false);
			string mKey = Main.objKey(obj, 3);
			string eKey = Main.objKey(obj, 4);
			if (mKey == eKey)
			{
				// if model entity then retrieve from config
				_weldCsData.att_get("ORDER", ref order);
			}
			else
			{
				if (Main.objOrderExtGet(eKey, ref order))
				{
					// order stored at the entity
					this.orderLbl.ForeColor = Color.Red;
				}
				else
				{
					// if no order at all then retrieve from the order provider
					Ath_Net.Ath.objOrderGet(ref order, obj);
					this.orderLbl.ForeColor = SystemColors.ControlText;
				}
			}
			this._weldCsData.att_set("ORDER", order);
			this.orderLbl.Text = order;

			// read draw type
			string draw = "";
			_weldCsData.att_get("DRAW", ref draw);

			// read options
			string[] required = new string[0];
			string v = "";
			if (Main.weldGet(new object[] { subtype, "REQUIRED" }, ref v))
			{
				required = new string[] { v };
			}
			else
			{
				Main.weldGet(new object[] { subtype, "REQUIRED" }, ref required);
			}

			string[] allowed = new string[0];
			string v2 = "";
			if (Main.weldGet(new object[] { subtype, "ALLOWED" }, ref v2))
			{
				allowed = new string[] { v2 };
			}
			else
			{
				Main.weldGet(new object[] { subtype, "ALLOWED" }, ref allowed);
			}

			string[] allowedBreak = new string[0];
			string v3 = "";
			if (Main.weldGet(new object[] { subtype, "BREAK" }, ref v3))
			{
				allowedBreak = new string[] { v3 };
			}
			else
			{
				Main.weldGet(new object[] { subtype, "BREAK" }, ref allowedBreak);
			}

			// read "has_thickness" flag
			bool hasThick = Main.weldGet(new object[] { subtype, "THICK" }) != null || subtype == "131";

			// read the "in_between" flag
			bool inBetween = (1 < n) || CplArray.Contains(required, "E");

			// write actual values to dialog
			this._weldCsData.att_set("SUBTYPE", subtype);

			// slide
			this.slideDp.gdx().clear();
			if (slide.Length > 0)
			{
				this.slideDp.Enabled = true;
				DataItem gen = this._weldCsData.gen_from_cfg(true);
				string fn = slide.Replace("(" + subtype + ")", "") + ".slb";
				if (!Main.cpl_file_find(fn, ref fn)) Main.cpl_file_find("ath_wlds.slb", ref fn);
				slideDp.gdx().AddDisplayList(Main.gdxImageSld(subtype, fn, 0, gen));
				slideDp.zoomExtents();
			}
			else
			{
				this.slideDp.Enabled = false;
			}
			if (subtypes.Length > 0 && CplArray.Contains(subtypes, (object)subtype)) this.subtypeCb.SelectedIndex = CplArray.IndexOf(subtypes, (object)subtype);

			// inputs: A/Z/SA
			if (CplArray.Contains(required, "S"))
			{
				this.idALbl.Text = "s";
				this.idZLbl.Text = " ";
				this.saRadio.Enabled = false;
				this.szRadio.Enabled = false;
				this.saRadio.Checked = true;
			}
			else if (CplArray.Contains(required, "A") && CplArray.Contains(required, "Z"))
			{
				this.idALbl.Text = "a";
				this.idZLbl.Text = "z";
				this.saRadio.Enabled = true;
				this.szRadio.Enabled = true;
				this.saRadio.Checked = sa;
				this.szRadio.Checked = !sa;
			}
			else if (CplArray.Contains(required, "D") && CplArray.Contains(required, "E"))
			{
				this.idALbl.Text = "d";
				this.idZLbl.Text = " ";
				this.saRadio.Enabled = false;
				this.szRadio.Enabled = false;
				this.saRadio.Checked = true;
			}
			if (subtype == "127") this.idALbl.Text = "d";

			// input: N (break)
			this.isBreakChk.Enabled = allowedBreak.Length > 0;

			// input_l or input_len
			if (inBetween)
			{
				this.isBreakChk.Checked = true;
				if (CplArray.Contains(allowed, "L") || CplArray.Contains(allowedBreak, "L"))
				{
					this.lTb.setVal(l);
				}
				else
				{
					this.lTb.Text = "";
				}
				this.eTb.setVal(e);
				this.nTb.setVal(n);

				// input label
				lTb.Enabled = CplArray.Contains(allowed, "L") || CplArray.Contains(allowedBreak, "L");
				this.lGetBtn.Enabled = CplArray.Contains(allowed, "L") || CplArray.Contains(allowedBreak, "L");
				Control[] subItems = { this.eTb, this.nTb, this.eGetBtn };
				foreach (Control item in subItems) item.Enabled = true;

				this.lenTb.Text = "";
				this.lenTb.Enabled = false;
				this.lenGetBtn.Enabled = false;

				Main.dimWeldLabelInit(this._weldCsData.gen_from_cfg(false));
				string txt = "";
				Main.cfgGet(new object[] { "*WLDS*", "TXT2" }, ref txt);
				this.lenTxtLbl.Text = txt;
			}
			else
			{
				this.isBreakChk.Checked = false;
				this.lTb.Text = "";
				this.eTb.Text = "";
				this.nTb.Text = "";
				Control[] items = { this.lTb, this.eTb, this.nTb, this.lGetBtn, this.eGetBtn };
				foreach (Control item in items) item.Enabled = false;

				lenTb.setVal(len);
				this.lenTb.Enabled = true;
				this.lenGetBtn.Enabled = true;

				this.lenTxtLbl.Text = "";
			}

			// value section
			this.aTb.setVal(a);
			if (hasThick)
			{
				this.zTb.setVal(z);
			}
			else
			{
				this.zTb.Text = "";
			}
			this.zTb.Enabled = hasThick;
			this.zGetBtn.Enabled = hasThick;

			double angleFix = 0;
			if (Main.weldGet(new object[] { subtype, "ANGLE" }, ref angleFix))
			{
				if (angleFix == 0)
				{
					this.wTb.Text = "";
				}
				else
				{
					this.wTb.setVal(angleFix);
				}
				this.wTb.Enabled = false;
				this.wGetBtn.Enabled = false;
			}
			else
			{
				this.wTb.setVal(w);
				this.wTb.Enabled = true;
				this.wGetBtn.Enabled = true;
			}

			MatMgr mgr = new MatMgr();
			this.matLbl.Text = mgr.matLabel(matId);

			// update the heading
			this.bgrLabelLbl.Text = Main.weldCsLabel(this._weldCsData.gen_from_cfg(false));

			// get btns
			aGetBtn.Enabled = !this.isSubDlg();
			zGetBtn.Enabled = !this.isSubDlg();
			wGetBtn.Enabled = !this.isSubDlg();
			lenGetBtn.Enabled = !this.isSubDlg();
			lGetBtn.Enabled = !this.isSubDlg();
			eGetBtn.Enabled = !this.isSubDlg();

			this.defaults0();
			this.m_defaults_is_running = false;
		}

		private void restoreBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			if (Ath_Net.LspDlg.ObjRestore("WELD_CS", 1, this.Handle.ToInt64()) == 1)
			{
				this.defaults0();
				this.adminDefaults();
			}
		}

		private void saveBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			if (Ath_Net.LspDlg.ObjSave("WELD_CS", this.Handle.ToInt64()))
			{
				this.defaults0();
				this.adminDefaults();
			}
		}

		private void objectBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this.m_ret = 2;
			base.Close();
		}

		private void presetBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			DataItem gen = this._weldCsData.gen_from_cfg(false);
			Ath_Net.Ath.ObjPresetSave("WELD_CS", gen);

			this.adminDefaults();
		}

		private void presetRemBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*WELD_CS*" }, null);

			this.defaults0();
			this.adminDefaults();
		}

		private void resetBtn_Click(object sender, EventArgs e)
		{
			if (this.m_defaults_is_running) return;

			this._weldCsData.att_reset();

			this.defaults0();
			this.adminDefaults();
		}

		private void adminDefaults()
		{
			this.m_defaults_is_running = true;

			// edit cfg, if available
			Ename edit_ent = new Ename();
			DtaFilePointer edit_cfg = null;
			if (Main.editObj(ref edit_ent, "WELD_CS"))
			{
				edit_cfg = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, edit_ent);
			}

			// subtype
			object[] subtype = new object[0];
			Main.weldDir(ref subtype, null);
			string obj_subtype = "";
			_weldCsData.att_get("SUBTYPE", ref obj_subtype);
			if (!CplArray.Contains(subtype, (object)obj_subtype) && subtype.Length > 0) obj_subtype = (string)subtype[0];

			// label of subtype
			string label = "";
			Main.weldGet(new object[] { obj_subtype, "LABEL" }, ref label);

			// order
			DataItem gen = this._weldCsData.gen_from_cfg(false);
			string order = "";
			string mKey = Main.objKey(gen, 3);
			string eKey = Main.objKey(gen, 4);
			if (mKey == eKey) 
			{
				// Model
				_weldCsData.att_get("ORDER", ref order);  
			} 
			else
			{
				Ath_Net.Ath.objOrderGet(ref order, gen);
			}

			// label again
			this.labelLbl.Text = Main.weldCsLabel(this._weldCsData.gen_from_cfg(false));
			this.orderLbl2.Text = order;

			// label
			this.bgrLabelLbl.Text = Main.weldCsLabel(this._weldCsData.gen_from_cfg(false));

			// from edit cfg
			Ename entName = new Ename();
			if (edit_cfg != null) edit_cfg.get(new object[] { "", "OBJ" }, ref entName);
			if (!Ename.isNullOrEmpty(entName))
			{
				this.nameLbl.setTxt(edit_cfg);
				this.folderLbl.setTxt(edit_cfg);
			}
			else
			{
				nameLbl.Text = "";
				folderLbl.Text = "";
			}

			// object btn
			this.objectBtn.Enabled = !this.isSubDlg();

			// preset
			object[] cfgs = new object[0];
			Main.cfgDir(CFG.Path("*ATH_OBJ_PROP*", "*WELD_CS*"), ref cfgs);
			this.presetRemBtn.Enabled = cfgs.Length > 0;

			if (edit_cfg != null) DtaFilePointer.close(ref edit_cfg);
			this.m_defaults_is_running = false;
		}

		// -------------------------------- Windows Form Designer generated code -------------------------------

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeldCsDlg));
			this.imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
			this.gb5 = new System.Windows.Forms.GroupBox();
			this.layerBtn = new QuavaNorSharp.Controls.CplLayerButton();
			this.isMirrorChk = new System.Windows.Forms.CheckBox();
			this.axisChk = new System.Windows.Forms.CheckBox();
			this.outlineRadio = new System.Windows.Forms.RadioButton();
			this.hatchedRadio = new System.Windows.Forms.RadioButton();
			this.bgrLabelLbl = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.detailsTab = new System.Windows.Forms.TabPage();
			this.gb2 = new System.Windows.Forms.GroupBox();
			this.slideDp = new QuavaNorSharp.Controls.CplDisplayImage();
			this.subtypeCb = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.isBreakChk = new System.Windows.Forms.CheckBox();
			this.aGetBtn = new System.Windows.Forms.Button();
			this.zGetBtn = new System.Windows.Forms.Button();
			this.wGetBtn = new System.Windows.Forms.Button();
			this.lenGetBtn = new System.Windows.Forms.Button();
			this.idALbl = new System.Windows.Forms.Label();
			this.idZLbl = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.aTb = new QuavaNorSharp.Controls.cplTextBox();
			this.zTb = new QuavaNorSharp.Controls.cplTextBox();
			this.wTb = new QuavaNorSharp.Controls.cplTextBox();
			this.lenTb = new QuavaNorSharp.Controls.cplTextBox();
			this.saRadio = new System.Windows.Forms.RadioButton();
			this.szRadio = new System.Windows.Forms.RadioButton();
			this.lenTxtLbl = new System.Windows.Forms.Label();
			this.lGetBtn = new System.Windows.Forms.Button();
			this.eGetBtn = new System.Windows.Forms.Button();
			this.lTb = new QuavaNorSharp.Controls.cplTextBox();
			this.eTb = new QuavaNorSharp.Controls.cplTextBox();
			this.nLbl = new System.Windows.Forms.Label();
			this.nTb = new QuavaNorSharp.Controls.cplTextBox();
			this.matSelectBtn = new System.Windows.Forms.Button();
			this.matLbl = new System.Windows.Forms.Label();
			this.orderSetBtn = new System.Windows.Forms.Button();
			this.orderLbl = new System.Windows.Forms.Label();
			this.adminTab = new System.Windows.Forms.TabPage();
			this.gb4 = new System.Windows.Forms.GroupBox();
			this.lbl6 = new System.Windows.Forms.Label();
			this.lbl7 = new System.Windows.Forms.Label();
			this.lbl8 = new System.Windows.Forms.Label();
			this.lbl9 = new System.Windows.Forms.Label();
			this.nameLbl = new QuavaNorSharp.Controls.CplNameLabel();
			this.folderLbl = new QuavaNorSharp.Controls.CplProdSysLabel();
			this.labelLbl = new System.Windows.Forms.Label();
			this.orderLbl2 = new System.Windows.Forms.Label();
			this.restoreBtn = new System.Windows.Forms.Button();
			this.saveBtn = new System.Windows.Forms.Button();
			this.objectBtn = new System.Windows.Forms.Button();
			this.presetBtn = new System.Windows.Forms.Button();
			this.presetRemBtn = new System.Windows.Forms.Button();
			this.resetBtn = new System.Windows.Forms.Button();
			this.athFavoritCtrl1 = new QuavaNorSharp.Controls.AthFavoritCtrl();
			this.infoTxt = new QuavaNorSharp.Controls.CplErrorMsg();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
			this.gb5.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.detailsTab.SuspendLayout();
			this.gb2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.slideDp)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.adminTab.SuspendLayout();
			this.gb4.SuspendLayout();
			this.athFavoritCtrl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(651, 539);
			this.panel4.TabIndex = 0;
			// 
			// imgDp
			// 
			this.imgDp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.imgDp.BackColor = System.Drawing.SystemColors.Control;
			this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
			this.imgDp.Location = new System.Drawing.Point(9, 49);
			this.imgDp.Name = "imgDp";
			this.imgDp.Size = new System.Drawing.Size(375, 404);
			this.imgDp.TabIndex = 1;
			this.imgDp.TabStop = false;
			// 
			// gb5
			// 
			this.gb5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gb5.Controls.Add(this.layerBtn);
			this.gb5.Controls.Add(this.isMirrorChk);
			this.gb5.Controls.Add(this.axisChk);
			this.gb5.Controls.Add(this.outlineRadio);
			this.gb5.Controls.Add(this.hatchedRadio);
			this.gb5.Location = new System.Drawing.Point(12, 459);
			this.gb5.Name = "gb5";
			this.gb5.Size = new System.Drawing.Size(372, 73);
			this.gb5.TabIndex = 38;
			this.gb5.TabStop = false;
			this.gb5.Text = "Darstellung";
			// 
			// layerBtn
			// 
			this.layerBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.layerBtn.Image = global::QuavaNorSharp.Properties.Resources.Layer_settings;
			this.layerBtn.Location = new System.Drawing.Point(316, 20);
			this.layerBtn.Margin = new System.Windows.Forms.Padding(1);
			this.layerBtn.Name = "layerBtn";
			this.layerBtn.Size = new System.Drawing.Size(40, 40);
			this.layerBtn.TabIndex = 49;
			this.layerBtn.UseVisualStyleBackColor = true;
			this.layerBtn.Click += new System.EventHandler(this.layerBtn_Click);
			// 
			// isMirrorChk
			// 
			this.isMirrorChk.AutoSize = true;
			this.isMirrorChk.Location = new System.Drawing.Point(20, 20);
			this.isMirrorChk.Name = "isMirrorChk";
			this.isMirrorChk.Size = new System.Drawing.Size(76, 17);
			this.isMirrorChk.TabIndex = 0;
			this.isMirrorChk.Text = "Gespiegelt";
			this.isMirrorChk.UseVisualStyleBackColor = true;
			this.isMirrorChk.CheckedChanged += new System.EventHandler(this.isMirrorChk_CheckedChanged);
			// 
			// axisChk
			// 
			this.axisChk.AutoSize = true;
			this.axisChk.Location = new System.Drawing.Point(20, 43);
			this.axisChk.Name = "axisChk";
			this.axisChk.Size = new System.Drawing.Size(62, 17);
			this.axisChk.TabIndex = 1;
			this.axisChk.Text = "Achsen";
			this.axisChk.UseVisualStyleBackColor = true;
			this.axisChk.CheckedChanged += new System.EventHandler(this.axisChk_CheckedChanged);
			// 
			// outlineRadio
			// 
			this.outlineRadio.Location = new System.Drawing.Point(153, 20);
			this.outlineRadio.Name = "outlineRadio";
			this.outlineRadio.Size = new System.Drawing.Size(150, 17);
			this.outlineRadio.TabIndex = 2;
			this.outlineRadio.Text = "Kontur";
			this.outlineRadio.CheckedChanged += new System.EventHandler(this.outlineRadio_CheckedChanged);
			// 
			// hatchedRadio
			// 
			this.hatchedRadio.Location = new System.Drawing.Point(153, 42);
			this.hatchedRadio.Name = "hatchedRadio";
			this.hatchedRadio.Size = new System.Drawing.Size(150, 17);
			this.hatchedRadio.TabIndex = 3;
			this.hatchedRadio.Text = "Gefüllt";
			this.hatchedRadio.CheckedChanged += new System.EventHandler(this.hatchedRadio_CheckedChanged);
			// 
			// bgrLabelLbl
			// 
			this.bgrLabelLbl.AutoSize = true;
			this.bgrLabelLbl.Location = new System.Drawing.Point(89, 19);
			this.bgrLabelLbl.Name = "bgrLabelLbl";
			this.bgrLabelLbl.Size = new System.Drawing.Size(26, 13);
			this.bgrLabelLbl.TabIndex = 39;
			this.bgrLabelLbl.Text = "XxX";
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.detailsTab);
			this.tabControl1.Controls.Add(this.adminTab);
			this.tabControl1.Location = new System.Drawing.Point(390, 9);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(493, 523);
			this.tabControl1.TabIndex = 40;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// detailsTab
			// 
			this.detailsTab.Controls.Add(this.gb2);
			this.detailsTab.Controls.Add(this.groupBox1);
			this.detailsTab.Location = new System.Drawing.Point(4, 22);
			this.detailsTab.Name = "detailsTab";
			this.detailsTab.Padding = new System.Windows.Forms.Padding(3);
			this.detailsTab.Size = new System.Drawing.Size(485, 497);
			this.detailsTab.TabIndex = 0;
			this.detailsTab.Text = "Eigenschaften";
			this.detailsTab.UseVisualStyleBackColor = true;
			// 
			// gb2
			// 
			this.gb2.Controls.Add(this.slideDp);
			this.gb2.Controls.Add(this.subtypeCb);
			this.gb2.Location = new System.Drawing.Point(15, 13);
			this.gb2.Name = "gb2";
			this.gb2.Size = new System.Drawing.Size(453, 179);
			this.gb2.TabIndex = 2;
			this.gb2.TabStop = false;
			this.gb2.Text = "Art";
			// 
			// slideDp
			// 
			this.slideDp.BackColor = System.Drawing.SystemColors.Control;
			this.slideDp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.slideDp.Cursor = System.Windows.Forms.Cursors.Default;
			this.slideDp.Location = new System.Drawing.Point(261, 19);
			this.slideDp.Name = "slideDp";
			this.slideDp.Size = new System.Drawing.Size(183, 150);
			this.slideDp.TabIndex = 2;
			this.slideDp.TabStop = false;
			this.slideDp.Click += new System.EventHandler(this.img2_Click);
			// 
			// subtypeCb
			// 
			this.subtypeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.subtypeCb.Location = new System.Drawing.Point(11, 19);
			this.subtypeCb.Name = "subtypeCb";
			this.subtypeCb.Size = new System.Drawing.Size(234, 21);
			this.subtypeCb.TabIndex = 0;
			this.subtypeCb.SelectedIndexChanged += new System.EventHandler(this.subtypeCb_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.isBreakChk);
			this.groupBox1.Controls.Add(this.aGetBtn);
			this.groupBox1.Controls.Add(this.zGetBtn);
			this.groupBox1.Controls.Add(this.wGetBtn);
			this.groupBox1.Controls.Add(this.lenGetBtn);
			this.groupBox1.Controls.Add(this.idALbl);
			this.groupBox1.Controls.Add(this.idZLbl);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.aTb);
			this.groupBox1.Controls.Add(this.zTb);
			this.groupBox1.Controls.Add(this.wTb);
			this.groupBox1.Controls.Add(this.lenTb);
			this.groupBox1.Controls.Add(this.saRadio);
			this.groupBox1.Controls.Add(this.szRadio);
			this.groupBox1.Controls.Add(this.lenTxtLbl);
			this.groupBox1.Controls.Add(this.lGetBtn);
			this.groupBox1.Controls.Add(this.eGetBtn);
			this.groupBox1.Controls.Add(this.lTb);
			this.groupBox1.Controls.Add(this.eTb);
			this.groupBox1.Controls.Add(this.nLbl);
			this.groupBox1.Controls.Add(this.nTb);
			this.groupBox1.Controls.Add(this.matSelectBtn);
			this.groupBox1.Controls.Add(this.matLbl);
			this.groupBox1.Controls.Add(this.orderSetBtn);
			this.groupBox1.Controls.Add(this.orderLbl);
			this.groupBox1.Location = new System.Drawing.Point(15, 198);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(453, 285);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Eigenschaften";
			// 
			// isBreakChk
			// 
			this.isBreakChk.AutoSize = true;
			this.isBreakChk.Location = new System.Drawing.Point(11, 135);
			this.isBreakChk.Name = "isBreakChk";
			this.isBreakChk.Size = new System.Drawing.Size(91, 17);
			this.isBreakChk.TabIndex = 0;
			this.isBreakChk.Text = "Unterbrochen";
			this.isBreakChk.UseVisualStyleBackColor = true;
			this.isBreakChk.CheckedChanged += new System.EventHandler(this.isBreakChk_CheckedChanged);
			// 
			// aGetBtn
			// 
			this.aGetBtn.Location = new System.Drawing.Point(11, 19);
			this.aGetBtn.Name = "aGetBtn";
			this.aGetBtn.Size = new System.Drawing.Size(120, 23);
			this.aGetBtn.TabIndex = 1;
			this.aGetBtn.Text = "Nennmaß <";
			this.aGetBtn.Click += new System.EventHandler(this.aGetBtn_Click);
			// 
			// zGetBtn
			// 
			this.zGetBtn.Location = new System.Drawing.Point(11, 48);
			this.zGetBtn.Name = "zGetBtn";
			this.zGetBtn.Size = new System.Drawing.Size(120, 23);
			this.zGetBtn.TabIndex = 2;
			this.zGetBtn.Text = "Breite <";
			this.zGetBtn.Click += new System.EventHandler(this.zGetBtn_Click);
			// 
			// wGetBtn
			// 
			this.wGetBtn.Location = new System.Drawing.Point(11, 77);
			this.wGetBtn.Name = "wGetBtn";
			this.wGetBtn.Size = new System.Drawing.Size(120, 23);
			this.wGetBtn.TabIndex = 3;
			this.wGetBtn.Text = "Winkel <";
			this.wGetBtn.Click += new System.EventHandler(this.wGetBtn_Click);
			// 
			// lenGetBtn
			// 
			this.lenGetBtn.Location = new System.Drawing.Point(11, 106);
			this.lenGetBtn.Name = "lenGetBtn";
			this.lenGetBtn.Size = new System.Drawing.Size(120, 23);
			this.lenGetBtn.TabIndex = 4;
			this.lenGetBtn.Text = "Länge <";
			this.lenGetBtn.Click += new System.EventHandler(this.lenGetBtn_Click);
			// 
			// idALbl
			// 
			this.idALbl.AutoSize = true;
			this.idALbl.Location = new System.Drawing.Point(134, 24);
			this.idALbl.Name = "idALbl";
			this.idALbl.Size = new System.Drawing.Size(13, 13);
			this.idALbl.TabIndex = 5;
			this.idALbl.Text = "a";
			// 
			// idZLbl
			// 
			this.idZLbl.AutoSize = true;
			this.idZLbl.Location = new System.Drawing.Point(134, 53);
			this.idZLbl.Name = "idZLbl";
			this.idZLbl.Size = new System.Drawing.Size(12, 13);
			this.idZLbl.TabIndex = 6;
			this.idZLbl.Text = "z";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(137, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = " ";
			// 
			// aTb
			// 
			this.aTb.Location = new System.Drawing.Point(173, 19);
			this.aTb.Name = "aTb";
			this.aTb.Size = new System.Drawing.Size(100, 20);
			this.aTb.TabIndex = 8;
			this.aTb.Validating += new System.ComponentModel.CancelEventHandler(this.aTb_Validating);
			// 
			// zTb
			// 
			this.zTb.Location = new System.Drawing.Point(173, 50);
			this.zTb.Name = "zTb";
			this.zTb.Size = new System.Drawing.Size(100, 20);
			this.zTb.TabIndex = 9;
			this.zTb.Validating += new System.ComponentModel.CancelEventHandler(this.zTb_Validating);
			// 
			// wTb
			// 
			this.wTb.Location = new System.Drawing.Point(173, 79);
			this.wTb.Name = "wTb";
			this.wTb.Size = new System.Drawing.Size(100, 20);
			this.wTb.TabIndex = 10;
			this.wTb.Validating += new System.ComponentModel.CancelEventHandler(this.wTb_Validating);
			// 
			// lenTb
			// 
			this.lenTb.Location = new System.Drawing.Point(173, 108);
			this.lenTb.Name = "lenTb";
			this.lenTb.Size = new System.Drawing.Size(100, 20);
			this.lenTb.TabIndex = 11;
			this.lenTb.Validating += new System.ComponentModel.CancelEventHandler(this.lenTb_Validating);
			// 
			// saRadio
			// 
			this.saRadio.Location = new System.Drawing.Point(344, 20);
			this.saRadio.Name = "saRadio";
			this.saRadio.Size = new System.Drawing.Size(100, 17);
			this.saRadio.TabIndex = 12;
			this.saRadio.CheckedChanged += new System.EventHandler(this.saRadio_CheckedChanged);
			// 
			// szRadio
			// 
			this.szRadio.Location = new System.Drawing.Point(344, 51);
			this.szRadio.Name = "szRadio";
			this.szRadio.Size = new System.Drawing.Size(100, 17);
			this.szRadio.TabIndex = 13;
			this.szRadio.CheckedChanged += new System.EventHandler(this.szRadio_CheckedChanged);
			// 
			// lenTxtLbl
			// 
			this.lenTxtLbl.AutoSize = true;
			this.lenTxtLbl.Location = new System.Drawing.Point(292, 111);
			this.lenTxtLbl.Name = "lenTxtLbl";
			this.lenTxtLbl.Size = new System.Drawing.Size(38, 13);
			this.lenTxtLbl.TabIndex = 14;
			this.lenTxtLbl.Text = "len_txt";
			// 
			// lGetBtn
			// 
			this.lGetBtn.Location = new System.Drawing.Point(11, 158);
			this.lGetBtn.Name = "lGetBtn";
			this.lGetBtn.Size = new System.Drawing.Size(120, 23);
			this.lGetBtn.TabIndex = 15;
			this.lGetBtn.Text = "Segment <";
			this.lGetBtn.Click += new System.EventHandler(this.lGetBtn_Click);
			// 
			// eGetBtn
			// 
			this.eGetBtn.Location = new System.Drawing.Point(11, 187);
			this.eGetBtn.Name = "eGetBtn";
			this.eGetBtn.Size = new System.Drawing.Size(120, 23);
			this.eGetBtn.TabIndex = 16;
			this.eGetBtn.Text = "Abstand <";
			this.eGetBtn.Click += new System.EventHandler(this.eGetBtn_Click);
			// 
			// lTb
			// 
			this.lTb.Location = new System.Drawing.Point(173, 158);
			this.lTb.Name = "lTb";
			this.lTb.Size = new System.Drawing.Size(100, 20);
			this.lTb.TabIndex = 17;
			this.lTb.Validating += new System.ComponentModel.CancelEventHandler(this.lTb_Validating);
			// 
			// eTb
			// 
			this.eTb.Location = new System.Drawing.Point(173, 189);
			this.eTb.Name = "eTb";
			this.eTb.Size = new System.Drawing.Size(100, 20);
			this.eTb.TabIndex = 18;
			this.eTb.Validating += new System.ComponentModel.CancelEventHandler(this.eTb_Validating);
			// 
			// nLbl
			// 
			this.nLbl.AutoSize = true;
			this.nLbl.Location = new System.Drawing.Point(292, 163);
			this.nLbl.Name = "nLbl";
			this.nLbl.Size = new System.Drawing.Size(39, 13);
			this.nLbl.TabIndex = 19;
			this.nLbl.Text = "Anzahl";
			// 
			// nTb
			// 
			this.nTb.Location = new System.Drawing.Point(344, 158);
			this.nTb.Name = "nTb";
			this.nTb.Size = new System.Drawing.Size(100, 20);
			this.nTb.TabIndex = 20;
			this.nTb.Validating += new System.ComponentModel.CancelEventHandler(this.nTb_Validating);
			// 
			// matSelectBtn
			// 
			this.matSelectBtn.Location = new System.Drawing.Point(11, 216);
			this.matSelectBtn.Name = "matSelectBtn";
			this.matSelectBtn.Size = new System.Drawing.Size(120, 23);
			this.matSelectBtn.TabIndex = 21;
			this.matSelectBtn.Text = "Material ...";
			this.matSelectBtn.Click += new System.EventHandler(this.matSelectBtn_Click);
			// 
			// matLbl
			// 
			this.matLbl.AutoSize = true;
			this.matLbl.Location = new System.Drawing.Point(170, 221);
			this.matLbl.Name = "matLbl";
			this.matLbl.Size = new System.Drawing.Size(43, 13);
			this.matLbl.TabIndex = 22;
			this.matLbl.Text = "material";
			// 
			// orderSetBtn
			// 
			this.orderSetBtn.Location = new System.Drawing.Point(11, 245);
			this.orderSetBtn.Name = "orderSetBtn";
			this.orderSetBtn.Size = new System.Drawing.Size(120, 23);
			this.orderSetBtn.TabIndex = 23;
			this.orderSetBtn.Text = "Artikel ...";
			this.orderSetBtn.Click += new System.EventHandler(this.orderSetBtn_Click);
			// 
			// orderLbl
			// 
			this.orderLbl.AutoSize = true;
			this.orderLbl.Location = new System.Drawing.Point(170, 250);
			this.orderLbl.Name = "orderLbl";
			this.orderLbl.Size = new System.Drawing.Size(31, 13);
			this.orderLbl.TabIndex = 24;
			this.orderLbl.Text = "order";
			// 
			// adminTab
			// 
			this.adminTab.Controls.Add(this.gb4);
			this.adminTab.Controls.Add(this.restoreBtn);
			this.adminTab.Controls.Add(this.saveBtn);
			this.adminTab.Controls.Add(this.objectBtn);
			this.adminTab.Controls.Add(this.presetBtn);
			this.adminTab.Controls.Add(this.presetRemBtn);
			this.adminTab.Controls.Add(this.resetBtn);
			this.adminTab.Location = new System.Drawing.Point(4, 22);
			this.adminTab.Name = "adminTab";
			this.adminTab.Padding = new System.Windows.Forms.Padding(3);
			this.adminTab.Size = new System.Drawing.Size(485, 497);
			this.adminTab.TabIndex = 1;
			this.adminTab.Text = "Verwaltung";
			this.adminTab.UseVisualStyleBackColor = true;
			// 
			// gb4
			// 
			this.gb4.Controls.Add(this.lbl6);
			this.gb4.Controls.Add(this.lbl7);
			this.gb4.Controls.Add(this.lbl8);
			this.gb4.Controls.Add(this.lbl9);
			this.gb4.Controls.Add(this.nameLbl);
			this.gb4.Controls.Add(this.folderLbl);
			this.gb4.Controls.Add(this.labelLbl);
			this.gb4.Controls.Add(this.orderLbl2);
			this.gb4.Location = new System.Drawing.Point(20, 21);
			this.gb4.Name = "gb4";
			this.gb4.Size = new System.Drawing.Size(445, 110);
			this.gb4.TabIndex = 7;
			this.gb4.TabStop = false;
			this.gb4.Text = "Eigenschaften";
			// 
			// lbl6
			// 
			this.lbl6.AutoSize = true;
			this.lbl6.Location = new System.Drawing.Point(20, 20);
			this.lbl6.Name = "lbl6";
			this.lbl6.Size = new System.Drawing.Size(35, 13);
			this.lbl6.TabIndex = 0;
			this.lbl6.Text = "Name";
			// 
			// lbl7
			// 
			this.lbl7.AutoSize = true;
			this.lbl7.Location = new System.Drawing.Point(20, 39);
			this.lbl7.Name = "lbl7";
			this.lbl7.Size = new System.Drawing.Size(39, 13);
			this.lbl7.TabIndex = 1;
			this.lbl7.Text = "Ordner";
			// 
			// lbl8
			// 
			this.lbl8.AutoSize = true;
			this.lbl8.Location = new System.Drawing.Point(20, 58);
			this.lbl8.Name = "lbl8";
			this.lbl8.Size = new System.Drawing.Size(69, 13);
			this.lbl8.TabIndex = 2;
			this.lbl8.Text = "Bezeichnung";
			// 
			// lbl9
			// 
			this.lbl9.AutoSize = true;
			this.lbl9.Location = new System.Drawing.Point(20, 77);
			this.lbl9.Name = "lbl9";
			this.lbl9.Size = new System.Drawing.Size(36, 13);
			this.lbl9.TabIndex = 3;
			this.lbl9.Text = "Artikel";
			// 
			// nameLbl
			// 
			this.nameLbl.AutoSize = true;
			this.nameLbl.Location = new System.Drawing.Point(143, 20);
			this.nameLbl.Name = "nameLbl";
			this.nameLbl.Size = new System.Drawing.Size(33, 13);
			this.nameLbl.TabIndex = 4;
			this.nameLbl.Text = "name";
			// 
			// folderLbl
			// 
			this.folderLbl.AutoSize = true;
			this.folderLbl.Location = new System.Drawing.Point(143, 39);
			this.folderLbl.Name = "folderLbl";
			this.folderLbl.Size = new System.Drawing.Size(33, 13);
			this.folderLbl.TabIndex = 5;
			this.folderLbl.Text = "folder";
			// 
			// labelLbl
			// 
			this.labelLbl.AutoSize = true;
			this.labelLbl.Location = new System.Drawing.Point(143, 58);
			this.labelLbl.Name = "labelLbl";
			this.labelLbl.Size = new System.Drawing.Size(29, 13);
			this.labelLbl.TabIndex = 6;
			this.labelLbl.Text = "label";
			// 
			// orderLbl2
			// 
			this.orderLbl2.AutoSize = true;
			this.orderLbl2.Location = new System.Drawing.Point(143, 77);
			this.orderLbl2.Name = "orderLbl2";
			this.orderLbl2.Size = new System.Drawing.Size(31, 13);
			this.orderLbl2.TabIndex = 7;
			this.orderLbl2.Text = "order";
			// 
			// restoreBtn
			// 
			this.restoreBtn.Location = new System.Drawing.Point(345, 188);
			this.restoreBtn.Name = "restoreBtn";
			this.restoreBtn.Size = new System.Drawing.Size(120, 23);
			this.restoreBtn.TabIndex = 8;
			this.restoreBtn.Text = "Holen";
			this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
			// 
			// saveBtn
			// 
			this.saveBtn.Location = new System.Drawing.Point(345, 217);
			this.saveBtn.Name = "saveBtn";
			this.saveBtn.Size = new System.Drawing.Size(120, 23);
			this.saveBtn.TabIndex = 9;
			this.saveBtn.Text = "Speichern";
			this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
			// 
			// objectBtn
			// 
			this.objectBtn.Location = new System.Drawing.Point(345, 246);
			this.objectBtn.Name = "objectBtn";
			this.objectBtn.Size = new System.Drawing.Size(120, 23);
			this.objectBtn.TabIndex = 10;
			this.objectBtn.Text = "Objekt <";
			this.objectBtn.Click += new System.EventHandler(this.objectBtn_Click);
			// 
			// presetBtn
			// 
			this.presetBtn.Location = new System.Drawing.Point(345, 275);
			this.presetBtn.Name = "presetBtn";
			this.presetBtn.Size = new System.Drawing.Size(120, 23);
			this.presetBtn.TabIndex = 11;
			this.presetBtn.Text = "Als Vorgabe";
			this.presetBtn.Click += new System.EventHandler(this.presetBtn_Click);
			// 
			// presetRemBtn
			// 
			this.presetRemBtn.Location = new System.Drawing.Point(345, 304);
			this.presetRemBtn.Name = "presetRemBtn";
			this.presetRemBtn.Size = new System.Drawing.Size(120, 23);
			this.presetRemBtn.TabIndex = 12;
			this.presetRemBtn.Text = "Vorgabe entfernen";
			this.presetRemBtn.Click += new System.EventHandler(this.presetRemBtn_Click);
			// 
			// resetBtn
			// 
			this.resetBtn.Location = new System.Drawing.Point(345, 333);
			this.resetBtn.Name = "resetBtn";
			this.resetBtn.Size = new System.Drawing.Size(120, 23);
			this.resetBtn.TabIndex = 13;
			this.resetBtn.Text = "Reset";
			this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
			// 
			// athFavoritCtrl1
			// 
			this.athFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.athFavoritCtrl1.Location = new System.Drawing.Point(9, 9);
			this.athFavoritCtrl1.Margin = new System.Windows.Forms.Padding(0);
			this.athFavoritCtrl1.Name = "athFavoritCtrl1";
			this.athFavoritCtrl1.ObjType = "WELD_CS";
			// 
			// athFavoritCtrl1.RestoreBtn
			// 
			this.athFavoritCtrl1.RestoreBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_restore;
			this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.athFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point(36, 0);
			this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
			this.athFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size(30, 30);
			this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
			this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
			this.athFavoritCtrl1.RestoreBtn.Click += new System.EventHandler(this.athFavoritCtrl1_RestoreBtn_Click);
			// 
			// athFavoritCtrl1.SaveBtn
			// 
			this.athFavoritCtrl1.SaveBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_save;
			this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.athFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point(0, 0);
			this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
			this.athFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size(30, 30);
			this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
			this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
			this.athFavoritCtrl1.Size = new System.Drawing.Size(66, 31);
			this.athFavoritCtrl1.TabIndex = 48;
			// 
			// infoTxt
			// 
			this.infoTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.infoTxt.AutoSize = true;
			this.infoTxt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.infoTxt.Location = new System.Drawing.Point(10, 537);
			this.infoTxt.Margin = new System.Windows.Forms.Padding(5);
			this.infoTxt.Name = "infoTxt";
			this.infoTxt.Size = new System.Drawing.Size(47, 37);
			this.infoTxt.TabIndex = 51;
			// 
			// WeldCsDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(888, 571);
			this.Controls.Add(this.athFavoritCtrl1);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.bgrLabelLbl);
			this.Controls.Add(this.gb5);
			this.Controls.Add(this.imgDp);
			this.Controls.Add(this.infoTxt);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(904, 609);
			this.Name = "WeldCsDlg";
			this.Text = "Schweißnahtquerschnitt";
			this.Controls.SetChildIndex(this.imgDp, 0);
			this.Controls.SetChildIndex(this.gb5, 0);
			this.Controls.SetChildIndex(this.bgrLabelLbl, 0);
			this.Controls.SetChildIndex(this.tabControl1, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.athFavoritCtrl1, 0);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
			this.gb5.ResumeLayout(false);
			this.gb5.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.detailsTab.ResumeLayout(false);
			this.gb2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.slideDp)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.adminTab.ResumeLayout(false);
			this.gb4.ResumeLayout(false);
			this.gb4.PerformLayout();
			this.athFavoritCtrl1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components = null;
		private QuavaNorSharp.Controls.CplDisplayImage imgDp;
		private System.Windows.Forms.GroupBox gb5;
		private System.Windows.Forms.CheckBox isMirrorChk;
		private System.Windows.Forms.CheckBox axisChk;
		private System.Windows.Forms.RadioButton outlineRadio;
		private System.Windows.Forms.RadioButton hatchedRadio;
		private System.Windows.Forms.Label bgrLabelLbl;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage detailsTab;
		private System.Windows.Forms.TabPage adminTab;
		private System.Windows.Forms.GroupBox gb4;
		private System.Windows.Forms.Label lbl6;
		private System.Windows.Forms.Label lbl7;
		private System.Windows.Forms.Label lbl8;
		private System.Windows.Forms.Label lbl9;
		private QuavaNorSharp.Controls.CplNameLabel nameLbl;
		private QuavaNorSharp.Controls.CplProdSysLabel folderLbl;
		private System.Windows.Forms.Label labelLbl;
		private System.Windows.Forms.Label orderLbl2;
		private System.Windows.Forms.Button restoreBtn;
		private System.Windows.Forms.Button saveBtn;
		private System.Windows.Forms.Button objectBtn;
		private System.Windows.Forms.Button presetBtn;
		private System.Windows.Forms.Button presetRemBtn;
		private System.Windows.Forms.Button resetBtn;
		private System.Windows.Forms.GroupBox gb2;
		private System.Windows.Forms.ComboBox subtypeCb;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox isBreakChk;
		private System.Windows.Forms.Button aGetBtn;
		private System.Windows.Forms.Button zGetBtn;
		private System.Windows.Forms.Button wGetBtn;
		private System.Windows.Forms.Button lenGetBtn;
		private System.Windows.Forms.Label idALbl;
		private System.Windows.Forms.Label idZLbl;
		private System.Windows.Forms.Label label1;
		private QuavaNorSharp.Controls.cplTextBox aTb;
		private QuavaNorSharp.Controls.cplTextBox zTb;
		private QuavaNorSharp.Controls.cplTextBox wTb;
		private QuavaNorSharp.Controls.cplTextBox lenTb;
		private System.Windows.Forms.RadioButton saRadio;
		private System.Windows.Forms.RadioButton szRadio;
		private System.Windows.Forms.Label lenTxtLbl;
		private System.Windows.Forms.Button lGetBtn;
		private System.Windows.Forms.Button eGetBtn;
		private QuavaNorSharp.Controls.cplTextBox lTb;
		private QuavaNorSharp.Controls.cplTextBox eTb;
		private System.Windows.Forms.Label nLbl;
		private QuavaNorSharp.Controls.cplTextBox nTb;
		private System.Windows.Forms.Button matSelectBtn;
		private System.Windows.Forms.Label matLbl;
		private System.Windows.Forms.Button orderSetBtn;
		private System.Windows.Forms.Label orderLbl;
		private QuavaNorSharp.Controls.AthFavoritCtrl athFavoritCtrl1;
		private QuavaNorSharp.Controls.CplLayerButton layerBtn;
		private QuavaNorSharp.Controls.CplErrorMsg infoTxt;
		private QuavaNorSharp.Controls.CplDisplayImage slideDp;
	}
}
