/*
 * Describes the ATHENA application: its alias comes from configuration, its version from this
 * assembly, and its install and data folders from a registry key built from company, alias and
 * major version.
 */
using Cpl_Net;

using PRIBEREN.Model.Application;
using PRIBEREN.Model.Enums;

using System;

namespace RalvoNor
{
  internal class ATHDescription : ApplicationDescription
  {
    private readonly String _AppAlias;
    private readonly ApplicationRegistry _Registry = default(ApplicationRegistry);

    public ATHDescription()
    {
      var alias = String.Empty;
      Main.cfgGet("*APPL*", ref alias);
      // The alias must be stored before the registry is created, because RegKey reads AppAlias.
      _AppAlias = alias;
      _Registry = new ApplicationRegistry(RegKey);
    }

    public override String CompanyName { get { return "Contoso"; } }
    public override String AppShortname { get { return "ATHENA"; } }
    public override String AppFullname { get { return AppShortname; } }
    public override String AppAlias { get { return _AppAlias; } }
    public override Version Version { get { return typeof(ATHDescription).Assembly.GetName().Version; } }
    public override Language InitialLanguage
    {
      get
      {
        // This value is what gets converted if the lookup leaves it unchanged.
        var cntr = "-1";
        // _COUNTRY
        Main.cfgGet(new DataKey("_COUNTRY"), ref cntr);
        return cntr.CountryCodeToLanguage();
      }
    }
    /// <summary>
    /// With alias X and version 3.1, this gives SOFTWARE\Contoso\X\3.
    /// </summary>
    public override String RegKey { get { return String.Format(@"SOFTWARE\{0}\{1}\{2}", CompanyName, AppAlias, Version.Major); } }
    /// <summary>
    /// The default path (major version\ATHENA) is passed to the registry read alongside the Applic
    /// value name, and a trailing backslash is added.
    /// </summary>
    public override String AppFolder { get { return _Registry.ReadString("Applic", ProgramFiles(String.Format(@"{0}\{1}", Version.Major, AppFullname))).AddBackslash(); } }
    public override String DataFolder { get { return _Registry.ReadString("DataGroup", CommonDocuments(String.Format(@"{0}\{1}", Version.Major, AppFullname))).AddBackslash(); } }
  }
}
