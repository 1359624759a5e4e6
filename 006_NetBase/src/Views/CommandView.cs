using System.Windows.Controls;

namespace NetBase.Views
{
	/// <summary>
	/// Base of the views shown in a BaseWindow with a CommandVM as data context. The object type
	/// and registry key name where the edit views keep their window settings.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public class CommandView : UserControl
	{
		/// <summary>
		/// The object type ("LDR", "DM", …) of the view being opened.
		/// </summary>
		public static string _ObjType;

		public static string RegistryKey { get; private set; }

		public static void SetRegistryKey(string registryKey)
		{
			RegistryKey = registryKey;
		}
	}
}
