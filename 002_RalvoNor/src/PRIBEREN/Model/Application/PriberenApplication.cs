using System;
using System.Globalization;
using PRIBEREN.Model.Definitions;
using PRIBEREN.Model.Enums;

namespace PRIBEREN.Model.Application
{
	/// <summary>
	/// Base of an application on the platform: built from its description, it holds the settings
	/// and the language in use; the platform side (host application, main window, current
	/// objects) is the derived application's.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public abstract class PriberenApplication : IApplication
	{
		protected PriberenApplication(ApplicationDescription description)
		{
			Settings = new ApplicationSettings(description);
			SetLanguage(Settings.CurrentLanguage);
		}

		public ApplicationSettings Settings { get; }

		/// <summary>
		/// The culture of the language in use.
		/// </summary>
		public CultureInfo Culture { get; private set; }

		public abstract IElementRef CurrentObject { get; }
		public abstract IBarPartDefinition CurrentBarPartDefinition { get; set; }
		public abstract BlockEditMode ActiveBlockEditMode { get; set; }
		public abstract object PlatformApplication { get; }
		public abstract int MainWindowHandle { get; }
		public abstract void ResetCurrentElement();

		/// <summary>The parametric profile library the application works with (none until one is set).</summary>
		public object CurrentParametricProfileLib { get; protected set; }

		/// <summary>
		/// Takes the language of the given settings (none: keeps the current one) and applies
		/// the language in use.
		/// </summary>
		protected void ApplySettings(ApplicationSettings settings)
		{
			if (settings != null)
				Settings.CurrentLanguage = settings.CurrentLanguage;
			SetLanguage(Settings.CurrentLanguage);
		}

		protected virtual void SetLanguage(Language lang)
		{
			Culture = GetCulture(lang);
		}

		protected static CultureInfo GetCulture(Language lang)
		{
			switch (lang)
			{
				case Language.English:
					return CultureInfo.GetCultureInfo("en-GB");
				case Language.French:
					return CultureInfo.GetCultureInfo("fr-FR");
				case Language.Italian:
					return CultureInfo.GetCultureInfo("it-IT");
				case Language.Dutch:
					return CultureInfo.GetCultureInfo("nl-NL");
				default:
					return CultureInfo.GetCultureInfo("de-DE");
			}
		}
	}
}
