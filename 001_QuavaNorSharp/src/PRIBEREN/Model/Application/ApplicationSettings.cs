using System;
using System.IO;
using PRIBEREN.Model.Enums;

namespace PRIBEREN.Model.Application
{
	/// <summary>
	/// The settings of a running application: what its description says, the language in use,
	/// and the window positions its dialogs keep in the registry (per object type, under
	/// RegKey\WindowSettings\&lt;type&gt;).
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public class ApplicationSettings
	{
		private const String _WindowSettingsKey = "WindowSettings";

		private readonly ApplicationDescription _Description;
		private readonly ApplicationRegistry _Registry;

		public ApplicationSettings(ApplicationDescription description)
		{
			_Description = description;
			_Registry = new ApplicationRegistry(description.RegKey);
			CurrentLanguage = description.InitialLanguage;
		}

		public String CompanyName => _Description.CompanyName;
		public String AppShortname => _Description.AppShortname;
		public String AppFullname => _Description.AppFullname;
		public String AppAlias => _Description.AppAlias;
		public Version Version => _Description.Version;
		public String RegKey => _Description.RegKey;
		public String AppFolder => _Description.AppFolder;
		public String DataFolder => _Description.DataFolder;

		/// <summary>
		/// Where dialogs keep the properties they remember, below the data folder.
		/// </summary>
		public String PersistentPropertiesFolder => Path.Combine(DataFolder, "PersistentProperties");

		public Language CurrentLanguage { get; set; }

		/// <summary>
		/// The stored window of an object type's dialog, or null when none is stored.
		/// </summary>
		public WindowSettings ReadWindowSettings(String objType)
		{
			var subKey = _WindowSettingsKey + "\\" + objType;
			var left = _Registry.ReadInt(subKey, nameof(WindowSettings.Left));
			var top = _Registry.ReadInt(subKey, nameof(WindowSettings.Top));
			var width = _Registry.ReadInt(subKey, nameof(WindowSettings.Width));
			var height = _Registry.ReadInt(subKey, nameof(WindowSettings.Height));
			if (left == null || top == null || width == null || height == null)
				return null;
			return new WindowSettings(left.Value, top.Value, width.Value, height.Value);
		}

		/// <summary>
		/// As ReadWindowSettings, with the column widths of the edit view when they are stored.
		/// </summary>
		public EditViewSettings ReadEditViewSettings(String objType)
		{
			var win = ReadWindowSettings(objType);
			if (win == null)
				return null;
			var subKey = _WindowSettingsKey + "\\" + objType;
			return new EditViewSettings(win.Left, win.Top, win.Width, win.Height,
				_Registry.ReadInt(subKey, nameof(EditViewSettings.GDXColumnWidth)),
				_Registry.ReadInt(subKey, nameof(EditViewSettings.PropsColumnWidth)));
		}

		public void WriteWindowSettings(String objType, WindowSettings settings)
		{
			var subKey = _WindowSettingsKey + "\\" + objType;
			_Registry.WriteInt(subKey, nameof(WindowSettings.Left), settings.Left);
			_Registry.WriteInt(subKey, nameof(WindowSettings.Top), settings.Top);
			_Registry.WriteInt(subKey, nameof(WindowSettings.Width), settings.Width);
			_Registry.WriteInt(subKey, nameof(WindowSettings.Height), settings.Height);
			if (settings is EditViewSettings edit)
			{
				if (edit.GDXColumnWidth != null)
					_Registry.WriteInt(subKey, nameof(EditViewSettings.GDXColumnWidth), edit.GDXColumnWidth.Value);
				if (edit.PropsColumnWidth != null)
					_Registry.WriteInt(subKey, nameof(EditViewSettings.PropsColumnWidth), edit.PropsColumnWidth.Value);
			}
		}

		public class WindowSettings
		{
			public WindowSettings(int left, int top, int width, int height)
			{
				Left = left;
				Top = top;
				Width = width;
				Height = height;
			}

			public int Left { get; }
			public int Top { get; }
			public int Width { get; }
			public int Height { get; }
		}

		/// <summary>
		/// The window of an edit view and the widths of its preview and properties columns.
		/// </summary>
		public class EditViewSettings : WindowSettings
		{
			public EditViewSettings(int left, int top, int width, int height, int? gdxColumnWidth, int? propsColumnWidth)
				: base(left, top, width, height)
			{
				GDXColumnWidth = gdxColumnWidth;
				PropsColumnWidth = propsColumnWidth;
			}

			public int? GDXColumnWidth { get; }
			public int? PropsColumnWidth { get; }
		}
	}
}
