using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;

namespace QuavaNorSharp.Basics
{
	/// <summary>
	/// Base of the WinForms dialogs: the OK / Cancel / Help row in panel4, the return code m_ret,
	/// the text and tooltip maps that upd sets through the kernel's messages, and the load sequence
	/// that ends in the dialog's own DlgInit.
	/// </summary>
	public class CplForm : Form
	{
		/// <summary>
		/// One control's text: the control's Name, the message id and the default text given to
		/// msgGet.
		/// </summary>
		public class CtrlResourceItem
		{
			public string ctrlName;
			public string rscId;
			public string defText;

			public CtrlResourceItem(string ctrlName, string rscId, string defText)
			{
				this.ctrlName = ctrlName;
				this.rscId = rscId;
				this.defText = defText;
			}
		}

		protected Panel panel4;
		protected Button btn_OK;
		protected Button btn_Cancel;
		protected Button btn_Help;

		/// <summary>
		/// Return code read by the caller after ShowDialog: OK sets 1, Cancel 0; a dialog closed
		/// any other way keeps what the caller or the dialog set before.
		/// </summary>
		public int m_ret;

		/// <summary>
		/// The values of m_ret that OK and Cancel set.
		/// </summary>
		public const int kOk = 1;
		public const int kCancel = 0;

		/// <summary>
		/// Set by the derived constructor once its controls exist; the load sequence runs only
		/// for a fully built dialog.
		/// </summary>
		public bool m_isInitialized = false;

		/// <summary>
		/// Set while the dialog fills its controls, so their change handlers can keep still.
		/// </summary>
		protected bool m_defaults_is_running = false;

		/// <summary>
		/// Help topic shown by the Help button.
		/// </summary>
		public string m_helpTopic = "";

		/// <summary>
		/// The dialog's name for text generation (e.g. "PIPE", "STAIR_STYLE_EDIT").
		/// </summary>
		public string m_bez = "";

		/// <summary>
		/// Last selected tab page.
		/// </summary>
		protected int m_lastSel = 0;

		/// <summary>
		/// Control texts and tooltips, set by upd("RSC", …) and upd("TT", …).
		/// </summary>
		protected List<CtrlResourceItem> RSC_MAP = new List<CtrlResourceItem>();
		protected List<CtrlResourceItem> TT_MAP = new List<CtrlResourceItem>();

		private ToolTip m_toolTip;
		private bool m_isSubDlg = false;
		private bool m_onDlgStack = false;

		public CplForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Dialog-specific initialization, run once from CplForm_Load.
		/// </summary>
		public virtual void DlgInit()
		{
		}

		/// <summary>
		/// Load sequence: centre, language, dialog stack, icon, then DlgInit.
		/// </summary>
		public virtual void CplForm_Load(object sender, EventArgs e)
		{
			if (!m_isInitialized)
				return;

			CenterToScreen();

			if (!DesignMode)
			{
				initLanguage();
				setDlgStack();
				setDlgIcon();
			}

			DlgInit();
		}

		/// <summary>
		/// The window title: message rscId, defText when the kernel has none.
		/// </summary>
		public void setFormText(string rscId, string defText)
		{
			Text = Main.msgGet(rscId, defText);
		}

		/// <summary>
		/// Walks ctrls and their children: "RSC" sets each control named in RSC_MAP to its
		/// message, "TT" sets the tooltips named in TT_MAP.
		/// </summary>
		public void upd(string what, Control.ControlCollection ctrls)
		{
			foreach (Control c in ctrls)
			{
				if (what == "RSC")
				{
					CtrlResourceItem item = RSC_MAP.Find(i => i.ctrlName == c.Name);
					if (item != null)
						c.Text = Main.msgGet(item.rscId, item.defText);
				}
				else if (what == "TT")
				{
					CtrlResourceItem item = TT_MAP.Find(i => i.ctrlName == c.Name);
					if (item != null)
						m_toolTip.SetToolTip(c, Main.msgGet(item.rscId, item.defText));
				}

				if (c.Controls.Count > 0)
					upd(what, c.Controls);
			}
		}

		/// <summary>
		/// The drawing's length format (LUNITS), e.g. 2 for decimal.
		/// </summary>
		public int getFormat()
		{
			return (int)Main.lunits();
		}

		/// <summary>
		/// True when the dialog was opened from another dialog still on the dialog stack.
		/// </summary>
		public bool isSubDlg()
		{
			return m_isSubDlg;
		}

		/// <summary>
		/// The product icon.
		/// </summary>
		public void setDlgIcon()
		{
			Icon = Icon.FromHandle(Properties.Resources.Athena.GetHicon());
		}

		/// <summary>
		/// Puts the dialog on the kernel's dialog stack, so dialogs opened from it take it as
		/// owner; it comes off when the dialog closes.
		/// </summary>
		public void setDlgStack()
		{
			m_isSubDlg = Dlg.stackPeek() != IntPtr.Zero;
			Dlg.stackPush(Handle);
			m_onDlgStack = true;
		}

		/// <summary>
		/// Sets the texts of the maps filled so far in the kernel's current language.
		/// </summary>
		public void initLanguage()
		{
			upd("RSC", Controls);
			upd("TT", Controls);
		}

		private void CplForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (m_onDlgStack)
			{
				Dlg.stackPop();
				m_onDlgStack = false;
			}
		}

		private void btn_OK_Click(object sender, EventArgs e)
		{
			m_ret = 1;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			m_ret = 0;
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btn_Help_Click(object sender, EventArgs e)
		{
			Dlg.help(m_helpTopic);
		}

		private void InitializeComponent()
		{
			this.m_toolTip = new ToolTip();
			this.panel4 = new Panel();
			this.btn_OK = new Button();
			this.btn_Cancel = new Button();
			this.btn_Help = new Button();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btn_OK);
			this.panel4.Controls.Add(this.btn_Cancel);
			this.panel4.Controls.Add(this.btn_Help);
			this.panel4.Location = new Point(12, 12);
			this.panel4.Name = "panel4";
			this.panel4.Size = new Size(231, 24);
			this.panel4.TabIndex = 100;
			// 
			// btn_OK
			// 
			this.btn_OK.Location = new Point(0, 1);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new Size(75, 23);
			this.btn_OK.TabIndex = 1;
			this.btn_OK.Text = "OK";
			this.btn_OK.UseVisualStyleBackColor = true;
			this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Location = new Point(78, 1);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new Size(75, 23);
			this.btn_Cancel.TabIndex = 2;
			this.btn_Cancel.Text = "Abbrechen";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
			// 
			// btn_Help
			// 
			this.btn_Help.Location = new Point(156, 1);
			this.btn_Help.Name = "btn_Help";
			this.btn_Help.Size = new Size(75, 23);
			this.btn_Help.TabIndex = 3;
			this.btn_Help.Text = "Hilfe";
			this.btn_Help.UseVisualStyleBackColor = true;
			this.btn_Help.Click += new EventHandler(this.btn_Help_Click);
			// 
			// CplForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(255, 48);
			this.Controls.Add(this.panel4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CplForm";
			this.ShowInTaskbar = false;
			this.Load += new EventHandler(this.CplForm_Load);
			this.FormClosed += new FormClosedEventHandler(this.CplForm_FormClosed);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
