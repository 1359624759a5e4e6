using System.Diagnostics;
using Ath_Net;
using QuavaNorSharp.Interfaces;

namespace QuavaNorSharp.VMs
{
	/// <summary>
	/// The project browser's call log: every operation the browser starts on the project data is
	/// written to the trace, named as the kernel names it, with whether it runs as a drawing
	/// command and whether it goes through the scene (host).
	/// </summary>
	public partial class AthProjectBrowserVM
	{
		public static void LogCall(string call, bool isCommand, bool viaScene)
		{
			Trace.WriteLine($"project browser: {call} (command: {isCommand}, scene: {viaScene})");
		}

		public static void LogAddItemsCall(SelectionFilterType selectionFilter)
		{
			LogCall("add_items " + selectionFilter, true, true);
		}

		public static void LogFileExportCall(ExportType exportType)
		{
			LogCall("export_file " + exportType, false, true);
		}
	}
}
