// Stand-in for the kernel's Ath_Net assembly (the native core's program layer): its enums of
// licensed features and export kinds.
namespace Ath_Net
{
    /// <summary>Licensed features asked for through LspFcn.dlAuthorized.</summary>
    public enum AthenaFeatures
    {
        Assembling = 0,
        AthenaC3D = 1,
        ATH_PROJECT_BAR_LIB = 2,
        ATH_PROJECT_BGR_LIB = 3,
        ATH_COMMAND_TRACKING_ADDIN_2 = 4,
        P_CacheDoesNot_SEND_DATA = 5,
    }

    /// <summary>What Ath.exportFile writes.</summary>
    public enum ExportType
    {
        ALL = 0, ASSEMBLY, BAR, BGR, ELEMENT, PANEL, PIPE, ITEM, SOLID, ESHEET, FSHEET, LSHEET,
        SAT, STL, VRML, PDF, XML, CSG, CNC, PANELCAM, IDF, AIDF, ISF, ERP, SCHEMA, ROOMBOOK, SHEET_STRUCTURE,
        BOXLIST, COMPONENTLIST, HWLIST, KITLIST, PACKINGLIST, PANELLIST, PLATELIST, SQUARELIST, TUBELIST,
        CUT_XML_ALL,
    }

    /// <summary>The environment handed to Ath_Net's native dialogs (typ names the dialog's subject).</summary>
    public class AthDlgEnv : Cpl_Net.DlgEnv
    {
        public AthDlgEnv() { }
    }
}
