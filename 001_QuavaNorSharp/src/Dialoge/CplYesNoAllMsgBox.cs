/*
 * Builds its label and four buttons in code; each button's click handler stores that button's
 * result in m_result and closes the box. ShowDialog resets m_result to No before showing and
 * returns it afterwards, so closing without a button gives No.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
	/// <summary>
	/// Question box with Yes, No, Yes to all and No to all; ShowDialog gives the button pressed
	/// (No when the box is closed without an answer).
	/// </summary>
	public class CplYesNoAllMsgBox : Form
	{
		private Label m_label;
		private FlowLayoutPanel m_buttons;
		private MsgBoxResult m_result = MsgBoxResult.No;

		public CplYesNoAllMsgBox()
		{
			m_label = new Label();
			m_buttons = new FlowLayoutPanel();
			SuspendLayout();
			m_label.AutoSize = true;
			// A width of 400 with height 0 wraps long questions at 400 pixels and leaves the
			// height unlimited.
			m_label.MaximumSize = new Size(400, 0);
			m_label.Location = new Point(12, 12);
			m_label.Name = "m_label";
			m_buttons.AutoSize = true;
			m_buttons.Dock = DockStyle.Bottom;
			m_buttons.FlowDirection = FlowDirection.RightToLeft;
			m_buttons.Name = "m_buttons";
			m_buttons.Padding = new Padding(6);
			// RightToLeft places the first button added at the right, so the row reads Ja, Nein,
			// Ja alle, Nein alle.
			addButton("btn_NoToAll", "Nein, alle", MsgBoxResult.NoToAll);
			addButton("btn_YesToAll", "Ja, alle", MsgBoxResult.YesToAll);
			addButton("btn_No", "Nein", MsgBoxResult.No);
			addButton("btn_Yes", "Ja", MsgBoxResult.Yes);
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Controls.Add(m_label);
			Controls.Add(m_buttons);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new Size(360, 0);
			Name = "CplYesNoAllMsgBox";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// The question shown.
		/// </summary>
		public string Message
		{
			get { return m_label.Text; }
			set { m_label.Text = value; }
		}

		/// <summary>
		/// Hides Form.ShowDialog, so a call through a plain Form reference skips the reset and
		/// returns a DialogResult instead.
		/// </summary>
		public new MsgBoxResult ShowDialog()
		{
			// Without this reset, showing the same box again would return the previous answer.
			m_result = MsgBoxResult.No;
			base.ShowDialog();
			return m_result;
		}

		private void addButton(string name, string text, MsgBoxResult result)
		{
			Button b = new Button();
			b.Name = name;
			b.Text = text;
			b.AutoSize = true;
			b.Click += (object sender, EventArgs e) =>
			{
				m_result = result;
				Close();
			};
			m_buttons.Controls.Add(b);
		}
	}
}
