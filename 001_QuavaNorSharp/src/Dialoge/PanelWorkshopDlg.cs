using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// The panel workshop dialog; of it the tree holds only what its callers use: the symbol list
    /// DlSlide9Dlg offers for the use "PANEL".
    /// </summary>
    public class PanelWorkshopDlg
    {
        /// <summary>
        /// The panel workshop's label symbols, keyed by symbol name, each entry shaped as those of
        /// ath.dim_pos_sym_lst (LABEL, SLIDE, …), as the configuration holds them under
        /// *PANEL_WORKSHOP*/SYM; empty where it holds none.
        /// </summary>
        public static DataItem ath_panel_workshop_sym_lst()
        {
            DataItem lst = Main.cfgGet(new object[] { "*PANEL_WORKSHOP*", "SYM" });
            return lst ?? new DataItem();
        }
    }
}
