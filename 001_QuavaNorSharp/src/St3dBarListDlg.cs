/*
 * Lets the user pick cut classes, whether sheets are included and a machining mode, and writes
 * each choice straight into the "*BAR_EXT*" configuration as soon as the control changes. DlgInit
 * sets the title, help topic and resource texts, then loads the current configuration into the
 * controls. While that load runs, m_defaults_is_running makes every change handler return early,
 * so filling the controls does not write values back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using QuavaNorSharp.Basics;
namespace QuavaNorSharp
{
	namespace Dialoge
	{
		public class St3dBarListDlg : CplForm
		{
			private IContainer components;
			private GroupBox gb1;
			private Label lbl1;
			private ListBox lb_bt_lst;
			private GroupBox gb3;
			private RadioButton radio_saw;
			private RadioButton radio_baz;
			private GroupBox gb2;
			private CheckBox chk_is_sheet;
			public St3dBarListDlg()
			{
				InitializeComponent();
				m_isInitialized = true;
			}
			public override void DlgInit()
			{
				setFormText("ATH_DCL_ST3D_212", "Liste Stab");
				m_helpTopic = "~_ST3D_BAR_LIST";
				m_bez = "ST3D_BAR_LIST";
				setRscMAP();
				ath_st3d_bar_list_defaults();
			}
			private void setRscMAP()
			{
				// Each entry pairs a control's Name with a resource key and fallback text, and the
				// whole map is built before upd is run over the form's controls.
				RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
				RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
				RSC_MAP.Add(new CplForm.CtrlResourceItem(gb1.Name, "ATH_DCL_ST3D_213", "Auswerten"));
				RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl1.Name, "ATH_BGR_120", "Zuschnittsklasse"));
				RSC_MAP.Add(new CplForm.CtrlResourceItem(gb2.Name, "ATH_BAR_237", "Einbeziehen"));
				RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_sheet.Name, "ATH_BAR_236", "Bleche"));
				RSC_MAP.Add(new CplForm.CtrlResourceItem(gb3.Name, "ATH_BAR_170", "Maschinenauflage"));
				RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_baz.Name, "ATH_BAR_126", "BAZ"));
				RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_saw.Name, "ATH_BAR_127", "Säge"));
				upd("RSC", this.Controls);
			}

			private void lb_bt_lst_SelectedIndexChanged(object sender, EventArgs e)
			{
				ath_st3d_bar_list_action("bt_lst");
			}

			private void chk_is_sheet_CheckedChanged(object sender, EventArgs e)
			{
				ath_st3d_bar_list_action("is_sheet");
			}

			private void radio_baz_Click(object sender, EventArgs e)
			{
				ath_st3d_bar_list_action("baz");
			}

			private void radio_saw_Click(object sender, EventArgs e)
			{
				ath_st3d_bar_list_action("saw");
			}

			/// <summary>
			/// CUT_LST is read again on each call because list index ii is taken as cut_all[ii].
			/// This only holds while the list box items were built from the same CUT_LST in the
			/// same order.
			/// </summary>
			private void ath_st3d_bar_list_action(string key)
			{
				if (m_defaults_is_running == true) return;

				string[] cut_all = new string[0];
				Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "CUT_LST" }, ref cut_all);

				if (key == "bt_lst")
				{
					string[] slct = new string[0];
					int[] ii_sel = new int[this.lb_bt_lst.SelectedIndices.Count];
					this.lb_bt_lst.SelectedIndices.CopyTo(ii_sel, 0);
					foreach (int ii in ii_sel)
					{
						slct = CplArray.InsertAt(slct, 0, cut_all[ii]);
					}
					Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "CUT_ACT" }, slct);
					// OK stays disabled while nothing is selected, so the dialog cannot be
					// confirmed with an empty CUT_ACT.
					this.btn_OK.Enabled = slct.Length == 0 ? false : true;
					return;
				}
				if (key == "is_sheet")
				{
					Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "IS_SHEET" },
						this.chk_is_sheet.Checked ? 1 : 0);
					return;
				}
				if (key == "baz")
				{
					Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "BAZ");
					return;
				}
				if (key == "saw")
				{
					Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "SAW");
					return;
				}

			}
			/// <summary>
			/// Setting the list selection and the check box below raises their change events, which
			/// the m_defaults_is_running flag turns into no-ops.
			/// </summary>
			private void ath_st3d_bar_list_defaults()
			{
				m_defaults_is_running = true;

				string[] cut_all = new string[0];
				Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "CUT_LST" }, ref cut_all);
				string[] cut_act = new string[0];
				Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "CUT_ACT" }, ref cut_act);
				bool is_sheet = false;
				Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "IS_SHEET" }, ref is_sheet);
				string machining = "";
				Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "MACHINING" }, ref machining);

				this.lb_bt_lst.Items.Clear();
				foreach (string bt in cut_all)
				{
					string plc = "";
					if (Cpl_Net.Main.cfgGet(new object[] { "*CPL_MAT*", "CUT", bt, "",
						"LABEL"}, ref plc))
					{
						plc = Cpl_Net.Main.bezGet(plc);
					}
					// A failed or empty label lookup falls back to the raw cut entry, so every
					// CUT_LST entry gets a visible row.
					plc = plc.Length == 0 ? bt : plc;
					this.lb_bt_lst.Items.Add(plc);
				}
				int[] ii_sel = new int[0];
				// Only CUT_ACT entries found in CUT_LST are selected and others are skipped, e.g.
				// CUT_LST ["A","B"] with CUT_ACT ["B","X"] selects index 1 alone.
				for (int ii = 0; ii < cut_act.Length; ii++)
				{
					if (CplArray.Contains(cut_all, cut_act[ii]))
						ii_sel = CplArray.Append(ii_sel, CplArray.IndexOf(cut_all, cut_act[ii]));
				}
				foreach (int ii in ii_sel)
					this.lb_bt_lst.SetSelected(ii, true);
				this.chk_is_sheet.Checked = is_sheet;
				// Any MACHINING value other than "BAZ", empty included, shows saw. Setting Checked
				// raises no Click, so the saw default is not written until the user clicks.
				if (machining == "BAZ")
					this.radio_baz.Checked = true;
				else
					this.radio_saw.Checked = true;
				m_defaults_is_running = false;
			}
			protected override void Dispose(bool disposing)
			{
				if (disposing && (components != null))
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}
			/// <summary>
			/// MultiExtended on lb_bt_lst allows several cut classes to be selected at once. panel4
			/// and the buttons are placed here but not created.
			/// </summary>
			private void InitializeComponent()
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(St3dBarListDlg));
				gb1 = new System.Windows.Forms.GroupBox();
				gb3 = new System.Windows.Forms.GroupBox();
				radio_saw = new System.Windows.Forms.RadioButton();
				radio_baz = new System.Windows.Forms.RadioButton();
				gb2 = new System.Windows.Forms.GroupBox();
				chk_is_sheet = new System.Windows.Forms.CheckBox();
				lbl1 = new System.Windows.Forms.Label();
				lb_bt_lst = new System.Windows.Forms.ListBox();
				panel4.SuspendLayout();
				gb1.SuspendLayout();
				gb3.SuspendLayout();
				gb2.SuspendLayout();
				SuspendLayout();
				// 
				// panel4
				// 
				panel4.Location = new System.Drawing.Point(12, 375);
				panel4.Size = new System.Drawing.Size(289, 24);
				panel4.TabIndex = 0;
				// 
				// btn_Cancel
				// 
				btn_Cancel.Location = new System.Drawing.Point(106, 1);
				// 
				// btn_Help
				// 
				btn_Help.Location = new System.Drawing.Point(211, 1);
				// 
				// gb1
				// 
				gb1.Controls.Add(gb3);
				gb1.Controls.Add(gb2);
				gb1.Controls.Add(lbl1);
				gb1.Controls.Add(lb_bt_lst);
				gb1.Location = new System.Drawing.Point(12, 12);
				gb1.Name = "gb1";
				gb1.Size = new System.Drawing.Size(287, 352);
				gb1.TabIndex = 1;
				gb1.TabStop = false;
				gb1.Text = "Auswerten";
				// 
				// gb3
				// 
				gb3.Controls.Add(radio_saw);
				gb3.Controls.Add(radio_baz);
				gb3.Location = new System.Drawing.Point(19, 285);
				gb3.Name = "gb3";
				gb3.Size = new System.Drawing.Size(250, 47);
				gb3.TabIndex = 3;
				gb3.TabStop = false;
				gb3.Text = "Maschinenauflage";
				// 
				// radio_saw
				// 
				radio_saw.AutoSize = true;
				radio_saw.Location = new System.Drawing.Point(147, 19);
				radio_saw.Name = "radio_saw";
				radio_saw.Size = new System.Drawing.Size(50, 17);
				radio_saw.TabIndex = 1;
				radio_saw.TabStop = true;
				radio_saw.Text = "Säge";
				radio_saw.UseVisualStyleBackColor = true;
				radio_saw.Click += new System.EventHandler(radio_saw_Click);
				// 
				// radio_baz
				// 
				radio_baz.AutoSize = true;
				radio_baz.Location = new System.Drawing.Point(16, 19);
				radio_baz.Name = "radio_baz";
				radio_baz.Size = new System.Drawing.Size(46, 17);
				radio_baz.TabIndex = 0;
				radio_baz.TabStop = true;
				radio_baz.Text = "BAZ";
				radio_baz.UseVisualStyleBackColor = true;
				radio_baz.Click += new System.EventHandler(radio_baz_Click);
				// 
				// gb2
				// 
				gb2.Controls.Add(chk_is_sheet);
				gb2.Location = new System.Drawing.Point(19, 232);
				gb2.Name = "gb2";
				gb2.Size = new System.Drawing.Size(250, 47);
				gb2.TabIndex = 2;
				gb2.TabStop = false;
				gb2.Text = "Einbeziehen";
				// 
				// chk_is_sheet
				// 
				chk_is_sheet.AutoSize = true;
				chk_is_sheet.Location = new System.Drawing.Point(16, 19);
				chk_is_sheet.Name = "chk_is_sheet";
				chk_is_sheet.Size = new System.Drawing.Size(59, 17);
				chk_is_sheet.TabIndex = 2;
				chk_is_sheet.Text = "Bleche";
				chk_is_sheet.UseVisualStyleBackColor = true;
				chk_is_sheet.CheckedChanged += new System.EventHandler(chk_is_sheet_CheckedChanged);
				// 
				// lbl1
				// 
				lbl1.AutoSize = true;
				lbl1.Location = new System.Drawing.Point(16, 21);
				lbl1.Name = "lbl1";
				lbl1.Size = new System.Drawing.Size(86, 13);
				lbl1.TabIndex = 1;
				lbl1.Text = "Zuschnittsklasse";
				// 
				// lb_bt_lst
				// 
				lb_bt_lst.FormattingEnabled = true;
				lb_bt_lst.Location = new System.Drawing.Point(19, 40);
				lb_bt_lst.Name = "lb_bt_lst";
				lb_bt_lst.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
				lb_bt_lst.Size = new System.Drawing.Size(250, 186);
				lb_bt_lst.TabIndex = 0;
				lb_bt_lst.SelectedIndexChanged += new System.EventHandler(lb_bt_lst_SelectedIndexChanged);
				// 
				// St3dBarListDlg
				// 
				AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				ClientSize = new System.Drawing.Size(308, 407);
				Controls.Add(gb1);
				FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
				Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
				Name = "AthSt3dBarListDlg";
				Text = "Liste Stab";
				Controls.SetChildIndex(gb1, 0);
				Controls.SetChildIndex(panel4, 0);
				panel4.ResumeLayout(false);
				gb1.ResumeLayout(false);
				gb1.PerformLayout();
				gb3.ResumeLayout(false);
				gb3.PerformLayout();
				gb2.ResumeLayout(false);
				gb2.PerformLayout();
				ResumeLayout(false);
			}
		}
	}
}
