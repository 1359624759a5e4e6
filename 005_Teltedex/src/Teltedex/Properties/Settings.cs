using System.Configuration;

namespace Teltedex.Properties
{
    /// <summary>
    /// User settings of the add-in: the configuration file last chosen for the drawing derivation
    /// (read and written by DerivateDaten.SelectConfig).
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string LastConfigFile
        {
            get { return (string)this["LastConfigFile"]; }
            set { this["LastConfigFile"] = value; }
        }
    }
}
