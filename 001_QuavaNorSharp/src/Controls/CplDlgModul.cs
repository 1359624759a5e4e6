using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Base of the setting modules that sit inside a dialog (a part of a dialog's page as a
	/// UserControl), e.g. AthLogiElemSettingCtrl.
	/// </summary>
	public class CplDlgModul : UserControl
	{
		public CplDlgModul()
		{
		}
	}
}
