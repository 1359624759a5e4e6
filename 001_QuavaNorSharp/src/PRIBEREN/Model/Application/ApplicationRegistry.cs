using System;
using Microsoft.Win32;

namespace PRIBEREN.Model.Application
{
	/// <summary>
	/// The application's values in the registry under its key: read from the current user's key,
	/// else from the machine's; written to the current user's.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public class ApplicationRegistry
	{
		private readonly String _RegKey;

		public ApplicationRegistry(String regKey)
		{
			_RegKey = regKey;
		}

		public String RegKey => _RegKey;

		/// <summary>
		/// The value, or defaultValue when neither key holds it (or holds it empty).
		/// </summary>
		public String ReadString(String name, String defaultValue)
		{
			var value = Read(_RegKey, name) as String;
			return String.IsNullOrEmpty(value) ? defaultValue : value;
		}

		/// <summary>
		/// The whole number under subKey\name, or null when it is missing or no number.
		/// </summary>
		public int? ReadInt(String subKey, String name)
		{
			var value = Read(_RegKey + "\\" + subKey, name);
			if (value is int i)
				return i;
			int parsed;
			if (value != null && int.TryParse(value.ToString(), out parsed))
				return parsed;
			return null;
		}

		public void WriteInt(String subKey, String name, int value)
		{
			using (var key = Registry.CurrentUser.CreateSubKey(_RegKey + "\\" + subKey))
				key.SetValue(name, value, RegistryValueKind.DWord);
		}

		private static object Read(String keyPath, String name)
		{
			foreach (var root in new[] { Registry.CurrentUser, Registry.LocalMachine })
			{
				try
				{
					using (var key = root.OpenSubKey(keyPath))
					{
						var value = key?.GetValue(name);
						if (value != null && !(value is String s && s.Length == 0))
							return value;
					}
				}
				catch (System.Security.SecurityException) { }
				catch (UnauthorizedAccessException) { }
			}
			return null;
		}
	}
}
