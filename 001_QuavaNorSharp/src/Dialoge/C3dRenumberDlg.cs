/*
 * Runs a dialog for assigning and changing the position numbers of bar and panel elements, and
 * keeps every setting in the *RENUMBER* configuration branch. Every control event passes a key
 * string to quavanor3d_renumber_action. That method re-reads the stored settings, writes back the
 * one that changed and usually calls quavanor3d_renumber_defaults, which repaints all controls
 * from the configuration while a flag silences the events those writes raise. The REF entry is a
 * tree keyed by order and then offer that holds POS, LOT and DUPLICATE lists;
 * quavanor3d_renumber_reorg renumbers clashing positions, rebuilds that tree and stores it.
 * quavanor3d_renumber_recalc builds a fresh tree through quavanor3d_renumber_chk, which first runs
 * ath_logi_object_purge to drop empty elevations and attach every element to a job or offer
 * record, and then moves the stored start position past the positions already used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;
using QuavaNorSharp.Dialoge;
using Ath_Net;
using SolriNia.Dialoge;

namespace QuavaNorSharp.Dialoge
{
	/// <summary>
	/// The dialog holds no settings in fields of its own: every value it edits is read from and
	/// written to the *RENUMBER* configuration branch, so each handler starts by reading it again
	/// instead of trusting the controls.
	/// </summary>
	public class C3dRenumberDlg : CplForm
	{
		/// <summary>
		/// Designer container, released in Dispose only when disposal is explicit.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gb1;
		private System.Windows.Forms.RadioButton change_radio;
		private System.Windows.Forms.RadioButton renumber_radio;
		private cplTextBox order_tb;
		private System.Windows.Forms.Label offer_lbl;
		private System.Windows.Forms.Label order_lbl;
		private cplTextBox offer_tb;
		private System.Windows.Forms.Button order_lst_btn;
		private System.Windows.Forms.GroupBox gb2;
		private System.Windows.Forms.Button lot_lst_btn;
		private System.Windows.Forms.Button offer_lst_btn;
		private cplTextBox lot_tb;
		private System.Windows.Forms.Label lot_lbl;
		private System.Windows.Forms.GroupBox gb3;
		private System.Windows.Forms.RadioButton lot_chg_radio;
		private System.Windows.Forms.RadioButton offer_chg_radio;
		private System.Windows.Forms.RadioButton order_chg_radio;
		private cplTextBox start_tb;
		private System.Windows.Forms.Label incr_lbl;
		private System.Windows.Forms.Label start_lbl;
		private cplTextBox incr_tb;
		private System.Windows.Forms.GroupBox gb4;
		private System.Windows.Forms.GroupBox gb5;
		private System.Windows.Forms.CheckBox panel_chk;
		private System.Windows.Forms.CheckBox bar_chk;
		private System.Windows.Forms.RadioButton all_radio;
		private System.Windows.Forms.RadioButton own_radio;
		private System.Windows.Forms.RadioButton new_radio;
		/// <summary>
		/// msg_lbl and error_pb are made visible together only when REF holds a DUPLICATE entry for
		/// the stored order and offer; otherwise the icon is hidden and the label text is emptied.
		/// </summary>
		private System.Windows.Forms.Label msg_lbl;
		private System.Windows.Forms.PictureBox error_pb;
		/// <summary>
		/// object_btn ends the dialog with m_ret set to 2 instead of closing through the OK button.
		/// </summary>
		private System.Windows.Forms.Button object_btn;
		/// <summary>
		/// reorg_btn is enabled by quavanor3d_renumber_defaults only while a duplicate list exists
		/// for the stored order and offer.
		/// </summary>
		private System.Windows.Forms.Button reorg_btn;

		/// <summary>
		/// m_isInitialized is set only after InitializeComponent has created every control.
		/// </summary>
		public C3dRenumberDlg()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			m_isInitialized = true;
		}

		/// <summary>
		/// Sets caption, help topic and name, applies the localized control texts, makes the
		/// increment box an integer box, and finally fills every control from the configuration.
		/// </summary>
		public override void DlgInit()
		{
			setFormText("ATH_DCL_ST3D_179","Positionen");
			m_helpTopic = "~_ST3D_RENUMBER";
			m_bez = "ST3D_RENUMBER";
			setRscMAP();
			cplEditProp EP_i = new cplEditProp();
			// kInt sets the increment box's edit type to integer, and that box is read later
			// through getVal into an int.
			EP_i.type = cplTextBox.type.kInt;
			incr_tb.setEditFlags(EP_i);
			// Runs last, so the stored values overwrite the designer texts that the boxes hold at
			// this point.
			quavanor3d_renumber_defaults();
		}

		/// <summary>
		/// Each entry pairs a control's Name with a resource key and a German fallback text; upd
		/// runs once, after the whole map has been filled.
		/// </summary>
		private void setRscMAP()
		{
			RSC_MAP.Add(new CtrlResourceItem(gb1.Name,"QUAVANOR3D_085","Aufgabe"));
			RSC_MAP.Add(new CtrlResourceItem(renumber_radio.Name,"QUAVANOR3D_087","Positionierung"));
			RSC_MAP.Add(new CtrlResourceItem(change_radio.Name,"QUAVANOR3D_086","Ändern"));
			RSC_MAP.Add(new CtrlResourceItem(gb2.Name,"ATH_DCL_ST3D_180","Zuordnen"));
			RSC_MAP.Add(new CtrlResourceItem(order_lbl.Name,"ATH_DCL_ST3D_181","Auftrag"));
			RSC_MAP.Add(new CtrlResourceItem(offer_lbl.Name,"QUAVANOR3D_082","Angebot"));
			RSC_MAP.Add(new CtrlResourceItem(lot_lbl.Name,"QUAVANOR3D_083","Teilauftrag/ Los"));
			RSC_MAP.Add(new CtrlResourceItem(gb3.Name,"ATH_CS_C3D_001","Ändern"));
			RSC_MAP.Add(new CtrlResourceItem(order_chg_radio.Name,"ATH_DCL_ST3D_181","Auftrag"));
			RSC_MAP.Add(new CtrlResourceItem(offer_chg_radio.Name,"QUAVANOR3D_082","Angebot"));
			RSC_MAP.Add(new CtrlResourceItem(lot_chg_radio.Name,"QUAVANOR3D_083","Teilauftrag/ Los"));
			RSC_MAP.Add(new CtrlResourceItem(gb4.Name,"QUAVANOR3D_084","Positionsnummer"));
			RSC_MAP.Add(new CtrlResourceItem(start_lbl.Name,"ATH_DCL_ST3D_186","Start"));
			RSC_MAP.Add(new CtrlResourceItem(incr_lbl.Name,"ATH_DCL_ST3D_187","Zählschritt"));
			RSC_MAP.Add(new CtrlResourceItem(gb5.Name,"ATH_DCL_ST3D_188","Anwenden"));
			RSC_MAP.Add(new CtrlResourceItem(bar_chk.Name,"ATH_DCL_ST3D_189","Stäbe"));
			RSC_MAP.Add(new CtrlResourceItem(panel_chk.Name,"ATH_DCL_ST3D_190","Füllungen"));
			RSC_MAP.Add(new CtrlResourceItem(new_radio.Name,"ATH_DCL_ST3D_191","Neue"));
			RSC_MAP.Add(new CtrlResourceItem(own_radio.Name,"ATH_DCL_ST3D_192","+ Zugehörige"));
			RSC_MAP.Add(new CtrlResourceItem(all_radio.Name,"ATH_DCL_ST3D_193","Alle"));
			RSC_MAP.Add(new CtrlResourceItem(reorg_btn.Name,"ATH_CS_C3D_002","Duplikate positionieren"));
			RSC_MAP.Add(new CtrlResourceItem(object_btn.Name,"ATH_CS_C3D_003\\ <","Objekt <"));
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name,"ATH_DCL_ST3D_194","Anwenden"));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,"DLG_002","Abbrechen"));

			// Called only after every entry has been added, so this single upd call receives the
			// complete map together with the form's top-level controls.
			upd("RSC",this.Controls);
		}

		/// <summary>
		/// The usual dispose pattern: designer components are released only on an explicit Dispose
		/// call, never from a finalizer, and the base form then disposes its own controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Die einzige Methode, die für die Designerunterstützung ausgeführt werden muss, ist nicht mit einem vom Code-
		/// Editor geöffneten Editor änderbar.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C3dRenumberDlg));
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.change_radio = new System.Windows.Forms.RadioButton();
			this.renumber_radio = new System.Windows.Forms.RadioButton();
			this.order_tb = new QuavaNorSharp.Controls.cplTextBox();
			this.offer_lbl = new System.Windows.Forms.Label();
			this.order_lbl = new System.Windows.Forms.Label();
			this.offer_tb = new QuavaNorSharp.Controls.cplTextBox();
			this.order_lst_btn = new System.Windows.Forms.Button();
			this.gb2 = new System.Windows.Forms.GroupBox();
			this.lot_lst_btn = new System.Windows.Forms.Button();
			this.offer_lst_btn = new System.Windows.Forms.Button();
			this.lot_tb = new QuavaNorSharp.Controls.cplTextBox();
			this.lot_lbl = new System.Windows.Forms.Label();
			this.gb3 = new System.Windows.Forms.GroupBox();
			this.lot_chg_radio = new System.Windows.Forms.RadioButton();
			this.offer_chg_radio = new System.Windows.Forms.RadioButton();
			this.order_chg_radio = new System.Windows.Forms.RadioButton();
			this.start_tb = new QuavaNorSharp.Controls.cplTextBox();
			this.incr_lbl = new System.Windows.Forms.Label();
			this.start_lbl = new System.Windows.Forms.Label();
			this.incr_tb = new QuavaNorSharp.Controls.cplTextBox();
			this.gb4 = new System.Windows.Forms.GroupBox();
			this.gb5 = new System.Windows.Forms.GroupBox();
			this.panel_chk = new System.Windows.Forms.CheckBox();
			this.bar_chk = new System.Windows.Forms.CheckBox();
			this.all_radio = new System.Windows.Forms.RadioButton();
			this.own_radio = new System.Windows.Forms.RadioButton();
			this.new_radio = new System.Windows.Forms.RadioButton();
			this.msg_lbl = new System.Windows.Forms.Label();
			this.error_pb = new System.Windows.Forms.PictureBox();
			this.object_btn = new System.Windows.Forms.Button();
			this.reorg_btn = new System.Windows.Forms.Button();
			this.panel4.SuspendLayout();
			this.gb1.SuspendLayout();
			this.gb2.SuspendLayout();
			this.gb3.SuspendLayout();
			this.gb4.SuspendLayout();
			this.gb5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(67, 464);
			this.panel4.TabIndex = 0;
			// 
			// btn_OK
			// 
			this.btn_OK.Text = "Anwenden";
			// 
			// gb1
			// 
			this.gb1.Controls.Add(this.change_radio);
			this.gb1.Controls.Add(this.renumber_radio);
			this.gb1.Location = new System.Drawing.Point(13, 11);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(332, 48);
			this.gb1.TabIndex = 1;
			this.gb1.TabStop = false;
			this.gb1.Text = "Aufgabe";
			// 
			// change_radio
			// 
			this.change_radio.AutoSize = true;
			this.change_radio.Location = new System.Drawing.Point(209, 19);
			this.change_radio.Name = "change_radio";
			this.change_radio.Size = new System.Drawing.Size(59, 17);
			this.change_radio.TabIndex = 1;
			this.change_radio.TabStop = true;
			this.change_radio.Text = "Ändern";
			this.change_radio.UseVisualStyleBackColor = true;
			this.change_radio.Click += new System.EventHandler(this.radio_change_Click);
			// 
			// renumber_radio
			// 
			this.renumber_radio.AutoSize = true;
			this.renumber_radio.Location = new System.Drawing.Point(26, 19);
			this.renumber_radio.Name = "renumber_radio";
			this.renumber_radio.Size = new System.Drawing.Size(91, 17);
			this.renumber_radio.TabIndex = 0;
			this.renumber_radio.TabStop = true;
			this.renumber_radio.Text = "Positionierung";
			this.renumber_radio.UseVisualStyleBackColor = true;
			this.renumber_radio.Click += new System.EventHandler(this.radio_renumber_Click);
			// 
			// order_tb
			// 
			this.order_tb.Location = new System.Drawing.Point(145, 19);
			this.order_tb.Name = "order_tb";
			this.order_tb.Size = new System.Drawing.Size(137, 20);
			this.order_tb.TabIndex = 1;
			this.order_tb.Validating += new System.ComponentModel.CancelEventHandler(this.tb_order_Validating);
			// 
			// offer_lbl
			// 
			this.offer_lbl.AutoSize = true;
			this.offer_lbl.Location = new System.Drawing.Point(14, 50);
			this.offer_lbl.Name = "offer_lbl";
			this.offer_lbl.Size = new System.Drawing.Size(47, 13);
			this.offer_lbl.TabIndex = 3;
			this.offer_lbl.Tag = "";
			this.offer_lbl.Text = "Angebot";
			// 
			// order_lbl
			// 
			this.order_lbl.AutoSize = true;
			this.order_lbl.Location = new System.Drawing.Point(14, 22);
			this.order_lbl.Name = "order_lbl";
			this.order_lbl.Size = new System.Drawing.Size(41, 13);
			this.order_lbl.TabIndex = 0;
			this.order_lbl.Tag = "";
			this.order_lbl.Text = "Auftrag";
			// 
			// offer_tb
			// 
			this.offer_tb.Location = new System.Drawing.Point(145, 47);
			this.offer_tb.Name = "offer_tb";
			this.offer_tb.Size = new System.Drawing.Size(137, 20);
			this.offer_tb.TabIndex = 4;
			this.offer_tb.Validating += new System.ComponentModel.CancelEventHandler(this.tb_offer_Validating);
			// 
			// order_lst_btn
			// 
			this.order_lst_btn.Location = new System.Drawing.Point(288, 17);
			this.order_lst_btn.Name = "order_lst_btn";
			this.order_lst_btn.Size = new System.Drawing.Size(36, 23);
			this.order_lst_btn.TabIndex = 2;
			this.order_lst_btn.Tag = "";
			this.order_lst_btn.Text = "...";
			this.order_lst_btn.UseVisualStyleBackColor = true;
			this.order_lst_btn.Click += new System.EventHandler(this.btn_order_lst_Click);
			// 
			// gb2
			// 
			this.gb2.Controls.Add(this.lot_lst_btn);
			this.gb2.Controls.Add(this.offer_lst_btn);
			this.gb2.Controls.Add(this.lot_tb);
			this.gb2.Controls.Add(this.order_lst_btn);
			this.gb2.Controls.Add(this.order_tb);
			this.gb2.Controls.Add(this.lot_lbl);
			this.gb2.Controls.Add(this.offer_tb);
			this.gb2.Controls.Add(this.order_lbl);
			this.gb2.Controls.Add(this.offer_lbl);
			this.gb2.Location = new System.Drawing.Point(14, 70);
			this.gb2.Name = "gb2";
			this.gb2.Size = new System.Drawing.Size(330, 107);
			this.gb2.TabIndex = 2;
			this.gb2.TabStop = false;
			this.gb2.Text = "Zuordnen";
			// 
			// lot_lst_btn
			// 
			this.lot_lst_btn.Location = new System.Drawing.Point(288, 71);
			this.lot_lst_btn.Name = "lot_lst_btn";
			this.lot_lst_btn.Size = new System.Drawing.Size(36, 23);
			this.lot_lst_btn.TabIndex = 8;
			this.lot_lst_btn.Tag = "";
			this.lot_lst_btn.Text = "...";
			this.lot_lst_btn.UseVisualStyleBackColor = true;
			this.lot_lst_btn.Click += new System.EventHandler(this.btn_lot_lst_Click);
			// 
			// offer_lst_btn
			// 
			this.offer_lst_btn.Location = new System.Drawing.Point(288, 44);
			this.offer_lst_btn.Name = "offer_lst_btn";
			this.offer_lst_btn.Size = new System.Drawing.Size(36, 23);
			this.offer_lst_btn.TabIndex = 5;
			this.offer_lst_btn.Tag = "";
			this.offer_lst_btn.Text = "...";
			this.offer_lst_btn.UseVisualStyleBackColor = true;
			this.offer_lst_btn.Click += new System.EventHandler(this.btn_offer_lst_Click);
			// 
			// lot_tb
			// 
			this.lot_tb.Location = new System.Drawing.Point(145, 73);
			this.lot_tb.Name = "lot_tb";
			this.lot_tb.Size = new System.Drawing.Size(137, 20);
			this.lot_tb.TabIndex = 7;
			this.lot_tb.Validating += new System.ComponentModel.CancelEventHandler(this.tb_lot_Validating);
			// 
			// lot_lbl
			// 
			this.lot_lbl.AutoSize = true;
			this.lot_lbl.Location = new System.Drawing.Point(14, 76);
			this.lot_lbl.Name = "lot_lbl";
			this.lot_lbl.Size = new System.Drawing.Size(82, 13);
			this.lot_lbl.TabIndex = 6;
			this.lot_lbl.Tag = "";
			this.lot_lbl.Text = "Teilauftrag/ Los";
			// 
			// gb3
			// 
			this.gb3.Controls.Add(this.lot_chg_radio);
			this.gb3.Controls.Add(this.offer_chg_radio);
			this.gb3.Controls.Add(this.order_chg_radio);
			this.gb3.Location = new System.Drawing.Point(11, 183);
			this.gb3.Name = "gb3";
			this.gb3.Size = new System.Drawing.Size(332, 48);
			this.gb3.TabIndex = 3;
			this.gb3.TabStop = false;
			this.gb3.Text = "Ändern";
			// 
			// lot_chg_radio
			// 
			this.lot_chg_radio.AutoSize = true;
			this.lot_chg_radio.Location = new System.Drawing.Point(225, 19);
			this.lot_chg_radio.Name = "lot_chg_radio";
			this.lot_chg_radio.Size = new System.Drawing.Size(100, 17);
			this.lot_chg_radio.TabIndex = 2;
			this.lot_chg_radio.TabStop = true;
			this.lot_chg_radio.Text = "Teilauftrag/ Los";
			this.lot_chg_radio.UseVisualStyleBackColor = true;
			this.lot_chg_radio.Click += new System.EventHandler(this.radio_lot_chg_Click);
			// 
			// offer_chg_radio
			// 
			this.offer_chg_radio.AutoSize = true;
			this.offer_chg_radio.Location = new System.Drawing.Point(124, 19);
			this.offer_chg_radio.Name = "offer_chg_radio";
			this.offer_chg_radio.Size = new System.Drawing.Size(65, 17);
			this.offer_chg_radio.TabIndex = 1;
			this.offer_chg_radio.TabStop = true;
			this.offer_chg_radio.Text = "Angebot";
			this.offer_chg_radio.UseVisualStyleBackColor = true;
			this.offer_chg_radio.Click += new System.EventHandler(this.radio_offer_chg_Click);
			// 
			// order_chg_radio
			// 
			this.order_chg_radio.AutoSize = true;
			this.order_chg_radio.Location = new System.Drawing.Point(26, 19);
			this.order_chg_radio.Name = "order_chg_radio";
			this.order_chg_radio.Size = new System.Drawing.Size(59, 17);
			this.order_chg_radio.TabIndex = 0;
			this.order_chg_radio.TabStop = true;
			this.order_chg_radio.Text = "Auftrag";
			this.order_chg_radio.UseVisualStyleBackColor = true;
			this.order_chg_radio.Click += new System.EventHandler(this.radio_order_chg_Click);
			// 
			// start_tb
			// 
			this.start_tb.Location = new System.Drawing.Point(146, 19);
			this.start_tb.Name = "start_tb";
			this.start_tb.Size = new System.Drawing.Size(137, 20);
			this.start_tb.TabIndex = 1;
			this.start_tb.Validating += new System.ComponentModel.CancelEventHandler(this.tb_start_Validating);
			// 
			// incr_lbl
			// 
			this.incr_lbl.AutoSize = true;
			this.incr_lbl.Location = new System.Drawing.Point(15, 50);
			this.incr_lbl.Name = "incr_lbl";
			this.incr_lbl.Size = new System.Drawing.Size(56, 13);
			this.incr_lbl.TabIndex = 2;
			this.incr_lbl.Tag = "";
			this.incr_lbl.Text = "Zählschritt";
			// 
			// start_lbl
			// 
			this.start_lbl.AutoSize = true;
			this.start_lbl.Location = new System.Drawing.Point(15, 22);
			this.start_lbl.Name = "start_lbl";
			this.start_lbl.Size = new System.Drawing.Size(29, 13);
			this.start_lbl.TabIndex = 0;
			this.start_lbl.Tag = "";
			this.start_lbl.Text = "Start";
			// 
			// incr_tb
			// 
			this.incr_tb.Location = new System.Drawing.Point(146, 47);
			this.incr_tb.Name = "incr_tb";
			this.incr_tb.Size = new System.Drawing.Size(76, 20);
			this.incr_tb.TabIndex = 3;
			this.incr_tb.Validating += new System.ComponentModel.CancelEventHandler(this.tb_incr_Validating);
			// 
			// gb4
			// 
			this.gb4.Controls.Add(this.start_lbl);
			this.gb4.Controls.Add(this.start_tb);
			this.gb4.Controls.Add(this.incr_tb);
			this.gb4.Controls.Add(this.incr_lbl);
			this.gb4.Location = new System.Drawing.Point(13, 240);
			this.gb4.Name = "gb4";
			this.gb4.Size = new System.Drawing.Size(329, 86);
			this.gb4.TabIndex = 4;
			this.gb4.TabStop = false;
			this.gb4.Text = "Positionsnummer";
			// 
			// gb5
			// 
			this.gb5.Controls.Add(this.panel_chk);
			this.gb5.Controls.Add(this.bar_chk);
			this.gb5.Controls.Add(this.all_radio);
			this.gb5.Controls.Add(this.own_radio);
			this.gb5.Controls.Add(this.new_radio);
			this.gb5.Location = new System.Drawing.Point(11, 332);
			this.gb5.Name = "gb5";
			this.gb5.Size = new System.Drawing.Size(332, 72);
			this.gb5.TabIndex = 5;
			this.gb5.TabStop = false;
			this.gb5.Text = "Anwenden";
			// 
			// panel_chk
			// 
			this.panel_chk.AutoSize = true;
			this.panel_chk.Location = new System.Drawing.Point(184, 19);
			this.panel_chk.Name = "panel_chk";
			this.panel_chk.Size = new System.Drawing.Size(72, 17);
			this.panel_chk.TabIndex = 1;
			this.panel_chk.Text = "Füllungen";
			this.panel_chk.UseVisualStyleBackColor = true;
			this.panel_chk.CheckedChanged += new System.EventHandler(this.chk_panel_CheckedChanged);
			// 
			// bar_chk
			// 
			this.bar_chk.AutoSize = true;
			this.bar_chk.Location = new System.Drawing.Point(26, 19);
			this.bar_chk.Name = "bar_chk";
			this.bar_chk.Size = new System.Drawing.Size(54, 17);
			this.bar_chk.TabIndex = 0;
			this.bar_chk.Text = "Stäbe";
			this.bar_chk.UseVisualStyleBackColor = true;
			this.bar_chk.CheckedChanged += new System.EventHandler(this.chk_bar_CheckedChanged);
			// 
			// all_radio
			// 
			this.all_radio.AutoSize = true;
			this.all_radio.Location = new System.Drawing.Point(244, 42);
			this.all_radio.Name = "all_radio";
			this.all_radio.Size = new System.Drawing.Size(42, 17);
			this.all_radio.TabIndex = 4;
			this.all_radio.TabStop = true;
			this.all_radio.Text = "Alle";
			this.all_radio.UseVisualStyleBackColor = true;
			this.all_radio.Click += new System.EventHandler(this.radio_all_Click);
			// 
			// own_radio
			// 
			this.own_radio.AutoSize = true;
			this.own_radio.Location = new System.Drawing.Point(124, 42);
			this.own_radio.Name = "own_radio";
			this.own_radio.Size = new System.Drawing.Size(88, 17);
			this.own_radio.TabIndex = 3;
			this.own_radio.TabStop = true;
			this.own_radio.Text = "+ Zugehörige";
			this.own_radio.UseVisualStyleBackColor = true;
			this.own_radio.Click += new System.EventHandler(this.radio_own_Click);
			// 
			// new_radio
			// 
			this.new_radio.AutoSize = true;
			this.new_radio.Location = new System.Drawing.Point(26, 42);
			this.new_radio.Name = "new_radio";
			this.new_radio.Size = new System.Drawing.Size(51, 17);
			this.new_radio.TabIndex = 2;
			this.new_radio.TabStop = true;
			this.new_radio.Text = "Neue";
			this.new_radio.UseVisualStyleBackColor = true;
			this.new_radio.Click += new System.EventHandler(this.radio_new_Click);
			// 
			// msg_lbl
			// 
			this.msg_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.msg_lbl.AutoSize = true;
			this.msg_lbl.Location = new System.Drawing.Point(36, 407);
			this.msg_lbl.Name = "msg_lbl";
			this.msg_lbl.Size = new System.Drawing.Size(26, 13);
			this.msg_lbl.TabIndex = 6;
			this.msg_lbl.Tag = "";
			this.msg_lbl.Text = "msg";
			// 
			// error_pb
			// 
			this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.error_pb.BackColor = System.Drawing.Color.Transparent;
			this.error_pb.Image = global::QuavaNorSharp.Properties.Resources.Attention;
			this.error_pb.Location = new System.Drawing.Point(13, 407);
			this.error_pb.Name = "error_pb";
			this.error_pb.Size = new System.Drawing.Size(14, 14);
			this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.error_pb.TabIndex = 23;
			this.error_pb.TabStop = false;
			// 
			// object_btn
			// 
			this.object_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.object_btn.Location = new System.Drawing.Point(222, 435);
			this.object_btn.Name = "object_btn";
			this.object_btn.Size = new System.Drawing.Size(74, 23);
			this.object_btn.TabIndex = 8;
			this.object_btn.Tag = "";
			this.object_btn.Text = "Objekt <";
			this.object_btn.UseVisualStyleBackColor = true;
			this.object_btn.Click += new System.EventHandler(this.btn_object_Click);
			// 
			// reorg_btn
			// 
			this.reorg_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.reorg_btn.Location = new System.Drawing.Point(67, 435);
			this.reorg_btn.Name = "reorg_btn";
			this.reorg_btn.Size = new System.Drawing.Size(149, 23);
			this.reorg_btn.TabIndex = 7;
			this.reorg_btn.Tag = "";
			this.reorg_btn.Text = "Duplikate positionieren";
			this.reorg_btn.UseVisualStyleBackColor = true;
			this.reorg_btn.Click += new System.EventHandler(this.btn_reorg_Click);
			// 
			// C3dRenumberDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(355, 496);
			this.Controls.Add(this.reorg_btn);
			this.Controls.Add(this.object_btn);
			this.Controls.Add(this.msg_lbl);
			this.Controls.Add(this.error_pb);
			this.Controls.Add(this.gb5);
			this.Controls.Add(this.gb4);
			this.Controls.Add(this.gb3);
			this.Controls.Add(this.gb2);
			this.Controls.Add(this.gb1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "QuavaNor3dRenumberDlg";
			this.Text = "Positionen";
			this.Controls.SetChildIndex(this.gb1, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.gb2, 0);
			this.Controls.SetChildIndex(this.gb3, 0);
			this.Controls.SetChildIndex(this.gb4, 0);
			this.Controls.SetChildIndex(this.gb5, 0);
			this.Controls.SetChildIndex(this.error_pb, 0);
			this.Controls.SetChildIndex(this.msg_lbl, 0);
			this.Controls.SetChildIndex(this.object_btn, 0);
			this.Controls.SetChildIndex(this.reorg_btn, 0);
			this.panel4.ResumeLayout(false);
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			this.gb2.ResumeLayout(false);
			this.gb2.PerformLayout();
			this.gb3.ResumeLayout(false);
			this.gb3.PerformLayout();
			this.gb4.ResumeLayout(false);
			this.gb4.PerformLayout();
			this.gb5.ResumeLayout(false);
			this.gb5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Each handler below does nothing but pass a fixed key to quavanor3d_renumber_action; the
		/// key alone selects the branch there, and the sender and event arguments are ignored.
		/// </summary>
		private void radio_renumber_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("renumber");
		}

		private void radio_change_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("change");
		}

		/// <summary>
		/// The Validating handlers never set e.Cancel, so focus always leaves the box, and the text
		/// it holds is written to the configuration each time.
		/// </summary>
		private void tb_order_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			quavanor3d_renumber_action("order");
		}

		private void tb_offer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			quavanor3d_renumber_action("offer");
		}

		private void tb_lot_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			quavanor3d_renumber_action("lot");
		}

		/// <summary>
		/// The three list buttons open a selection list for ORDER, OFFER or LOT through
		/// quavanor3d_renumber_action.
		/// </summary>
		private void btn_order_lst_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("order_lst");
		}

		private void btn_offer_lst_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("offer_lst");
		}

		private void btn_lot_lst_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("lot_lst");
		}

		/// <summary>
		/// The change radios store CHG as 1, 2 or 4, and the boxes that stay editable follow from
		/// it.
		/// </summary>
		private void radio_order_chg_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("order_chg");
		}

		private void radio_offer_chg_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("offer_chg");
		}

		private void radio_lot_chg_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("lot_chg");
		}

		private void tb_start_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			quavanor3d_renumber_action("start");
		}

		private void tb_incr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			quavanor3d_renumber_action("incr");
		}

		/// <summary>
		/// CheckedChanged also fires when quavanor3d_renumber_defaults sets Checked in code; the
		/// guard flag in quavanor3d_renumber_action turns those calls into no-ops.
		/// </summary>
		private void chk_bar_CheckedChanged(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("bar");
		}

		private void chk_panel_CheckedChanged(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("panel");
		}

		/// <summary>
		/// The three apply radios store APP as 0, 1 or 2, and only "new" (0) triggers a
		/// recalculation.
		/// </summary>
		private void radio_new_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("new");
		}

		private void radio_own_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("own");
		}

		private void radio_all_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("all");
		}

		private void btn_reorg_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("reorg");
		}

		private void btn_object_Click(object sender, System.EventArgs e)
		{
			quavanor3d_renumber_action("object");
		}

		//==============================================================================
		private void quavanor3d_renumber_action(string key)
		{
			// quavanor3d_renumber_defaults writes control values, which fire these same Click,
			// CheckedChanged and Validating handlers. Returning here stops those events from
			// writing config back or recursing while the dialog refreshes.
			if(m_defaults_is_running)
				return;

			// All stored settings are read first, so each branch can compare the control's new
			// value with the value stored before this event; order0, offer0 and app0 are the
			// values the branches mostly test.
			string order0 = "";
			Main.cfgGet(new object[]{ "*RENUMBER*", "ORDER"}, ref order0);
			string lot0 = "";
			Main.cfgGet(new object[]{ "*RENUMBER*", "LOT"}, ref lot0);
			int ber0 = 0;
			Main.cfgGet(new object[]{ "*RENUMBER*", "BER"}, ref ber0);
			string pos0 = "";
			Main.cfgGet(new object[]{ "*RENUMBER*", "POSITION"}, ref pos0);
			int app0 = 0;
			Main.cfgGet(new object[]{ "*RENUMBER*", "APP"}, ref app0);
			int incr0 = 0;
			Main.cfgGet(new object[]{ "*RENUMBER*", "INCR"}, ref incr0);
			int objTypes = 0;
			Main.cfgGet(new object[]{ "*RENUMBER*", "OBJ"}, ref objTypes);
			string offer0 = "";
			Main.cfgGet(new object[]{ "*RENUMBER*", "OFFER"}, ref offer0);

			// The DataItem built here is at once replaced by the stored REF, which may be null
			// when no REF is stored; every use below checks ref0 for null first.
			DataItem ref0 = new DataItem();
			ref0 = Main.cfgGet(new object[]{ "*RENUMBER*", "REF"});
			// The task radios store TASK as POS or CHG, and the defaults refresh then enables the
			// control set that matches.
			if(key == "renumber")
			{
				Main.cfgSet(new object[]{ "*RENUMBER*", "TASK"}, "POS");
				quavanor3d_renumber_defaults();
			}
			else if( key == "change")
			{
				Main.cfgSet(new object[]{ "*RENUMBER*", "TASK"}, "CHG");
				quavanor3d_renumber_defaults();
			}
			else if( key == "order")
			{
				// The box text is stored even when it equals the old order.
				string order = order0;
				order = order_tb.Text;
				Main.cfgSet(new object[]{ "*RENUMBER*", "ORDER"}, order);
				object[] offer_keys = new object[0];
				// The keys under the new order in REF are the offers already recorded for it; only
				// their count is used.
				DataItem subDi0 = ref0 != null ? ref0.get(order) : null;
				if(subDi0!=null)
					subDi0.getKeyList(ref offer_keys);
				// Recalculation happens only in new mode (APP 0), only when the order really
				// changed, and only when REF already lists offers for the new order. Switching
				// from order A to an order B that has offers therefore moves POSITION past B's
				// used positions, because ORDER was stored just above.
				if(app0 == 0 && order != order0 && offer_keys.Length > 0)
					quavanor3d_renumber_recalc();
				quavanor3d_renumber_defaults();
			}
			else if( key == "offer")
			{
				string offer = offer0;
				offer = offer_tb.Text;
				Main.cfgSet(new object[]{ "*RENUMBER*", "OFFER"}, offer);
				object[] job_keys = new object[0];
				// The lookup pairs the previously stored order with the new offer.
				DataItem subDi1 = ref0 != null ? ref0.get(new object[]{order0, offer}) : null;
				if(subDi1!=null)
					subDi1.getKeyList(ref job_keys);
				if(app0 == 0 && offer != offer0 && job_keys.Length > 0)
					quavanor3d_renumber_recalc();
				// Unlike the order branch, the controls are refreshed only when the offer text
				// actually changed.
				if(offer != offer0)
					quavanor3d_renumber_defaults();
			}
			else if( key == "lot")
			{
				string lot = lot0;
				lot = lot_tb.Text;
				// A lot change is only stored and shown again; it never triggers a recalculation.
				Main.cfgSet(new object[]{ "*RENUMBER*", "LOT"}, lot);
				quavanor3d_renumber_defaults();
			}
			else if( key == "order_lst")
			{
				// quavanor3d_renumber_list receives the name of the list to offer, and the
				// controls are refreshed only when it returns true.
				if(C3dRenumberListDlg.quavanor3d_renumber_list("ORDER"))
					quavanor3d_renumber_defaults();
			}
			else if( key == "offer_lst")
			{
				if(C3dRenumberListDlg.quavanor3d_renumber_list("OFFER"))
					quavanor3d_renumber_defaults();
			}
			else if( key == "lot_lst")
			{
				if(C3dRenumberListDlg.quavanor3d_renumber_list("LOT"))
					quavanor3d_renumber_defaults();
			}
			else if( key == "order_chg")
			{
				// CHG holds 1 for order, 2 for offer and 4 for lot. These are the same values that
				// quavanor3d_renumber_defaults tests.
				Main.cfgSet(new object[]{ "*RENUMBER*", "CHG"}, 1);
				// Refreshing re-enables the key boxes to suit the chosen CHG.
				quavanor3d_renumber_defaults();
			}
			else if( key == "offer_chg")
			{
				Main.cfgSet(new object[]{ "*RENUMBER*", "CHG"}, 2);
				quavanor3d_renumber_defaults();
			}
			else if( key == "lot_chg")
			{
				Main.cfgSet(new object[]{ "*RENUMBER*", "CHG"}, 4);
				quavanor3d_renumber_defaults();
			}
			else if( key == "start")
			{
				// The typed start is trimmed and passed through strIncrement with step 0; if that
				// leaves it empty, the stored POSITION is used instead.
				string pos = start_tb.Text.Trim();
				Main.strIncrement(ref pos, 0);
				if(pos.Length==0)
					pos = pos0;
				string[] pos_lst = new string[0];
				// pos_lst holds the positions REF records under the stored order and offer; it
				// stays empty when there is no REF.
				if(ref0 != null)
					ref0.get(new object[]{order0, offer0, "POS"}, ref pos_lst);
				// In new mode (APP 0) a start that is already used is stepped with strIncrement
				// until it is free, and the result is written back to the box and the
				// configuration. In the other modes the text is taken as it is.
				while(app0 == 0 && CplArray.Contains(pos_lst, pos))
					Main.strIncrement(ref pos, 1);
				start_tb.Text = pos;
				Main.cfgSet(new object[]{ "*RENUMBER*", "POSITION"}, pos);
			}
			else if( key == "incr")
			{
				// incr starts as the stored increment before getVal reads the box, and setVal then
				// shows in the box the value that gets stored.
				int incr = incr0;
				incr_tb.getVal(ref incr);
				incr_tb.setVal(incr);
				Main.cfgSet(new object[]{ "*RENUMBER*", "INCR"}, incr);
			}
			else if( key == "bar")
			{
				// Bit 1 stands for bars and bit 2 for panels. Checking the box ORs bit 1 in;
				// unchecking it ANDs with 254, which clears only that bit in the low byte.
				// Example: OBJ 3 with bars unchecked gives 254 & 3 = 2.
				objTypes = bar_chk.Checked ? 1 | objTypes : 254 & objTypes;
				// If clearing leaves no type at all, the bit is put back: OBJ 1 with bars
				// unchecked gives 0, which becomes 1 again, so the stored value always names at
				// least one type even though the box stays unchecked until the next refresh.
				objTypes = objTypes == 0 ? 1 : objTypes;
				Main.cfgSet(new object[]{ "*RENUMBER*", "OBJ"}, objTypes);
			}
			else if( key == "panel")
			{
				// Same rule for panels with bit 2 and mask 253: OBJ 3 unchecked gives 1, and OBJ 2
				// unchecked gives 0, which is restored to 2.
				objTypes = panel_chk.Checked ? 2 | objTypes : 253 & objTypes;
				objTypes = objTypes == 0 ? 2 : objTypes;
				Main.cfgSet(new object[]{ "*RENUMBER*", "OBJ"}, objTypes);
			}
			else if( key == "new")
			{
				// Switching to new mode recalculates the start, and refreshes the controls, only
				// when REF holds entries under the stored order and offer.
				Main.cfgSet(new object[]{ "*RENUMBER*", "APP"}, 0);
				object[] pos_lst_3 = new object[0];
				DataItem subDi3 = ref0 != null ? ref0.get(new object[]{order0, offer0}) : null;
				if(subDi3!=null)
					subDi3.getKeyList(ref pos_lst_3);
				if(pos_lst_3.Length > 0)
				{
					quavanor3d_renumber_recalc();
					quavanor3d_renumber_defaults();
				}
			}
			else if( key == "own")
			{
				// The "own" and "all" modes only store APP; nothing is recalculated or refreshed.
				Main.cfgSet(new object[]{ "*RENUMBER*", "APP"}, 1);
			}
			else if( key == "all")
			{
				Main.cfgSet(new object[]{ "*RENUMBER*", "APP"}, 2);
			}
			else if( key == "reorg")
			{
				// quavanor3d_renumber_reorg rebuilds REF, including the DUPLICATE lists. In "new"
				// mode the start is then moved past the renumbered positions before the dialog
				// refreshes.
				quavanor3d_renumber_reorg(order0, offer0);
				// Runs only in new mode and reads the ORDER and OFFER still stored, which are the
				// same values passed to reorg above.
				if(app0 == 0)
					quavanor3d_renumber_recalc();
				quavanor3d_renumber_defaults();
			}
			else if( key == "object")
			{
				m_ret = 2; //button 'by object'
				// Close follows m_ret, so the value 2 is already set when the dialog ends.
				Close();
			}
			
		}
        //==============================================================================
        private void quavanor3d_renumber_defaults()
        {
            // This flag must be set before any control is touched and cleared only at the end.
            // Otherwise each assignment below would re-enter quavanor3d_renumber_action.
            m_defaults_is_running = true;
            // Every value is read again here instead of being passed in, so a refresh always
            // reflects the latest cfgSet from any branch.
            string order0 = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "ORDER" }, ref order0);
            string offer0 = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "OFFER" }, ref offer0);
            string lot0 = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "LOT" }, ref lot0);
            int ber0 = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "BER" }, ref ber0);
            string pos0 = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "POSITION" }, ref pos0);
            int app0 = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "APP" }, ref app0);
            DataItem ref0 = new DataItem();
            ref0 = Main.cfgGet(new object[] { "*RENUMBER*", "REF" });
            int incr0 = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "INCR" }, ref incr0);
            int objTypes = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "OBJ" }, ref objTypes);
            string task0 = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "TASK" }, ref task0);
            task0 = ref0 != null ? task0 : "POS"; //if there is not referenced values we are always in 'renumber'-mode
            int chg0 = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "CHG" }, ref chg0);
            // POSITION is written back unchanged and TASK is written as it may have been forced to
            // POS, so later reads agree with what the dialog shows.
            Main.cfgSet(new object[] { "*RENUMBER*", "POSITION" }, pos0);
            Main.cfgSet(new object[] { "*RENUMBER*", "TASK" }, task0);
            order_tb.Text = order0;
            offer_tb.Text = offer0;
            lot_tb.Text = lot0;
            start_tb.Text = pos0;
            incr_tb.setVal(incr0);
            // The change task can be chosen only while a REF tree exists.
            change_radio.Enabled = ref0 != null;
            // All three are cleared first, so an APP value other than 0, 1 or 2 leaves none of
            // them checked.
            new_radio.Checked = false;
            own_radio.Checked = false;
            all_radio.Checked = false;
            if (app0 == 0) { new_radio.Checked = true; }
            else if (app0 == 1) { own_radio.Checked = true; }
            else if (app0 == 2) { all_radio.Checked = true; }
            // Each box reflects one bit of OBJ: bit 1 bars, bit 2 panels; OBJ 3 checks both and
            // OBJ 0 checks neither.
            bar_chk.Checked = 1 == (objTypes & 1);
            panel_chk.Checked = 2 == (objTypes & 2);
            // The warning and reorg_btn depend only on whether a DUPLICATE entry exists under the
            // stored order and offer, not on how many positions it names.
            if (ref0 != null && ref0.get(new object[] { order0, offer0, "DUPLICATE" }) != null)
            {
                error_pb.Visible = msg_lbl.Visible = true;
                msg_lbl.Text = Main.msgGet("QUAVANOR3D_090", "Positionsnummern mehrfach vergeben");
                reorg_btn.Enabled = true;
            }
            else
            {
                error_pb.Visible = false;
                msg_lbl.Text = "";
                reorg_btn.Enabled = false;
            }
            // Both task radios are set in code here, so both are cleared before one is checked.
            renumber_radio.Checked = change_radio.Checked = false;
            // Numbering task: the start, increment, apply choices and all three key boxes are
            // editable, and the change radios are disabled.
            if (task0 == "POS")
            {
                renumber_radio.Checked = true;
                order_chg_radio.Enabled = offer_chg_radio.Enabled = lot_chg_radio.Enabled = false;
                start_tb.Enabled = incr_tb.Enabled = new_radio.Enabled = bar_chk.Enabled = panel_chk.Enabled = all_radio.Enabled = own_radio.Enabled = true;
                order_tb.Enabled = offer_tb.Enabled = lot_tb.Enabled = true;
            }
            else
            {
                // Change task: the numbering controls are disabled, the change radios are enabled,
                // and which key boxes stay editable follows CHG.
                change_radio.Checked = true;
                order_chg_radio.Enabled = offer_chg_radio.Enabled = lot_chg_radio.Enabled = true;
                start_tb.Enabled = incr_tb.Enabled = new_radio.Enabled = bar_chk.Enabled = panel_chk.Enabled = all_radio.Enabled = own_radio.Enabled = false;
                if (chg0 == 1) //replace order (and depending keys)
                {
                    order_tb.Enabled = true; offer_tb.Enabled = true; lot_tb.Enabled = false;
                }
                else if (chg0 == 2) //replace offer (and depending keys)
                {
                    order_tb.Enabled = false; offer_tb.Enabled = true; lot_tb.Enabled = false;
                }
                else //replace lot (and depending keys)
                {
                    // Any CHG other than 1 or 2, including 0 when nothing is stored, is treated as
                    // the lot case.
                    order_tb.Enabled = false; offer_tb.Enabled = false; lot_tb.Enabled = true;
                }
            }
            // The change radios follow the same rule, so CHG 0 checks lot_chg_radio.
            order_chg_radio.Checked = offer_chg_radio.Checked = lot_chg_radio.Checked = false;
            if (chg0 == 1)
            {
                order_chg_radio.Checked = true;
            }
            else if (chg0 == 2)
            {
                offer_chg_radio.Checked = true;
            }
            else
            {
                lot_chg_radio.Checked = true;
            }
            m_defaults_is_running = false;
        }
        //==============================================================================
        public static void quavanor3d_renumber_recalc()
        {
            // quavanor3d_renumber_chk returns a newly scanned tree wrapped in an open pointer;
            // this method owns it and closes it at the end.
            DtaFilePointer bp_ref0 = quavanor3d_renumber_chk();
            string order0 = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "ORDER" }, ref order0);
            string offer0 = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "OFFER" }, ref offer0);
            string lot0 = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "LOT" }, ref lot0);
            string pos0 = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "POSITION" }, ref pos0);
            object[] off_lst = new object[0];
            // POSITION is changed only when the scan found entries under the stored order and
            // offer; otherwise the stored value is written back as it is.
            DataItem subDi13 = bp_ref0.get(new object[] { order0, offer0 });
            if (subDi13 != null)
                subDi13.getKeyList(ref off_lst);
            if (off_lst.Length > 0)
            {
                string[] pos_lst = new string[0];
                // The list is sorted as strings and its last element becomes the candidate, then
                // strIncrement steps it while the list still contains it. Example:
                // {"A1","A3","A2"} sorts to A1, A2, A3, so A3 is taken and stepped until it is no
                // longer in the list.
                if (bp_ref0.get(new object[] { order0, offer0, "POS" }, ref pos_lst))
                {
                    Array.Sort(pos_lst);
                    pos0 = pos_lst[pos_lst.Length - 1];
                }
                while (CplArray.Contains(pos_lst, pos0))
                    Main.strIncrement(ref pos0, 1);
            }
            // ORDER, LOT and OFFER are written back unchanged; only POSITION can differ from its
            // stored value.
            Main.cfgSet(new object[] { "*RENUMBER*", "ORDER" }, order0);
            Main.cfgSet(new object[] { "*RENUMBER*", "LOT" }, lot0);
            Main.cfgSet(new object[] { "*RENUMBER*", "OFFER" }, offer0);
            Main.cfgSet(new object[] { "*RENUMBER*", "POSITION" }, pos0);
            DtaFilePointer.close(ref bp_ref0);
        }
        //==============================================================================
        private static DtaFilePointer quavanor3d_renumber_chk()
        {
            // The loose-object list starts with every bar and every panel element, and elements
            // found below without an OBJECT link are prepended to it.
            Ename[] obj_lst = Main.buildBarAll();
            obj_lst = CplArray.Append(obj_lst, Main.buildPanelAll());
            // The purge runs before any element is read, so the OBJECT links and elevations it
            // writes are already in place when the scans below run.
            ath_logi_object_purge();
            Ename[] obj1_lst = Main.LogiElemAll();
            Ename[] xrec_lst = new Ename[0];
            foreach (Ename elem in obj1_lst)
            {
                DtaFilePointer elem_bp = new DtaFilePointer();
                elem_bp = DtaFilePointer.open(DtaType.LogiElem, DtaFilePointer.kReadWrite, elem);
                Ename xrec = new Ename();
                // A linked element adds its job record to xrec_lst once, whatever the number of
                // elements that share it; an unlinked element is queued as a loose object.
                if (elem_bp.get("OBJECT", ref xrec))
                {
                    if (!CplArray.Contains(xrec_lst, xrec))
                        xrec_lst = CplArray.InsertAt(xrec_lst, 0, xrec);
                }
                else
                    obj_lst = CplArray.InsertAt(obj_lst, 0, elem);
                
                DtaFilePointer.close(ref elem_bp);
            }

            //Get all POS referenced by LOGI_JOB, PART or COM
            DataItem ref0 = new DataItem();
            string[] pos_lst = new string[0], lot_lst = new string[0];
            foreach (Ename xrec in xrec_lst)
            {
                DtaFilePointer bp = DtaFilePointer.open(DtaType.LogiXRec, DtaFilePointer.kReadWrite, xrec);
                string order = "";
                // The tree key is built as {JOB value, OFFER value}. It matches the {CCOM, COFFER}
                // key used for loose objects below, because the purge writes JOB from the order
                // and OFFER from the offer.
                bp.lobjGet("OFFER", ref order);
                string offer = "";
                bp.lobjGet("JOB", ref offer);
                //New standard: Positions are saved elevations of job(referenced by order/ offer)
                //              Prefix of LOBJECT is for layer and name of elevation
                object[] pos_keys = new object[0];
                // Each elevation of the record counts as one used position, named by its NAME
                // entry.
                bp.dir("ELEVATION", ref pos_keys);
                foreach (int pos_key in (object[])pos_keys)
                {
                    string pos = "";
                    bp.get(new object[] { "ELEVATION", pos_key, "NAME" }, ref pos);
                    pos_lst = new string[0];
                    // The NAME is prepended without a duplicate check, so two elevations with the
                    // same name appear twice in POS.
                    ref0.get(new object[] { offer, order, "POS" }, ref pos_lst);
                    pos_lst = CplArray.InsertAt(pos_lst, 0, pos);
                    ref0.set(new object[] { offer, order, "POS" }, pos_lst);
                    //Now lot number which is saved in inserts or LOT-value
                    Ename[] inserts_lst = new Ename[0];
                    if (bp.get(new object[] { "ELEVATION", pos_key, "INSERT" }, ref inserts_lst))
                    {
                        foreach (Ename insert in inserts_lst)
                        {
                            DtaFilePointer elem_bp = DtaFilePointer.open(DtaType.LogiElem, DtaFilePointer.kReadWrite, insert);
                            string lot = "";
                            // The lot comes from the inserted element's CPART, or from the
                            // record's LOT value when CPART is empty.
                            elem_bp.get(new object[] { "CPART" }, ref lot);

                            if (lot.Length == 0)
                                bp.get("LOT", ref lot);
                            lot_lst = new string[0];

                            if (ref0 != null)
                            {
                                ref0.get(new object[] { offer, order, "LOT" }, ref lot_lst);
                                // Lots are kept without repeats, newest first.
                                if (lot != null && !CplArray.Contains(lot_lst, lot))
                                {
                                    lot_lst = CplArray.InsertAt(lot_lst, 0, lot);
                                    ref0.set(new object[] { offer, order, "LOT" }, lot_lst);
                                }
                            }
                            DtaFilePointer.close(ref elem_bp);
                        }
                    }
                }
                DtaFilePointer.close(ref bp);
            }

            // Loose objects: their C-fields decide the order, offer and position they claim in the
            // tree.
            foreach (Ename obj in obj_lst)
            {
                DtaFilePointer obj_bp = DtaFilePointer.open(DtaType.LogiElem, DtaFilePointer.kReadWrite, obj);
                string name = "";
                // An element is considered only when it has a NAME, XR entries or a logical
                // element type.
                bool name_flag = obj_bp.lobjGet("NAME", ref name);
                DtaFilePointer elem_bp = DtaFilePointer.open(DtaType.LogiXRec, DtaFilePointer.kReadWrite, obj);
                object[] xr_keys = new object[0];
                int xr_flag = Main.xrDir(elem_bp, new DataKey("XR"), ref xr_keys) ? 1 : 0;
                bool type_flag = Ath.LogiElemType(obj) != null;
                if (name_flag || xr_flag!=0 || type_flag)
                {
                    string order = "";
                    bool order_flag = obj_bp.get("CCOM", ref order);
                    string offer = "";
                    bool offer_flag = obj_bp.get("COFFER", ref offer);
                    string lot = "";
                    bool lot_flag = obj_bp.get("CPART", ref lot);
                    string pos = "";
                    bool pos_flag = obj_bp.get("CPOS", ref pos);
                    // An element also needs at least one of CCOM, COFFER, CPART or CPOS; the
                    // missing ones are filled from the C3D/OFFER defaults.
                    if (order_flag || offer_flag || lot_flag || pos_flag)
                    {
                        if (!order_flag)
                            Main.cfgGet(new object[] { "C3D", "OFFER", "ORDER" }, ref order);
                        if (!offer_flag)
                            Main.cfgGet(new object[] { "C3D", "OFFER", "OFFER" }, ref offer);
                        if (!lot_flag)
                            Main.cfgGet(new object[] { "C3D", "OFFER", "LOT" }, ref lot);
                        if (!pos_flag)
                            Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref pos);
                        pos_lst = new string[0];
                        if (ref0 != null)
                            ref0.get(new object[] { order, offer, "POS" }, ref pos_lst);
                        // A position that is already recorded marks a clash, so the second element
                        // claiming it is the one that puts it on the duplicate list, and its lot
                        // is noted as well. An empty position never counts as a clash.
                        if (pos.Length > 0 && CplArray.Contains(pos_lst, pos))
                        {
                            string[] dub_lst = new string[0];
                            if (ref0 != null)
                            {
                                ref0.get(new object[] { order, offer, "DUBLICATE" }, ref dub_lst);
                                if (pos != null && !CplArray.Contains(dub_lst, pos))
                                {
                                    dub_lst = CplArray.InsertAt(dub_lst, 0, pos);
                                    ref0.set(new object[] { order, offer, "DUPLICATE" }, dub_lst);
                                }
                            }
                            lot_lst = new string[0];
                            if (ref0 != null)
                            {
                                ref0.get(new object[] { order, offer, "LOT" }, ref lot_lst);
                                if (lot != null && !CplArray.Contains(lot_lst, lot))
                                {
                                    lot_lst = CplArray.InsertAt(lot_lst, 0, lot);
                                    ref0.set(new object[] { order, offer, "LOT" }, lot_lst);
                                }
                            }
                        }
                        else
                        {
                            lot_lst = new string[0];
                            if (ref0 != null)
                            {
                                ref0.get(new object[] { order, offer, "LOT" }, ref lot_lst);
                                if (lot != null && !CplArray.Contains(lot_lst, lot))
                                {
                                    lot_lst = CplArray.InsertAt(lot_lst, 0, lot);
                                    ref0.set(new object[] { order, offer, "LOT" }, lot_lst);
                                }
                            }
                            pos_lst = new string[0];
                            // A first claim adds the position to POS, even when it is empty.
                            ref0.get(new object[] { order, offer, "POS" }, ref pos_lst);
                            pos_lst = CplArray.InsertAt(pos_lst, 0, pos);
                            ref0.set(new object[] { order, offer, "POS" }, pos_lst);
                        }
                    }
                }
                DtaFilePointer.close(ref obj_bp);
                DtaFilePointer.close(ref elem_bp);
            }
            // The caller receives the tree as an open DATAITEM pointer and must close it, as
            // quavanor3d_renumber_recalc does.
            return DtaFilePointer.open(DtaType.DATAITEM, DtaFilePointer.kReadWrite, ref0);
        }
        //==============================================================================
        static private bool ath_logi_object_purge()
        {
            Ename ji_bp0 = new Ename();
            DtaFilePointer di_bp0 = new DtaFilePointer();
            // di_bp0 stays an unopened pointer when no LOGI_JOB is found; it is read only when a
            // new offer record has to be created.
            if (Main.editObj(ref ji_bp0, "LOGI_JOB"))
                di_bp0 = DtaFilePointer.open(DtaType.LogiXRec, DtaFilePointer.kReadWrite, ji_bp0);
            string order0 = "";
            Main.cfgGet(new object[] { "C3D", "OFFER", "ORDER" }, ref order0);
            string offer0 = "";
            Main.cfgGet(new object[] { "C3D", "OFFER", "OFFER" }, ref offer0);
            string lot0 = "";
            Main.cfgGet(new object[] { "C3D", "OFFER", "LOT" }, ref lot0);
            string pos0 = "";
            Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref pos0);
            // A default position ending in the character 0 is stepped once with strIncrement
            // before it is used for new elevations.
            if (pos0.Length > 0 && pos0.Substring(pos0.Length - 1,1) == "0")
                Main.strIncrement(ref pos0, 1);

            //Purge unused elevations in LOGI_OFFER
            foreach (Ename bp_offer in Main.objDictDir("LOGI_OFFER"))
            {
                DtaFilePointer bp = DtaFilePointer.open(DtaType.LogiXRec, DtaFilePointer.kReadWrite, bp_offer);
                DataKey key_elev = new DataKey();
                key_elev.set("ELEVATION");
                object[] object_lst = new object[0];
                if (bp != null)
                {
                    DataItem subDi = bp.get(key_elev);
                    if (subDi != null)
                        subDi.getKeyList(ref object_lst);
                    // Keys that are empty strings are left out of the elevation key list.
                    object_lst = CplArray.Remove(object_lst, "");
                }
                foreach (int object_i in object_lst)
                {
                    Ename[] insert_lst = new Ename[0];
                    bp.get(new object[] { "ELEVATION", object_i, "INSERT" }, ref insert_lst);
                    Ename xrec = new Ename();
                    bool purge_flag = bp.get(new object[] { "ELEVATION", object_i, "XREC" }, ref xrec);
                    // An elevation with neither INSERT entries nor an XREC link is removed by
                    // setting it to null.
                    if (insert_lst.Length == 0 && !purge_flag)
                        bp.set(new object[] { "ELEVATION", object_i }, null);
                }
                DtaFilePointer.close(ref bp);
            }
            //Loop all objects, load again!
            Ename[] obj_lst = Main.LogiElemAll();
            // LogiArxLoad runs only when at least one element exists.
            if (obj_lst.Length != 0)
                Ath.LogiArxLoad();
            Ename[][] ref_all_lst = new Ename[0][];
            // LogiElemRef returns groups of related elements; the group that contains an element
            // is merged into the insert list of every elevation tested for it.
            ref_all_lst = Ath.LogiElemRef(obj_lst);
            foreach (Ename obj_i in obj_lst)
            {
                DtaFilePointer obj_bp = DtaFilePointer.open(DtaType.LogiElem, DtaFilePointer.kReadWrite, obj_i);
                Ename bp_xrec = new Ename();
                bool xrec_flag = obj_bp.get("OBJECT", ref bp_xrec);
                string pos0_i = "";
                obj_bp.get("CPOS", ref pos0_i);
                string lot0_i = "";
                obj_bp.get("CPART", ref lot0_i);
                string order0_i = "";
                obj_bp.get("CCOM", ref order0_i);
                object nbr0 = 1;
                // NBR stays 1 when the element stores none.
                obj_bp.get("NBR", ref nbr0);
                string label0 = "";
                obj_bp.get("LABEL", ref label0);
                int elev0_i = -1; //elevation no. in job for relating object
                Ename[] ref_lst = null;
                string pos_i = "";
                DtaFilePointer elem_bp = DtaFilePointer.open(DtaType.LogiXRec, DtaFilePointer.kReadWrite, obj_i);
                DataKey key_outl = new DataKey();
                key_outl.set("OUTL");
                // OUTL is copied from the element to its extension record only when the record has
                // none yet.
                if (elem_bp != null && elem_bp.get(key_outl) == null)
                    elem_bp.set("OUTL", obj_bp.get("OUTL"));
                DtaFilePointer.close(ref elem_bp);
                // When several groups contain the element, the last one found is used.
                foreach (Ename[] ref_i in ref_all_lst)
                {
                    if (CplArray.Contains(ref_i, obj_i))
                        ref_lst = ref_i;
                }
                {
                    DtaFilePointer job_bp = new DtaFilePointer();
                    if (xrec_flag)
                        job_bp = DtaFilePointer.open(DtaType.LogiXRec, DtaFilePointer.kReadWrite, bp_xrec);
                    {
                        object[] elev_lst = new object[0];
                        if (job_bp != null)
                            job_bp.dir("ELEVATION", ref elev_lst);
                        {
                            Ename[] inserts_lst = new Ename[0];
                            // An elevation matches when its NAME equals the element's CPOS and it
                            // has inserts, either its own or the group's; elev0_i keeps the last
                            // match and stays -1 when none matches.
                            for (int elev_n = 0; elev_n < elev_lst.Length; elev_n++)
                            {
                                inserts_lst = new Ename[0];
                                job_bp.get(new object[] { "ELEVATION", (int)elev_lst[elev_n], "INSERT" }, ref inserts_lst);
                                if(ref_lst!=null && ref_lst.Length != 0)
                                    inserts_lst = CplArray.Append(ref_lst, inserts_lst);
                                bool inserts_flag = inserts_lst != null && inserts_lst.Length != 0;
                                string pos_n = "";
                                job_bp.get(new object[] { "ELEVATION", (int)elev_lst[elev_n], "NAME" }, ref pos_n);
                                bool  in_job_flag = pos_n == pos0_i;
                                if (inserts_flag && in_job_flag)
                                    elev0_i = (int)elev_lst[elev_n];
                            }
                            if(elev0_i!=-1)
                            {
                                inserts_lst = new Ename[0];
                                job_bp.get(new object[] { "ELEVATION", elev0_i, "INSERT" }, ref inserts_lst);
                                //Update LOGI_JOB if object isn't updated by ath_wall_elev_update()
                                if (!CplArray.Contains(inserts_lst, obj_i))
                                {
                                    // The element is prepended. CPOS is then set to the
                                    // elevation's NAME, which already equals it because of the
                                    // match test.
                                    job_bp.set(new object[] { "ELEVATION", elev0_i, "INSERT" }, CplArray.InsertAt(inserts_lst, 0, obj_i));
                                    string job_pos_i = "";
                                    if (job_bp.get(new object[] { "ELEVATION", elev0_i, "NAME" }, ref job_pos_i))
                                        obj_bp.set("CPOS", job_pos_i);
                                }
                            }
                            // The job pointer is closed only when it was opened, which is only for
                            // a linked element.
                            if (xrec_flag)
                                DtaFilePointer.close(ref job_bp);
                            if (!xrec_flag)
                            {
                                // Unlinked element: order and lot fall back to the C3D/OFFER
                                // defaults when the element has none, while the offer always comes
                                // from those defaults.
                                string order_i = order0_i.Length > 0 ? order0_i : order0;
                                string offer_i = offer0;
                                string lot_i = lot0_i.Length > 0 ? lot0_i : lot0;
                                pos_i = pos0_i.Length > 0 ? pos0_i : pos0;
                                string libname_i = LogiElemOfferDlg.ath_logi_object_libname(offer_i, order_i);
                                DtaFilePointer off_bp = new DtaFilePointer();
                                string[] off_lst = Main.dictDir("LOGI_OFFER");
                                bool off_flag = false;
                                // Existing record names are compared without regard to case, so a
                                // record named in a different case is reused instead of
                                // duplicated.
                                foreach (string off_i in off_lst)
                                {
                                    if (off_i.ToUpper() == libname_i.ToUpper())
                                        off_flag = true;
                                }
                                if (off_flag)
                                {
                                    bp_xrec = Main.dictObj(new string[] { "LOGI_OFFER", libname_i });
                                    off_bp = DtaFilePointer.open(DtaType.LogiXRec, DtaFilePointer.kReadWrite, bp_xrec);
                                }
                                else
                                {
                                    Ename offer_ic = null;
                                    // The record is created under LOGI_OFFER and then filled with
                                    // the LOGI_JOB data, the keys, the order as JOB and empty
                                    // default fields.
                                    Main.dictXRec(ref offer_ic, new string[] { "LOGI_OFFER", libname_i }, true);
                                    bp_xrec = offer_ic;
                                    off_bp = DtaFilePointer.open(DtaType.Offer, DtaFilePointer.kReadWrite, offer_ic);
                                    off_bp.set(new object[] { "LOGI_OFFER", libname_i }, di_bp0.get(""));
                                    off_bp.set("OBJECT", "");
                                    off_bp.set("OFFER", offer_i);
                                    off_bp.set("LOT", lot_i);
                                    off_bp.set("JOB", order_i);
                                    off_bp.set("INVOICENO", "");
                                    // The responsible person is taken from the username
                                    // environment variable, which on Windows holds the login name
                                    // of the current session.
                                    off_bp.set("PERSONINCHARGE", System.Environment.GetEnvironmentVariable("username"));
                                    off_bp.set("PERSONINCHARGETECH", "");
                                    string[] va_items = new string[]{ "TITLE", "NAME1", "NAME2", "STREET", "ZIP", "PLACE",
                                                                      "COUNTRY", "ADDRESS7", "ADDRESS8", "ADDRESS9", "TEL", "PHONE2", "FAX"};
                                    // Every address field is made to exist: a missing one is
                                    // created as an empty string, and an existing value is kept.
                                    for (int i = 0; i < va_items.Length; i++)
                                    {
                                        string va_value = "";
                                        if (!off_bp.get(va_items[i], ref va_value))
                                            off_bp.set(va_items[i], "");
                                    }
                                }
                                // The existing elevation keys decide the new key: with none the
                                // new elevation gets 1, and with a single key k it gets k+1.
                                elev_lst = new object[0];
                                if (off_bp != null)
                                    off_bp.dir("ELEVATION", ref elev_lst);
                                elev_lst = CplArray.Remove(elev_lst, "");
                                //Set a new elevation for new object -> Not allowed to overwrite inuse elements
                                if (elev_lst.Length == 0)
                                    elev0_i = 1;
                                else if (elev_lst.Length == 1)
                                    elev0_i = (int)elev_lst[0] + 1;
                                else if (elev_lst.Length > 1)
                                {
                                    for (int off_n = 0; off_n < elev_lst.Length - 1; off_n++)
                                        elev0_i = Math.Max((int)elev_lst[off_n], (int)elev_lst[off_n + 1]);
                                    elev0_i++;
                                }
                                //Increment position if already existent in offer
                                {
                                    // The position is stepped past every position the record
                                    // already uses before the new elevation is written.
                                    string[] pos_lst = LogiElemDlg.ath_logi_object_positions(off_bp).Values;
                                    while (CplArray.Contains(pos_lst, pos_i))
                                        Main.strIncrement(ref pos_i, 1);

                                    // The new elevation holds only this element, along with its
                                    // position, count, label and lot.
                                    off_bp.set(new object[] { "ELEVATION", elev0_i, "INSERT" }, new Ename[] { obj_i });
                                    off_bp.set(new object[] { "ELEVATION", elev0_i, "NAME" }, pos_i);
                                    off_bp.set(new object[] { "ELEVATION", elev0_i, "NBR" }, nbr0);
                                    off_bp.set(new object[] { "ELEVATION", elev0_i, "LABEL" }, label0);
                                    off_bp.set(new object[] { "ELEVATION", elev0_i, "LOT" }, lot_i);

                                    off_bp.set("POSITION", pos_i);
                                    off_bp.set("LOT", lot0_i);

                                    // The element's C-fields and OBJECT link now point at this
                                    // record, so later scans treat it as linked.
                                    obj_bp.set("LABEL", label0);
                                    obj_bp.set("CPOS", pos_i);
                                    obj_bp.set("CPART", lot_i);
                                    obj_bp.set("CCOM", order_i);
                                    obj_bp.set("COFFER", offer_i);
                                    obj_bp.set("NBR", nbr0);
                                    obj_bp.set("OBJECT", bp_xrec);
                                    Main.objUpd(obj_i);
                                    DtaFilePointer.close(ref off_bp);
                                }
                            }
                            //Job is chosen without comparison
                            else if (elev0_i == -1)
                            {
                                // Linked element with no matching elevation: the same key and
                                // position rules apply, but inside the record the element already
                                // links to, and CCOM and COFFER stay as they are.
                                DtaFilePointer job_bp2 = DtaFilePointer.open(DtaType.LogiXRec, DtaFilePointer.kReadWrite, bp_xrec);
                                elev_lst = new object[0];
                                if (job_bp2 != null)
                                    job_bp2.dir("ELEVATION", ref elev_lst);
                                elev_lst = CplArray.Remove(elev_lst, "");
                                //Set a new elevation for new object -> Not allowed to overwrite inuse elements
                                if (elev_lst.Length == 0)
                                    elev0_i = 1;
                                else if (elev_lst.Length == 1)
                                    elev0_i = (int)elev_lst[0] + 1;
                                else if (elev_lst.Length > 1)
                                {
                                    for (int elev_n = 0; elev_n < elev_lst.Length - 1; elev_n++)
                                        elev0_i = Math.Max((int)elev_lst[elev_n], (int)elev_lst[elev_n + 1]);
                                    elev0_i++;
                                }
                                string[] pos_lst_2 = LogiElemDlg.ath_logi_object_positions(job_bp2).Values;
                                while (CplArray.Contains(pos_lst_2, pos_i))
                                    Main.strIncrement(ref pos_i, 1);

                                job_bp2.set(new object[] { "ELEVATION", elev0_i, "INSERT" }, new Ename[] { obj_i });
                                job_bp2.set(new object[] { "ELEVATION", elev0_i, "NAME" }, pos_i);
                                job_bp2.set(new object[] { "ELEVATION", elev0_i, "NBR" }, nbr0);
                                job_bp2.set(new object[] { "ELEVATION", elev0_i, "LABEL" }, label0);
                                job_bp2.set(new object[] { "ELEVATION", elev0_i, "LOT" }, lot0_i);

                                job_bp2.set("POSITION", pos_i);
                                job_bp2.set("LOT", lot0_i);

                                obj_bp.set("LABEL", label0);
                                obj_bp.set("CPOS", pos_i);
                                obj_bp.set("CPART", lot0_i);
                                obj_bp.set("NBR", nbr0);
                                Main.objUpd(obj_i);
                                DtaFilePointer.close(ref job_bp2);
                            }
                            DtaFilePointer.close(ref obj_bp);
                        }
                    }

                }
            }
            // Closed once, after all elements have been processed.
            DtaFilePointer.close(ref di_bp0);
            return false;
        }
        //==============================================================================
        private void quavanor3d_renumber_reorg(string order0, string offer0)
        {
            // objTypes is fixed at 3, so both branches run and panels are visited before bars; the
            // stored OBJ setting is not read.
            int objTypes = 3;
            Ename[] obj_lst = new Ename[0];
            if (objTypes == 2 || objTypes == 3)
                obj_lst = CplArray.Append(obj_lst, Main.buildPanelAll());

            if (objTypes == 1 || objTypes == 3)
                obj_lst = CplArray.Append(obj_lst, Main.buildBarAll());

            // ref0 starts empty, and elements are added in visiting order, so "already in POS"
            // means an earlier element took that position.
            DataItem ref0 = new DataItem();
            string[] lot_lst = new string[0], pos_lst = new string[0];
            foreach (Ename obj in obj_lst)
            {
                DtaFilePointer obj_bp = DtaFilePointer.open(DtaType.LogiElem, DtaFilePointer.kReadWrite, obj);
                string name = "";
                // Unlike the scan in quavanor3d_renumber_chk, NAME is read with get and an
                // element's type alone does not qualify it.
                bool name_flag = obj_bp.get("NAME", ref name);
                DtaFilePointer elem_bp = DtaFilePointer.open(DtaType.LogiXRec, DtaFilePointer.kReadWrite, obj);
                object[] xr_keys = new object[0];
                Main.xrDir(elem_bp, new DataKey("XR"), ref xr_keys);
                bool xr_flag = xr_keys.Length != 0;
                if (name_flag || xr_flag)
                {
                    string order = "";
                    bool order_flag = obj_bp.get("CCOM", ref order);
                    string offer = "";
                    bool offer_flag = obj_bp.get("COFFER", ref offer);
                    string lot = "";
                    bool lot_flag = obj_bp.get("CPART", ref lot);
                    string pos = "";
                    bool pos_flag = obj_bp.get("CPOS", ref pos);
                    // The missing C-fields are filled from the C3D/OFFER defaults, as in the scan
                    // in quavanor3d_renumber_chk.
                    if (order_flag || offer_flag || lot_flag || pos_flag)
                    {
                        if (!order_flag)
                            Main.cfgGet(new object[] { "C3D", "OFFER", "ORDER" }, ref order);
                        if (!offer_flag)
                            Main.cfgGet(new object[] { "C3D", "OFFER", "OFFER" }, ref offer);
                        if (!lot_flag)
                            Main.cfgGet(new object[] { "C3D", "OFFER", "LOT" }, ref lot);
                        if (!pos_flag)
                            Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref pos);
                        pos_lst = new string[0];
                        if (ref0 != null)
                            ref0.get(new object[] { order, offer, "POS" }, ref pos_lst);
                        // Only clashes within the order and offer passed in are renumbered.
                        // Example: when two panels both claim position P there, the second one
                        // gets P passed through strIncrement with step 0 and is then stepped by 1
                        // until its position is free, and the new value is saved on the element.
                        if (order0 == order && offer0 == offer && pos.Length > 0 && CplArray.Contains(pos_lst, pos))
                        {
                            //What exist alot in pos_lst may be a last number in the 
                            // original actual list -> This is already removed by the users
                            //Therefore get prefix of pos with 0 and might get the correct suffix
                            Main.strIncrement(ref pos, 0);
                            if (pos == "")
                                Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref pos);
                            pos_lst = new string[0];
                            ref0.get(new object[] { order, offer, "POS" }, ref pos_lst);
                            while (CplArray.Contains(pos_lst, pos))
                                Main.strIncrement(ref pos, 1);
                            obj_bp.set("CPOS", pos);
                            Main.objUpd(obj);
                        }
                        // An element without a CPOS gets the position derived from the defaults
                        // written to it.
                        if (!obj_bp.get("CPOS", ref pos))
                        {
                            obj_bp.set("CPOS", pos);
                            Main.objUpd(obj);
                        }
                        pos_lst = new string[0];
                        ref0.get(new object[] { order, offer, "POS" }, ref pos_lst);
                        // A renumbered position is free by now, so only clashes outside the given
                        // order and offer reach the duplicate list; everything else is added to
                        // POS and LOT.
                        if (pos.Length > 0 && pos_lst.Length != 0 && CplArray.Contains(pos_lst, pos))
                        {
                            string[] dub_lst = new string[0];
                            if (ref0 != null)
                            {
                                ref0.get(new object[] { order, offer, "DUBLICATE" }, ref dub_lst);
                                if (pos != null && !CplArray.Contains(dub_lst, pos))
                                {
                                    dub_lst = CplArray.InsertAt(dub_lst, 0, pos);
                                    ref0.set(new object[] { order, offer, "DUPLICATE" }, dub_lst);
                                }
                            }
                            lot_lst = new string[0];
                            if (ref0 != null)
                            {
                                ref0.get(new object[] { order, offer, "LOT" }, ref lot_lst);
                                if (lot != null && !CplArray.Contains(lot_lst, lot))
                                {
                                    lot_lst = CplArray.InsertAt(lot_lst, 0, lot);
                                    ref0.set(new object[] { order, offer, "LOT" }, lot_lst);
                                }
                            }
                        }
                        else
                        {
                            lot_lst = new string[0];
                            if (ref0 != null)
                            {
                                ref0.get(new object[] { order, offer, "LOT" }, ref lot_lst);
                                if (lot != null && !CplArray.Contains(lot_lst, lot))
                                {
                                    lot_lst = CplArray.InsertAt(lot_lst, 0, lot);
                                    ref0.set(new object[] { order, offer, "LOT" }, lot_lst);
                                }
                            }
                            pos_lst = new string[0];
                            ref0.get(new object[] { order, offer, "POS" }, ref pos_lst);
                            pos_lst = CplArray.InsertAt(pos_lst, 0, pos);
                            ref0.set(new object[] { order, offer, "POS" }, pos_lst);
                        }
                    }
                }
                DtaFilePointer.close(ref obj_bp);
                DtaFilePointer.close(ref elem_bp);
            }
            // The rebuilt tree replaces REF, and quavanor3d_renumber_defaults reads it next for
            // the duplicate warning and the reorg button.
            Main.cfgSet(new object[] { "*RENUMBER*", "REF" }, ref0);
        }
	}
}
