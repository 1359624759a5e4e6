using Cpl_Net;
using QuavaNorSharp.ERP.Interfaces;

namespace PRIBEREN.ERPSystems
{
    /// <summary>
    /// Gives the ERP client the article dialog searches through (ObjOrderNewDlg). The tree holds no
    /// IERPSystem implementation, so there is no client to give: null, with the reason.
    /// </summary>
    public static class ERPFactory
    {
        public static IERPSystem GetClient(out string errorText)
        {
            errorText = Main.msgGet("", "Keine ERP-Schnittstelle eingerichtet");
            return null;
        }
    }
}
