/*
 * Builds a localized sheet-cut panel. The constructor loads the XAML, attaches a new CSheetVM as
 * the data context for its bindings, then fills the group box, labels and button captions from the
 * message table.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

using View = System.Windows.Controls.UserControl;
using Res = QuavaNorSharp.Properties.Resources;
using QuavaNorSharp.VMs;
using Cpl_Net;

namespace QuavaNorSharp.Views
{
    public partial class CSheetView : View
    {
        // View / VM
        CSheetVM _vm = null;

        //─────────────────────────────────────────────────────────────────────
        #region C'tors
        public CSheetView()
        {
            this.InitializeComponent();

            // VM
            _vm = new CSheetVM();
            // Bindings declared in the XAML resolve against this view-model instance, which is
            // also held in _vm.
            this.DataContext = _vm;

            // GroupBox
            gb1.Header = Main.msgGet("ATH_DCL_BLCH_166", "Blechschnitt");

            // Label
            nameLbl.Content = Main.msgGet("ATH_DCL_BGR_002", "Name");
            // Each msgGet call takes a message key paired with German default text.
            folderLbl.Content = Main.msgGet("ATH_DCL_BGR_103", "Ordner");
            labelLbl.Content = Main.msgGet("ATH_DCL_BLCH_164", "Bezeichnung");

            // Button
            orderLbl.Content = Main.msgGet("ATH_DCL_BLCH_165", "Artikel");
            // The suffix ("..." or " <") is concatenated onto whatever text msgGet returns.
            sheetEditBtn.Content = Main.msgGet("ATH_DCL_BLCH_002", "Eigenschaften...") + "...";
            csGetBtn.Content = Main.msgGet("ATH_DCL_BLCH_130", "Objekt <") + " <";
            restoreBtn.Content = Main.msgGet("ATH_DCL_BLCH_104", "Holen...") + "...";
            saveBtn.Content = Main.msgGet("ATH_DCL_BLCH_105", "Speichern...") + "...";
            resetBtn.Content = Main.msgGet("ATH_DCL_BLCH_156", "Reset");
            // OK is captioned with the insert message and Cancel with the close message.
            btnOK.Content = Main.msgGet("ATH_DCL_BLCH_098", "Einfügen");
            btnCancel.Content = Main.msgGet("ATH_SHEET_095", "Schliessen");


        }
        #endregion
    }
}
