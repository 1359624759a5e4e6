using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// The offer dialog of the logistic elements; of it the tree holds only what its callers use:
    /// the name of an offer's record below the drawing dictionary "LOGI_OFFER".
    /// </summary>
    public class LogiElemOfferDlg
    {
        /// <summary>
        /// Offer and order joined with one space and trimmed, as BuildAdminDlg.cpl_build_libname
        /// names a project's record: "A1" and "" give "A1".
        /// </summary>
        public static string ath_logi_object_libname(string offer, string order)
        {
            return (Main.strName(offer) + " " + Main.strName(order)).Trim();
        }
    }
}
