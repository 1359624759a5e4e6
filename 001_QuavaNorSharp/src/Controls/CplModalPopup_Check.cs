using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// A folding section whose header carries a check box left of the button.
	/// </summary>
	public class CplModalPopup_Check : CplModalPopup
	{
		private CheckBox m_checkBox;

		public CplModalPopup_Check()
		{
			m_checkBox = new CheckBox();
			m_checkBox.Location = new Point(6, 4);
			m_checkBox.Name = "InternalCheckBox";
			m_checkBox.Size = new Size(15, 14);
			m_checkBox.TabIndex = 2;
			m_checkBox.UseVisualStyleBackColor = true;
			Controls.Add(m_checkBox);
		}

		public CheckBox InternalCheckBox
		{
			get { return m_checkBox; }
		}
	}
}
