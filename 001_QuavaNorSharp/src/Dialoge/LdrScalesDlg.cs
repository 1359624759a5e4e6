/*
 * A modal dialog that edits a sorted list of scale factors kept in the "*LDR_SCALES*"
 * configuration section. The static menu method seeds that section, shows the dialog and, on OK,
 * reads the edited list back. Every control event goes through action, which reads the current
 * state from configuration, changes it and calls defaults to redraw the controls. defaults0 fills
 * the CAD scale list once at start-up, and m_defaults_is_running keeps events raised by that
 * redrawing from re-entering action. Keys used: LDR (the list), ACT_LDR (the selected entry),
 * ACT_IDX (the index into the CAD scale list) and INIT (option bits).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;

using Cpl_Net;
using QuavaNorSharp;
using QuavaNorSharp.Basics;

using System.Linq;
using System.Windows.Forms;
#pragma warning disable CA1416

namespace QuavaNorSharp.Dialoge {
public class LdrScalesDlg : Basics.CplForm {
	public LdrScalesDlg() { // construktor
		InitializeComponent();
		m_isInitialized = true;
	} // construktor
	public override void DlgInit() {
		setFormText("ATH_DCL_DIM_109", "Beschriftungsmaßstäbe");
		m_helpTopic = "~_LDR_SCALES";
		m_bez = "LDR_SCALES";
		setRscMAP(); // CtrlResource
		// The scale text box takes a float with two decimals in base unit lUnit.kM.
		Controls.cplEditProp prop = new Controls.cplEditProp();
		prop.type = QuavaNorSharp.Controls.cplTextBox.type.kFloat;
		prop.prec = 2;
		prop.baseUnits = lUnit.kM;
		tb_scale.setEditFlags(prop);
		// als letztes Aufrufen!
		defaults0();
		// defaults reads the ACT_IDX that defaults0 has just stored, so the two must run in this
		// order.
		defaults();
	} // DlgInit()
	//---------------------------------------------------------------
	private void setRscMAP() {
		RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
		RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
		RSC_MAP.Add(new CtrlResourceItem(lbl_ldr.Name, "ATH_DCL_TYPE_004", "Beschriftung"));
		RSC_MAP.Add(new CtrlResourceItem(lbl_scales.Name, "ATH_DCL_DRAW_115", "Maßstab"));
		RSC_MAP.Add(new CtrlResourceItem(lbl_scale.Name, "CPL_DCL_096", "Faktor"));
		upd("RSC", Controls);
	} // setRscMap
	private void lb_ldr_SelectedIndexChanged(object sender, EventArgs e) {
		action("ldr");
	} // SelectedIndexChanged()
	private void btn_add_Click(object sender, EventArgs e) {
		action("add");
	} // Click()
	private void btn_rem_Click(object sender, EventArgs e) {
		action("rem");
	} // Click()
	private void lb_scales_SelectedIndexChanged(object sender, EventArgs e) {
		action("scales");
	} // SelectedIndexChanged()
	private void tb_scale_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
		action("scale");
	} // Validating()
	private void 	action(string key) {
		// Setting SelectedIndex inside defaults raises SelectedIndexChanged again, and this guard
		// stops that from looping back into action.
		if(m_defaults_is_running) return;
		double[] ldr_scales = new double[0];
		Main.cfgGet(new object[] {"*LDR_SCALES*", "LDR"}, ref ldr_scales);
		double ldr = -1.0;
		Main.cfgGet(new object[] {"*LDR_SCALES*", "ACT_LDR"}, ref ldr);
		// If the stored selection is missing from the list, the first entry is used. An empty list
		// leaves ldr at -1.
		if(!CplArray.Contains(ldr_scales, ldr) && ldr_scales.Length != 0) ldr = ldr_scales[0];
		ScaleDefinition[] scaleDefs = Main.acadScaleList(); ;
		double[] scales = scaleDefs.Select(scaleDef => scaleDef.m_scale).ToArray();
		int idx = -1;
		Main.cfgGet(new object[] {"*LDR_SCALES*", "ACT_IDX"}, ref idx);
		// ElementAtOrDefault yields 0.0 for idx -1 or out of range; "add" then adds nothing.
		double scale = scales.ElementAtOrDefault(idx);
		if(key == "ldr") {
			int i = lb_ldr.SelectedIndex;
			// lb_ldr rows are inserted in the same order as ldr_scales, so the list-box index maps
			// straight to the array index.
			double l = ldr_scales[i];
			Main.cfgSet(new object[] {"*LDR_SCALES*", "ACT_LDR"}, l);
			defaults();
		} else if(key == "add") {
			if(idx < 0 || idx >= scales.Length) return;
			ldr_scales = cpl.lst_cons_uniq(scale, ldr_scales, 0.01);
			// The list is kept in ascending order. "rem" depends on this when it picks the next
			// larger entry.
			Array.Sort(ldr_scales);
			Main.cfgSet(new object[] {"*LDR_SCALES*", "ACT_LDR"}, scale);
			Main.cfgSet(new object[] {"*LDR_SCALES*", "LDR"}, ldr_scales);
			defaults();
		} else if(key == "rem") {
			double nextldr = -1.0;
			// Picks the entry after the removed one. For [50,100,200] with ldr=100, nextldr
			// becomes 200 and the list becomes [50,200].
			if(CplArray.Contains(ldr_scales, ldr) && ldr_scales.Length > CplArray.IndexOf(ldr_scales, ldr) + 1) {
				nextldr = ldr_scales[CplArray.IndexOf(ldr_scales, ldr) + 1];
			}
			if(nextldr == -1.0) {
				if(CplArray.Contains(ldr_scales, ldr)) ldr_scales = CplArray.Remove(ldr_scales, ldr);
				if(ldr_scales.Length != 0) nextldr = ldr_scales[ldr_scales.Length - 1];
			}
			if(CplArray.Contains(ldr_scales, ldr)) ldr_scales = CplArray.Remove(ldr_scales, ldr);
			Main.cfgSet(new object[] {"*LDR_SCALES*", "ACT_LDR"}, nextldr == -1.0 ? null : (object)nextldr);
			// An emptied list or a missing selection is stored as null rather than as an empty
			// value or -1.
			Main.cfgSet(new object[] {"*LDR_SCALES*", "LDR"}, ldr_scales.Length == 0 ? null : (object)ldr_scales);
			defaults();
		} else if(key == "scales") {
			// i is -1 unless the selection lies within the CAD scale list. The resulting index is
			// stored in ACT_IDX.
			int i = Enumerable.Range(0, scaleDefs.Length).Contains(lb_scales.SelectedIndex) ? lb_scales.SelectedIndex : -1;
			scale = scaleDefs.ElementAtOrDefault(i).m_scale;
			Main.cfgSet(new object[] {"*LDR_SCALES*", "ACT_IDX"}, i);
			// Format 2 shows at most two decimals, so 12.5 appears as "12.5" and 100 as "100".
			if(getFormat() == 2) {
				tb_scale.Text = String.Format("{0:0.##}", scale);
			} else {
				tb_scale.setVal(scale);
			}
			btn_add.Enabled = !CplArray.Contains(ldr_scales, scale);
		} else if(key == "scale") {
			double s = scale;
			tb_scale.getVal(ref s);
			// A typed factor is accepted only if it exactly equals one of the CAD scales.
			// Otherwise a warning is shown and the previous scale is written back.
			if(!CplArray.Contains(scales, s)) s = -1.0;
			if(s != -1.0) {
				idx = CplArray.IndexOf(scales, s);
				Main.cfgSet(new object[] {"*LDR_SCALES*", "ACT_IDX"}, idx);
				defaults();
			} else {
				MessageBox.Show(Main.msgGet("ATH_CS_LDR_001", "Kein Maßstab gefunden"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if(getFormat() == 2) {
					tb_scale.Text = String.Format("{0:0.##}", scale);
				} else {
					tb_scale.setVal(scale);
				}
			}
		}
	} // action
	private void defaults0() {
		m_defaults_is_running = true;
		// Liste ACAD-Maßstäben
		ScaleDefinition[] scaleDefs = Main.acadScaleList();
		int idx = -1;
		Main.cfgGet(new object[] {"*LDR_SCALES*", "ACT_IDX"}, ref idx);
		// Maßstab
		lb_scales.Items.Clear();
		for(int i = 0; i < scaleDefs.Length; i++) {
			string name = scaleDefs[i].m_name ?? "";
			// The entry whose name matches the CAD variable cannoscale is marked with "*". The tab
			// separates the marker from the name.
			string s = name == (string)(Main.acadGetVar("cannoscale")) ? "*" : " ";
			s += "\t" + name;
			lb_scales.Items.Insert(i, s);
			// With no stored index, the current cannoscale entry is preselected. If nothing
			// matches, idx stays -1 and the text box shows 1.0.
			if(idx == -1) {
				if(name == (string)(Main.acadGetVar("cannoscale"))) idx = i;
			}
		}
		Main.cfgSet(new object[] {"*LDR_SCALES*", "ACT_IDX"}, idx);
		double act_scale = Enumerable.Range(0, scaleDefs.Length).Contains(idx) ? scaleDefs[idx].m_scale : 1.0;
		if(getFormat() == 2) {
			tb_scale.Text = String.Format("{0:0.##}", act_scale);
		} else {
			tb_scale.setVal(act_scale);
		}
		m_defaults_is_running = false;
	} // defaults0
	private void defaults() { // init defaults/ActVals
		m_defaults_is_running = true;
		// Optionen
		int init = 0;
		Main.cfgGet(new object[] {"*LDR_SCALES*", "INIT"}, ref init);
		// Liste Beschriftungsmaßstäben
		double[] ldr_scales = new double[0];
		Main.cfgGet(new object[] {"*LDR_SCALES*", "LDR"}, ref ldr_scales);
		double ldr = -1.0;
		Main.cfgGet(new object[] {"*LDR_SCALES*", "ACT_LDR"}, ref ldr);
		if(!CplArray.Contains(ldr_scales, ldr) && ldr_scales.Length != 0) ldr = ldr_scales[0];
		// Liste ACAD-Maßstäben
		int idx = -1;
		Main.cfgGet(new object[] {"*LDR_SCALES*", "ACT_IDX"}, ref idx);
		double scale = (Main.acadScaleList() ?? new ScaleDefinition[0]).ElementAtOrDefault(idx).m_scale;
		// The current scale is the inverse of cannoscalevalue, so a value of 0.01 gives 100.
		double act_scale = 1.0 / (double)(Main.acadGetVar("cannoscalevalue"));
		// Beschriftungsmaßstäbe
		Main.cfgSet(new object[] {"*LDR_SCALES*", "ACT_LDR"}, ldr == -1.0 ? null : (object)ldr);
		// Edit
		if(getFormat() == 2) {
			tb_scale.Text = String.Format("{0:0.##}", scale);
		} else {
			tb_scale.setVal(scale);
		}
		if(idx != -1) {
			lb_scales.SelectedIndex = idx;
		}
		// List
		lb_ldr.Items.Clear();
		for(int i = 0; i < ldr_scales.Length; i++) {
			// Uses the matching CAD scale name. If the search returns an empty string, a name
			// built from the factor is shown instead.
			string z = Main.acad_scale_search(ldr_scales[i]);
			if(z.Length == 0) z = cpl.str_fromscale(ldr_scales[i]);
			string s = z == (string)(Main.acadGetVar("cannoscale")) ? "*" : " ";
			s += "\t" + z;
			lb_ldr.Items.Insert(i, s);
		}
		if(ldr != -1.0) {
			if(CplArray.IndexOf(ldr_scales, ldr) != -1) lb_ldr.SelectedIndex = CplArray.IndexOf(ldr_scales, ldr);
			lb_ldr.Enabled = true;
		} else {
			lb_ldr.Enabled = false;
		}
		if(ldr_scales.Length == 0) {
			btn_rem.Enabled = false;
		} else if(ldr_scales.Length == 1 && 2 == (2 & init) ) { // init & 2
			btn_rem.Enabled = false;
		} else if(1 == (1 & init) && ldr == act_scale) { // init & 1
			btn_rem.Enabled = false;
		} else {
			btn_rem.Enabled = true;
		}
		// Adding is offered only while the scale picked in lb_scales is not yet in the list.
		btn_add.Enabled = !CplArray.Contains(ldr_scales, scale);
		m_defaults_is_running = false;
	} // defalts
	//---------------------------------------------------------------
	// menu
	public static double[] menu(double[] scales , int init , string _hlp) {
		// -1 is treated as "no options".
		if(init == -1) init = 0;
		double cannoscalevalue = 1.0 / (double)(Main.acadGetVar("cannoscalevalue"));
		// Bit 1 always passes the current scale to cpl.lst_cons_uniq. Bit 2 does so only when the
		// incoming list is empty.
		if(1 == (1 & init)) { // init & 1
			scales = cpl.lst_cons_uniq(cannoscalevalue, scales, 0.0001);
		}
		if(scales.Length == 0 && 2 == (2 & init) ) { // init & 2
			scales= cpl.lst_cons_uniq(cannoscalevalue, scales, 0.0001);
		}
		// Clearing the selection keys here makes the new dialog fall back to the first entry and
		// to the cannoscale preselection.
		Array.Sort(scales);
		Main.cfgSet(new object[] {"*LDR_SCALES*", "LDR"}, scales);
		Main.cfgSet(new object[] {"*LDR_SCALES*", "ACT_SCALE"}, null);
		Main.cfgSet(new object[] {"*LDR_SCALES*", "ACT_LDR"}, null);
		Main.cfgSet(new object[] {"*LDR_SCALES*", "ACT_IDX"}, null);
		Main.cfgSet(new object[] {"*LDR_SCALES*", "INIT"}, init);
		var ldr_scales_dlg = new Dialoge.LdrScalesDlg();
		double[] sca = null;
		var rslt = ldr_scales_dlg.ShowDialog();
		// On Cancel the method returns null. On OK it returns the list as last stored by action.
		if(rslt == DialogResult.OK) {
			Main.cfgGet(new object[] {"*LDR_SCALES*", "LDR"}, ref sca);
		}
		return sca;
	} // menu()
	//---------------------------------------------------------------
	protected override void Dispose(bool disposing) {
		if(disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	} // Dispose()
	/// <summary>
	/// Builds and lays out the controls and wires their events to the handlers that call action.
	/// Only btn_OK, btn_Cancel and panel4 come from the base form.
	/// </summary>
	private void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LdrScalesDlg));
		lb_scales = new ListBox();
		lbl_scale = new Label();
		tb_scale = new QuavaNorSharp.Controls.cplTextBox();
		btn_rem = new Button();
		btn_add = new Button();
		lbl_scales = new Label();
		lbl_ldr = new Label();
		lb_ldr = new ListBox();
		panel4.SuspendLayout();
		this.SuspendLayout();
		// panel4
		panel4.Location = new Point(135, 322);
		panel4.TabIndex = 0;
		// lb_scales
		lb_scales.FormattingEnabled = true;
		lb_scales.Location = new Point(214, 35);
		lb_scales.Name = "lb_scales";
		lb_scales.Size = new Size(150, 251);
		lb_scales.TabIndex = 18;
		lb_scales.SelectedIndexChanged += new EventHandler(lb_scales_SelectedIndexChanged);
		// lbl_scale
		lbl_scale.AutoSize = true;
		lbl_scale.Location = new Point(211, 295);
		lbl_scale.Name = "lbl_scale";
		lbl_scale.Size = new Size(37, 13);
		lbl_scale.TabIndex = 20;
		lbl_scale.Tag = "";
		lbl_scale.Text = "Faktor";
		// tb_scale
		tb_scale.Location = new Point(283, 292);
		tb_scale.Name = "tb_scale";
		tb_scale.Size = new Size(81, 20);
		tb_scale.TabIndex = 19;
		tb_scale.TextAlign = HorizontalAlignment.Center;
		tb_scale.Validating += new System.ComponentModel.CancelEventHandler(tb_scale_Validating);
		// btn_rem
		btn_rem.Location = new Point(168, 64);
		btn_rem.Name = "btn_rem";
		btn_rem.Size = new Size(40, 23);
		btn_rem.TabIndex = 16;
		btn_rem.Text = ">";
		btn_rem.UseVisualStyleBackColor = true;
		btn_rem.Click += new EventHandler(btn_rem_Click);
		// btn_add
		btn_add.Location = new Point(168, 35);
		btn_add.Name = "btn_add";
		btn_add.Size = new Size(40, 23);
		btn_add.TabIndex = 15;
		btn_add.Text = "<";
		btn_add.UseVisualStyleBackColor = true;
		btn_add.Click += new EventHandler(btn_add_Click);
		// lbl_scales
		lbl_scales.AutoSize = true;
		lbl_scales.Location = new Point(211, 12);
		lbl_scales.Name = "lbl_scales";
		lbl_scales.Size = new Size(48, 13);
		lbl_scales.TabIndex = 17;
		lbl_scales.Text = "Maßstab";
		// lbl_ldr
		lbl_ldr.AutoSize = true;
		lbl_ldr.Location = new Point(9, 11);
		lbl_ldr.Name = "lbl_ldr";
		lbl_ldr.Size = new Size(66, 13);
		lbl_ldr.TabIndex = 13;
		lbl_ldr.Text = "Beschriftung";
		// lb_ldr
		lb_ldr.FormattingEnabled = true;
		lb_ldr.Location = new Point(12, 35);
		lb_ldr.Name = "lb_ldr";
		lb_ldr.Size = new Size(150, 251);
		lb_ldr.TabIndex = 21;
		lb_ldr.SelectedIndexChanged += new EventHandler(lb_ldr_SelectedIndexChanged);
		// LdrScalesDlg
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(372, 354);
		this.Controls.Add(lb_ldr);
		this.Controls.Add(lb_scales);
		this.Controls.Add(lbl_scale);
		this.Controls.Add(tb_scale);
		this.Controls.Add(btn_rem);
		this.Controls.Add(btn_add);
		this.Controls.Add(lbl_scales);
		this.Controls.Add(lbl_ldr);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.Icon = (Icon)resources.GetObject("$this.Icon");
		this.MinimumSize = new Size(378, 380);
		this.Name = "AthLdrScalesDlg";
		this.Text = "Beschriftungsmaßstäbe";
		this.Controls.SetChildIndex(panel4, 0);
		this.Controls.SetChildIndex(lbl_ldr, 0);
		this.Controls.SetChildIndex(lbl_scales, 0);
		this.Controls.SetChildIndex(btn_add, 0);
		this.Controls.SetChildIndex(btn_rem, 0);
		this.Controls.SetChildIndex(tb_scale, 0);
		this.Controls.SetChildIndex(lbl_scale, 0);
		this.Controls.SetChildIndex(lb_scales, 0);
		this.Controls.SetChildIndex(lb_ldr, 0);
		panel4.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	} // InitializeComponent()
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Lists the CAD scales in the order returned by Main.acadScaleList, so row indexes are the
	/// ACT_IDX values.
	/// </summary>
	private ListBox lb_scales;
	private Label lbl_scale;
	private QuavaNorSharp.Controls.cplTextBox tb_scale;
	private Button btn_rem;
	private Button btn_add;
	private Label lbl_scales;
	private Label lbl_ldr;
	/// <summary>
	/// Lists the entries of the LDR configuration list, one row per element in ascending order.
	/// </summary>
	private ListBox lb_ldr;
} // class LdrScalesDlg
} // namespace
