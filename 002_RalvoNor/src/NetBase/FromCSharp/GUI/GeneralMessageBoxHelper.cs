using System;
using System.Drawing;
using NetBase.Views.Controls;

namespace NetBase.FromCSharp.GUI
{
	/// <summary>
	/// Shows the view models' messages in the general message box, with the icon and caption of
	/// the application that set it going.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public static class GeneralMessageBoxHelper
	{
		private static Icon _Icon;
		private static string _Caption = string.Empty;

		public static void Init(Icon icon, string caption)
		{
			_Icon = icon;
			_Caption = caption ?? string.Empty;
		}

		public static void ShowMessageBox(string message)
		{
			GeneralMessageBox.ShowMessage(_Caption, message, GeneralMessageBox.MessageBoxType.Ok, _Icon);
		}
	}
}
