/*
 * Shows a modal WinForms dialog for the decimal places, rounding and zero-suppression settings of
 * linear and angular values, for the entry named by the last element of the configured "STACK"
 * path. DlgInit sets captions and the numeric behaviour of the two rounding boxes, then loads the
 * property record into the shared m_matProp field. defaults() fills every control while
 * m_defaults_is_running is set, so the change handlers, which all route through action(key), don't
 * write back while the dialog is being filled. After that, action updates one field of m_matProp
 * per change, and the OK click passes the whole record to m_matMgr.propSet.
 */
using Cpl_Net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Dialoge;

namespace QuavaNorSharp.Dialoge
{
	public class MatFormatDlg : CplForm
	{
		private System.ComponentModel.IContainer components;

		//CTRL_AREA
		private CplMatLongLabel mat_label_lbl;
		private GroupBox gb1;
		private Label lbl4;
		private Label lbl5;
		private Label lbl6;
		private Label lbl8;
		private ComboBox dec_cb;
		private cplTextBox rnd_tb;
		private Label dimzin1_lbl;
		private CheckBox dimzin_v_chk;
		private CheckBox dimzin_chk;
		private Label lbl12;
		private ComboBox adec_cb;
		private cplTextBox arnd_tb;
		private Label lbl16;
		private Label label3;
		private CheckBox dimazin_v_chk;
		private CheckBox dimazin_chk;
		private Label dimzin2_lbl;
		private Label dimzin3_lbl;

		// member declarations
		private MatMgr m_matMgr = new MatMgr();
		/// <summary>
		/// The one property record the dialog works on: propGet fills it, action and defaults()
		/// change it, and btn_OK_Click_1 saves it.
		/// </summary>
		private MatProp m_matProp = new MatProp();

		#region construct
		public MatFormatDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_isInitialized = true;
		}

		// init dialog
		public override void DlgInit() {
		    setFormText("ATH_DCL_MAT_015", "Format");
		    m_helpTopic = "~_MAT_FORMAT";
		    m_bez = "MAT_FORMAT";
		    setRscMAP();

		    // A single cplEditProp is set up for the linear rounding box and then reused for the
		    // angular box with degree units; the float type, precision 6 and flag 7 carry over to
		    // both.
		    cplEditProp prop_rnd = new cplEditProp();
		    prop_rnd.format = (lFormat)getFormat();
		    prop_rnd.type = cplTextBox.type.kFloat;
		    prop_rnd.prec = 6;
		    prop_rnd.flag = 7;
		    rnd_tb.setEditFlags(prop_rnd);

		    prop_rnd.baseUnits = lUnit.degrees;
		    prop_rnd.dispUnits = lUnit.degrees;
		    arnd_tb.setEditFlags(prop_rnd);
		    arnd_tb.setFormat(lFormat.angle);

		    string dcl_mat = string.Empty;
		    string[] spath = new string[0];
		    if (Main.cfgGet(new object[] { "*MAT_SYS*", "STACK" }, ref spath)) {
		        // If the path holds no backslash, LastIndexOf returns -1 and the +1 keeps the
		        // whole string; with a last element of "a\b\c" the name becomes "c".
		        dcl_mat = spath[spath.Length - 1];
		        dcl_mat = dcl_mat.Substring(dcl_mat.LastIndexOf('\\') + 1);
		    }
		    m_matMgr.propGet(dcl_mat, ref m_matProp);

		    defaults();
		}

		private void setRscMAP() {
		    RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ath_dcl_0000_010", "Darstellung"));
		    RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_MAT_138", "Genauigkeit"));
		    RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_DCL_MAT_020", "Rundung"));
		    RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_DCL_MAT_139", "Null unterdrücken"));
		    RSC_MAP.Add(new CtrlResourceItem(lbl8.Name, "ATH_DCL_MAT_021", "Linear"));
		    RSC_MAP.Add(new CtrlResourceItem(lbl12.Name, "ATH_DCL_MAT_022", "Winkel"));


		    RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
		    RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

		    upd("RSC", Controls);
		}

		private void dec_cb_SelectedIndexChanged(object sender, EventArgs ev) {
		    action("dec");
		}

		private void rnd_tb_Validating(object sender, CancelEventArgs ev) {
		    // Only text the user actually changed triggers action, so tabbing through an untouched
		    // box neither reformats it nor rewrites the record.
		    if (((cplTextBox)sender).Modified)
		        action("rnd");
		}

		private void dimzin_v_chk_CheckedChanged(object sender, EventArgs e) {
		    action("dimzin_v");
		}

		private void dimzin_chk_CheckedChanged(object sender, EventArgs e) {
		    action("dimzin");
		}

		private void adec_cb_SelectedIndexChanged(object sender, EventArgs e) {
		    action("adec");
		}

		private void arnd_tb_Validating(object sender, CancelEventArgs e) {
		    if (((cplTextBox)sender).Modified)
		        action("arnd");
		}

		private void dimazin_v_chk_CheckedChanged(object sender, EventArgs e) {
		    action("dimazin_v");
		}

		private void dimazin_chk_CheckedChanged(object sender, EventArgs e) {
		    action("dimazin");
		}

		#endregion construct

		// dialog specific methods

		/******************************************************************
		 * DLG specific callback routines - triggered by events in controls
		 ******************************************************************/
		private void action(string key) {
		    // defaults() sets the controls itself, which raises these same events; this guard
		    // keeps those calls from overwriting m_matProp.
		    if (m_defaults_is_running) return;

		    DataItem di = new DataItem();
		    di.set("dec", "DIMDEC");
		    di.set("adec", "DIMADEC");
		    di.set("rnd", "DIMRND");
		    di.set("arnd", "DIMRND");

		    lUnit unit = lUnit.degrees;
		    unit = Main.acadUnitGet();

		    // Each branch changes just one setting; the other one is carried over from the stored
		    // value.
		    int _dimzin = m_matProp.dimzin;
		    int _dimazin = m_matProp.dimazin;

		    if (key == "dec") {
		        m_matProp.dec = dec_cb.SelectedIndex;
		    }

		    else if (key == "rnd") {
		        double rnd = m_matProp.rnd;
		        // rnd starts as the stored value and is passed by reference to getVal; the value
		        // that comes back is reformatted to 6 places and written into the box so the
		        // display matches what is stored.
		        rnd_tb.getVal(ref rnd);

		        // additional actions to display rnd
		        string Sstr = string.Empty;
		        Methods.LabelFormatVal(ref Sstr, rnd, "kFloat", 6, (lFormat)getFormat(), false);
		        rnd_tb.Text = Sstr;
		        m_matProp.rnd = rnd;
		    }

		    else if (key == "dimzin_v") {
		        // In imperial units dimzin is one of 0..3, coded by the two boxes as 0 both
		        // checked, 1 neither, 2 only dimzin_chk, 3 only dimzin_v_chk; each table toggles
		        // one box and keeps the other, e.g. 1 with dimzin_v_chk checked becomes 3. Values
		        // outside 0..3 pass through unchanged.
		        if (unit == lUnit.imperial) {
		            if (dimzin_v_chk.Checked) {
		                if (0 == _dimzin) _dimzin = 0;
		                else if (1 == _dimzin) _dimzin = 3;
		                else if (2 == _dimzin) _dimzin = 0;
		                else if (3 == _dimzin) _dimzin = 3;
		            }
		            else {
		                if (0 == _dimzin) _dimzin = 2;
		                else if (1 == _dimzin) _dimzin = 1;
		                else if (2 == _dimzin) _dimzin = 2;
		                else if (3 == _dimzin) _dimzin = 1;
		            }
		        }
		        else {
		            // In other units dimzin_v_chk owns bit 4 and dimzin_chk bit 8; every other bit
		            // is dropped. Example: 12 with dimzin_v_chk cleared gives (8 & 12) + 0 = 8.
		            _dimzin = (8 & _dimzin) + (dimzin_v_chk.Checked ? 4 : 0);
		        }
		        m_matProp.dimzin = _dimzin;

		    }

		    else if (key == "dimzin") {
		        if (unit == lUnit.imperial) {
		            if (dimzin_chk.Checked) {
		                if (0 == _dimzin) _dimzin = 0;
		                else if (1 == _dimzin) _dimzin = 2;
		                else if (2 == _dimzin) _dimzin = 2;
		                else if (3 == _dimzin) _dimzin = 0;
		            }
		            else {
		                if (0 == _dimzin) _dimzin = 3;
		                else if (1 == _dimzin) _dimzin = 1;
		                else if (2 == _dimzin) _dimzin = 1;
		                else if (3 == _dimzin) _dimzin = 3;
		            }
		        }
		        else {
		            _dimzin = (4 & _dimzin) + (dimzin_chk.Checked ? 8 : 0);
		        }
		        m_matProp.dimzin = _dimzin;
		    }


		    else if (key == "adec") {
		        m_matProp.adec = adec_cb.SelectedIndex;
		    }

		    else if (key == "arnd") {
		        double arnd = m_matProp.arnd;
		        arnd_tb.getVal(ref arnd);
		        // additional actions to display arnd
		        string Sstr = string.Empty;
		        Methods.LabelFormatVal(ref Sstr, arnd, "kFloat", 6, lFormat.angle, false);
		        arnd_tb.Text = Sstr;
		        m_matProp.arnd = arnd;
		    }

		    else if (key == "dimazin_v") {
		        // dimazin_v_chk owns bit 1 and dimazin_chk bit 2, so 3 with dimazin_v_chk cleared
		        // gives 2.
		        _dimazin = (2 & _dimazin) + (dimazin_v_chk.Checked ? 1 : 0);
		        m_matProp.dimazin = _dimazin;
		    }

		    else if (key == "dimazin") {
		        _dimazin = (1 & _dimazin) + (dimazin_chk.Checked ? 2 : 0);
		        m_matProp.dimazin = _dimazin;
		    }

		}

		private void defaults() {
		    // Kept set until the very end, so none of the Checked or SelectedIndex assignments
		    // below reaches action.
		    m_defaults_is_running = true;

		    string dcl_mat = string.Empty;
		    string[] spath = new string[0];
		    if (Main.cfgGet(new object[] { "*MAT_SYS*", "STACK" }, ref spath)) {
		        dcl_mat = spath[spath.Length - 1];
		        dcl_mat = dcl_mat.Substring(dcl_mat.LastIndexOf('\\') + 1);
		    }
		    m_matMgr.propGet(dcl_mat, ref m_matProp);
		    mat_label_lbl.updateText(dcl_mat, "-1");

		    string dialog_bez = string.Empty;
		    dialog_bez = Main.bezGet(m_matProp.label);

		    string[] linLst = cpl.dim_dec_lst(false);
		    string[] imperialLst = cpl.dim_dec_lst(true);

		    PropMode modus = m_matProp.is_form;

		    lUnit unit = lUnit.degrees;
		    unit = Main.acadUnitGet();

		    // use these variables to init values if modus is kCreate
		    int dec_default = 0;
		    // In create mode the starting values come from Main.acadGetVar instead of the stored
		    // record.
		    if (modus == PropMode.kCreate) dec_default = (int)Main.acadGetVar("DIMDEC");
		    else dec_default = m_matProp.dec;

		    int adec_default = 0;
		    if (modus == PropMode.kCreate) adec_default = (int)Main.acadGetVar("DIMADEC");
		    else adec_default = m_matProp.adec;

		    double rnd_default = 0;
		    if (modus == PropMode.kCreate) rnd_default = (double)Main.acadGetVar("DIMRND");
		    else rnd_default = m_matProp.rnd;

		    double arnd_default = 0;
		    if (modus == PropMode.kCreate) arnd_default = (double)Main.acadGetVar("DIMRND");
		    else arnd_default = m_matProp.arnd;

		    int dimzin_default = 0;
		    if (modus == PropMode.kCreate) dimzin_default = (int)Main.acadGetVar("DIMZIN");
		    else dimzin_default = m_matProp.dimzin;

		    int dimazin_default = 0;
		    if (modus == PropMode.kCreate) dimazin_default = (int)Main.acadGetVar("DIMAZIN");
		    else dimazin_default = m_matProp.dimazin;

		    // The separator labels sit between the two zero-suppression boxes, showing a foot and
		    // an inch mark in imperial units and a decimal point otherwise. Any dimzin value that
		    // doesn't fit the active unit's code set falls back to 0.
		    if (unit == lUnit.imperial) {
		        dimzin1_lbl.Text = " ";
		        dimzin2_lbl.Text = "'";
		        dimzin3_lbl.Text = "\"";
		        dimzin_default = CplArray.Contains(new int[] { 0, 1, 2, 3 }, dimzin_default) ? dimzin_default : 0;
		    }
		    else {
		        dimzin1_lbl.Text = " ";
		        dimzin2_lbl.Text = ".";
		        dimzin3_lbl.Text = " ";
		        dimzin_default = CplArray.Contains(new int[] { 0, 4, 8, 12 }, dimzin_default) ? dimzin_default : 0;
		    }

		    // Only in edit mode is the normalized set copied back, so an out-of-range dimzin
		    // stored earlier is saved as 0 when OK is pressed.
		    if (modus == PropMode.kEdit) {
		        m_matProp.dec = dec_default;
		        m_matProp.rnd = rnd_default;
		        m_matProp.dimzin = dimzin_default;
		        m_matProp.adec = adec_default;
		        m_matProp.arnd = arnd_default;
		        m_matProp.dimazin = dimazin_default;
		    }

		    mat_label_lbl.updateText(dcl_mat, "-1");
		    // updateText fills the label first, and then the name is put in front of that text.
		    mat_label_lbl.Text = dcl_mat + " " + mat_label_lbl.Text;

		    // set defaults for prec.
		    dec_cb.Items.Clear();
		    // The linear list depends on the unit, while the angular list below always uses the
		    // non-imperial list.
		    foreach (string s in unit == lUnit.imperial ? imperialLst : linLst)
		        dec_cb.Items.Add(s);
		    // The index must lie inside the list just filled; ComboBox throws for an index past
		    // its item count.
		    dec_cb.SelectedIndex = dec_default;

		    adec_cb.Items.Clear();
		    foreach (string s in linLst)
		        adec_cb.Items.Add(s);
		    adec_cb.SelectedIndex = adec_default;

		    // rnd
		    string rndstr = string.Empty;
		    Methods.LabelFormatVal(ref rndstr, rnd_default, "kFloat", 6, (lFormat)getFormat(), false);
		    rnd_tb.Text = rndstr;

		    // arnd
		    string arndstr = string.Empty;
		    Methods.LabelFormatVal(ref arndstr, arnd_default, "kFloat", 6, lFormat.angle, false);
		    arnd_tb.Text = arndstr;

		    // dimzin
		    if (unit == lUnit.imperial) {
		        // Decodes the imperial 0..3 codes with the same table action uses, e.g. 2 checks
		        // only dimzin_chk.
		        dimzin_chk.Checked = CplArray.Contains(new int[] { 0, 2 }, dimzin_default);
		        dimzin_v_chk.Checked = CplArray.Contains(new int[] { 0, 3 }, dimzin_default);
		    }
		    else {
		        dimzin_chk.Checked = 8 == (8 & dimzin_default);
		        dimzin_v_chk.Checked = 4 == (4 & dimzin_default);
		    }

		    // dimazin
		    dimazin_chk.Checked = 2 == (2 & dimazin_default);
		    dimazin_v_chk.Checked = 1 == (1 & dimazin_default);

		    // The settings can be changed only in edit mode; in any other mode the controls stay
		    // disabled and action is never triggered.
		    foreach (Control ctrl in new Control[] { dec_cb, rnd_tb, dimzin_chk, dimzin_v_chk, adec_cb, arnd_tb, dimazin_chk, dimazin_v_chk }) {
		        ctrl.Enabled = modus == PropMode.kEdit;
		    }

		    // From here on, control changes write through action into m_matProp.
		    m_defaults_is_running = false;
		}

		public static bool ath_mat_format() {
		    MatFormatDlg dlg = new MatFormatDlg();
		    dlg.m_helpTopic = "~_mat_format";
		    // Presetting m_ret to 5 means the call reports false unless m_ret is 1 once ShowDialog
		    // returns.
		    dlg.m_ret = 5;
		    dlg.ShowDialog();
		    return dlg.m_ret == 1;
		}

		private void btn_OK_Click_1(object sender, EventArgs e) {
		    // Saves the whole record as action left it, including fields the user didn't touch.
		    m_matMgr.propSet(m_matProp);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is disposed only on an explicit Dispose call, not when
			// called from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mat_label_lbl = new QuavaNorSharp.Controls.CplMatLongLabel();
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dimazin_v_chk = new System.Windows.Forms.CheckBox();
			this.dimazin_chk = new System.Windows.Forms.CheckBox();
			this.dimzin2_lbl = new System.Windows.Forms.Label();
			this.dimzin3_lbl = new System.Windows.Forms.Label();
			this.lbl4 = new System.Windows.Forms.Label();
			this.lbl5 = new System.Windows.Forms.Label();
			this.lbl6 = new System.Windows.Forms.Label();
			this.lbl8 = new System.Windows.Forms.Label();
			this.dec_cb = new System.Windows.Forms.ComboBox();
			this.rnd_tb = new QuavaNorSharp.Controls.cplTextBox();
			this.dimzin1_lbl = new System.Windows.Forms.Label();
			this.dimzin_v_chk = new System.Windows.Forms.CheckBox();
			this.dimzin_chk = new System.Windows.Forms.CheckBox();
			this.lbl12 = new System.Windows.Forms.Label();
			this.adec_cb = new System.Windows.Forms.ComboBox();
			this.arnd_tb = new QuavaNorSharp.Controls.cplTextBox();
			this.lbl16 = new System.Windows.Forms.Label();
			this.panel4.SuspendLayout();
			this.gb1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(224, 165);
			// 
			// btn_OK
			// 
			this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click_1);
			// 
			// mat_label_lbl
			// 
			this.mat_label_lbl.AutoSize = true;
			this.mat_label_lbl.Location = new System.Drawing.Point(12, 9);
			this.mat_label_lbl.Name = "mat_label_lbl";
			this.mat_label_lbl.Size = new System.Drawing.Size(442, 26);
			this.mat_label_lbl.TabIndex = 38;
			// 
			// gb1
			// 
			this.gb1.Controls.Add(this.label3);
			this.gb1.Controls.Add(this.dimazin_v_chk);
			this.gb1.Controls.Add(this.dimazin_chk);
			this.gb1.Controls.Add(this.dimzin2_lbl);
			this.gb1.Controls.Add(this.dimzin3_lbl);
			this.gb1.Controls.Add(this.lbl4);
			this.gb1.Controls.Add(this.lbl5);
			this.gb1.Controls.Add(this.lbl6);
			this.gb1.Controls.Add(this.lbl8);
			this.gb1.Controls.Add(this.dec_cb);
			this.gb1.Controls.Add(this.rnd_tb);
			this.gb1.Controls.Add(this.dimzin1_lbl);
			this.gb1.Controls.Add(this.dimzin_v_chk);
			this.gb1.Controls.Add(this.dimzin_chk);
			this.gb1.Controls.Add(this.lbl12);
			this.gb1.Controls.Add(this.adec_cb);
			this.gb1.Controls.Add(this.arnd_tb);
			this.gb1.Controls.Add(this.lbl16);
			this.gb1.Location = new System.Drawing.Point(12, 37);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(443, 122);
			this.gb1.TabIndex = 39;
			this.gb1.TabStop = false;
			this.gb1.Text = "Darstellung";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(353, 91);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(10, 13);
			this.label3.TabIndex = 26;
			this.label3.Text = ".";
			// 
			// dimazin_v_chk
			// 
			this.dimazin_v_chk.AutoSize = true;
			this.dimazin_v_chk.Location = new System.Drawing.Point(332, 90);
			this.dimazin_v_chk.Name = "dimazin_v_chk";
			this.dimazin_v_chk.Size = new System.Drawing.Size(15, 14);
			this.dimazin_v_chk.TabIndex = 23;
			this.dimazin_v_chk.UseVisualStyleBackColor = true;
			this.dimazin_v_chk.CheckedChanged += new System.EventHandler(this.dimazin_v_chk_CheckedChanged);
			// 
			// dimazin_chk
			// 
			this.dimazin_chk.AutoSize = true;
			this.dimazin_chk.Location = new System.Drawing.Point(376, 90);
			this.dimazin_chk.Name = "dimazin_chk";
			this.dimazin_chk.Size = new System.Drawing.Size(15, 14);
			this.dimazin_chk.TabIndex = 24;
			this.dimazin_chk.UseVisualStyleBackColor = true;
			this.dimazin_chk.CheckedChanged += new System.EventHandler(this.dimazin_chk_CheckedChanged);
			// 
			// dimzin2_lbl
			// 
			this.dimzin2_lbl.AutoSize = true;
			this.dimzin2_lbl.Location = new System.Drawing.Point(193, 91);
			this.dimzin2_lbl.Name = "dimzin2_lbl";
			this.dimzin2_lbl.Size = new System.Drawing.Size(10, 13);
			this.dimzin2_lbl.TabIndex = 21;
			this.dimzin2_lbl.Text = ".";
			// 
			// dimzin3_lbl
			// 
			this.dimzin3_lbl.AutoSize = true;
			this.dimzin3_lbl.Location = new System.Drawing.Point(237, 91);
			this.dimzin3_lbl.Name = "dimzin3_lbl";
			this.dimzin3_lbl.Size = new System.Drawing.Size(17, 13);
			this.dimzin3_lbl.TabIndex = 20;
			this.dimzin3_lbl.Text = " X";
			// 
			// lbl4
			// 
			this.lbl4.AutoSize = true;
			this.lbl4.Location = new System.Drawing.Point(17, 35);
			this.lbl4.Name = "lbl4";
			this.lbl4.Size = new System.Drawing.Size(64, 13);
			this.lbl4.TabIndex = 1;
			this.lbl4.Text = "Genauigkeit";
			// 
			// lbl5
			// 
			this.lbl5.AutoSize = true;
			this.lbl5.Location = new System.Drawing.Point(17, 65);
			this.lbl5.Name = "lbl5";
			this.lbl5.Size = new System.Drawing.Size(51, 13);
			this.lbl5.TabIndex = 2;
			this.lbl5.Text = "Rundung";
			// 
			// lbl6
			// 
			this.lbl6.AutoSize = true;
			this.lbl6.Location = new System.Drawing.Point(17, 94);
			this.lbl6.Name = "lbl6";
			this.lbl6.Size = new System.Drawing.Size(91, 13);
			this.lbl6.TabIndex = 3;
			this.lbl6.Text = "Null unterdrücken";
			// 
			// lbl8
			// 
			this.lbl8.AutoSize = true;
			this.lbl8.Location = new System.Drawing.Point(154, 13);
			this.lbl8.Name = "lbl8";
			this.lbl8.Size = new System.Drawing.Size(36, 13);
			this.lbl8.TabIndex = 4;
			this.lbl8.Text = "Linear";
			// 
			// dec_cb
			// 
			this.dec_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dec_cb.Location = new System.Drawing.Point(154, 32);
			this.dec_cb.Name = "dec_cb";
			this.dec_cb.Size = new System.Drawing.Size(100, 21);
			this.dec_cb.TabIndex = 5;
			this.dec_cb.SelectedIndexChanged += new System.EventHandler(this.dec_cb_SelectedIndexChanged);
			// 
			// rnd_tb
			// 
			this.rnd_tb.Location = new System.Drawing.Point(154, 59);
			this.rnd_tb.Name = "rnd_tb";
			this.rnd_tb.Size = new System.Drawing.Size(100, 20);
			this.rnd_tb.TabIndex = 6;
			this.rnd_tb.Validating += new System.ComponentModel.CancelEventHandler(this.rnd_tb_Validating);
			// 
			// dimzin1_lbl
			// 
			this.dimzin1_lbl.AutoSize = true;
			this.dimzin1_lbl.Location = new System.Drawing.Point(149, 91);
			this.dimzin1_lbl.Name = "dimzin1_lbl";
			this.dimzin1_lbl.Size = new System.Drawing.Size(17, 13);
			this.dimzin1_lbl.TabIndex = 7;
			this.dimzin1_lbl.Text = " X";
			// 
			// dimzin_v_chk
			// 
			this.dimzin_v_chk.AutoSize = true;
			this.dimzin_v_chk.Location = new System.Drawing.Point(172, 90);
			this.dimzin_v_chk.Name = "dimzin_v_chk";
			this.dimzin_v_chk.Size = new System.Drawing.Size(15, 14);
			this.dimzin_v_chk.TabIndex = 8;
			this.dimzin_v_chk.UseVisualStyleBackColor = true;
			this.dimzin_v_chk.CheckedChanged += new System.EventHandler(this.dimzin_v_chk_CheckedChanged);
			// 
			// dimzin_chk
			// 
			this.dimzin_chk.AutoSize = true;
			this.dimzin_chk.Location = new System.Drawing.Point(216, 90);
			this.dimzin_chk.Name = "dimzin_chk";
			this.dimzin_chk.Size = new System.Drawing.Size(15, 14);
			this.dimzin_chk.TabIndex = 10;
			this.dimzin_chk.UseVisualStyleBackColor = true;
			this.dimzin_chk.CheckedChanged += new System.EventHandler(this.dimzin_chk_CheckedChanged);
			// 
			// lbl12
			// 
			this.lbl12.AutoSize = true;
			this.lbl12.Location = new System.Drawing.Point(310, 13);
			this.lbl12.Name = "lbl12";
			this.lbl12.Size = new System.Drawing.Size(40, 13);
			this.lbl12.TabIndex = 12;
			this.lbl12.Text = "Winkel";
			// 
			// adec_cb
			// 
			this.adec_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.adec_cb.Location = new System.Drawing.Point(310, 32);
			this.adec_cb.Name = "adec_cb";
			this.adec_cb.Size = new System.Drawing.Size(100, 21);
			this.adec_cb.TabIndex = 13;
			this.adec_cb.SelectedIndexChanged += new System.EventHandler(this.adec_cb_SelectedIndexChanged);
			// 
			// arnd_tb
			// 
			this.arnd_tb.Location = new System.Drawing.Point(310, 59);
			this.arnd_tb.Name = "arnd_tb";
			this.arnd_tb.Size = new System.Drawing.Size(100, 20);
			this.arnd_tb.TabIndex = 14;
			this.arnd_tb.Validating += new System.ComponentModel.CancelEventHandler(this.arnd_tb_Validating);
			// 
			// lbl16
			// 
			this.lbl16.AutoSize = true;
			this.lbl16.Location = new System.Drawing.Point(1186, 92);
			this.lbl16.Name = "lbl16";
			this.lbl16.Size = new System.Drawing.Size(10, 13);
			this.lbl16.TabIndex = 19;
			this.lbl16.Text = " ";
			// 
			// MatFormatDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(466, 201);
			this.Controls.Add(this.mat_label_lbl);
			this.Controls.Add(this.gb1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "AthMatFormatDlg";
			this.Text = "Format";
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.gb1, 0);
			this.Controls.SetChildIndex(this.mat_label_lbl, 0);
			this.panel4.ResumeLayout(false);
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
