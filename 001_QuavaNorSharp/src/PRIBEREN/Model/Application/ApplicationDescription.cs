using System;
using System.IO;
using Microsoft.Win32;
using PRIBEREN.Model.Enums;

namespace PRIBEREN.Model.Application
{
	/// <summary>
	/// What an application says of itself: names, version, first language, its registry key and
	/// folders. Each application derives its own.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public abstract class ApplicationDescription
	{
		public abstract String CompanyName { get; }
		public abstract String AppShortname { get; }
		public abstract String AppFullname { get; }
		public abstract String AppAlias { get; }
		public abstract Version Version { get; }
		public abstract Language InitialLanguage { get; }
		/// <summary>
		/// The key under HKEY_CURRENT_USER / HKEY_LOCAL_MACHINE that holds the application's values.
		/// </summary>
		public abstract String RegKey { get; }
		public abstract String AppFolder { get; }
		public abstract String DataFolder { get; }

		/// <summary>
		/// The uninstall entry of the installation; an application without one gives null.
		/// </summary>
		public virtual RegistryKey UninstallRegkey => null;
		/// <summary>
		/// Where and as whom newer versions are looked up; an application without an update
		/// service gives null.
		/// </summary>
		public virtual String UpdateVersionAddress => null;
		public virtual String UpdateVersionUser => null;
		public virtual String UpdateVersionPasswd => null;

		/// <summary>
		/// The folder below the program files folder, e.g. "3\ATHENA".
		/// </summary>
		protected static String ProgramFiles(String subFolder)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), subFolder);
		}

		/// <summary>
		/// The folder below the documents folder shared by all users.
		/// </summary>
		protected static String CommonDocuments(String subFolder)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), subFolder);
		}
	}
}
