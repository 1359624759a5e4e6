using System;

namespace NetBase.VMs
{
	/// <summary>
	/// The message box the view models show their messages in, as the application sets it at
	/// its start (with its icon and caption).
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public abstract partial class CommandVM
	{
		public static Action<string> ShowMessageBox { get; private set; }

		public static void InitMessageBox(Action<string> showMessageBox)
		{
			ShowMessageBox = showMessageBox;
		}
	}
}
