using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// A section of a dialog that folds: a header button and a group box below it that is shown
	/// by Expand and hidden by Collapse. The dialog hooks the button's Click and decides which
	/// section is open (CplFlowLayoutForPopup.UpdateView).
	/// </summary>
	public class CplModalPopup : UserControl
	{
		private Button m_button;
		private GroupBox m_groupBox;

		public CplModalPopup()
		{
			m_button = new Button();
			m_groupBox = new GroupBox();
			SuspendLayout();
			m_button.Location = new Point(25, 0);
			m_button.Name = "InternalButton";
			m_button.Size = new Size(297, 23);
			m_button.TabIndex = 0;
			m_button.ImageAlign = ContentAlignment.MiddleRight;
			m_button.UseVisualStyleBackColor = true;
			m_groupBox.Location = new Point(3, 26);
			m_groupBox.Name = "InternalGroupBox";
			m_groupBox.Size = new Size(318, 100);
			m_groupBox.TabIndex = 1;
			m_groupBox.TabStop = false;
			m_groupBox.Visible = false;
			Controls.Add(m_button);
			Controls.Add(m_groupBox);
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			ResumeLayout(false);
		}

		/// <summary>
		/// The header button.
		/// </summary>
		public Button InternalButton
		{
			get { return m_button; }
		}

		/// <summary>
		/// The folding content.
		/// </summary>
		public GroupBox InternalGroupBox
		{
			get { return m_groupBox; }
		}

		public GroupBox gb
		{
			get { return m_groupBox; }
		}

		public bool IsExpanded
		{
			get { return m_groupBox.Visible; }
		}

		public void Expand()
		{
			m_groupBox.Visible = true;
		}

		public void Collapse()
		{
			m_groupBox.Visible = false;
		}
	}
}
