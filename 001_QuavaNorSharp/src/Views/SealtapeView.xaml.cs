/*
 * Hosts a WPF panel whose bindings come from a SealtapeVM made in the constructor and set as
 * DataContext. Once the XAML tree is built, the constructor sets the group headers, labels, radio
 * buttons and buttons to text looked up by message key through Cpl_Net.Main.msgGet. The property
 * tab's preview key handler turns Return into a move to the next focusable control.
 */
using QuavaNorSharp.VMs;
using Cpl_Net;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace QuavaNorSharp.Views
{
    /// <summary>
    /// Interaktionslogik für SealtapeView.xaml
    /// </summary>
    public partial class SealtapeView : UserControl
    {
        public int _ret;
        bool _isSubDlg = false;
        /// <summary>
        /// View model owned by this view and also used as its DataContext, so code here and the
        /// XAML bindings share one instance.
        /// </summary>
        SealtapeVM _vm;

        public SealtapeView()
        {
            _vm = new SealtapeVM();
            // Set before InitializeComponent, so bindings declared in the XAML resolve against the
            // view model as soon as they are created.
            DataContext = _vm;
            InitializeComponent();

            // Texte initialisieren
            gb1.Header = Cpl_Net.Main.msgGet("ATH_DCL_HLBZ_013", "Darstellung");
            // The named controls exist only after InitializeComponent, so captions must be set
            // after it; each call passes a message key together with a German text.
            kRadio.Content = Cpl_Net.Main.msgGet("ATH_DCL_HLBZ_145", "Kontur");
            fRadio.Content = Cpl_Net.Main.msgGet("ATH_DCL_HLBZ_043", "Gefüllt");
            hRadio.Content = Cpl_Net.Main.msgGet("ATH_DCL_HLBZ_146", "Schraffiert");
            propTab.Header = Cpl_Net.Main.msgGet("ATH_DCL_HLBZ_036", "Eigenschaften");
            gb3.Header = Cpl_Net.Main.msgGet("ATH_OBJ_224", "Art");
            circleRadio.Content = Cpl_Net.Main.msgGet("ATH_OBJ_220", "Rund");
            rectRadio.Content = Cpl_Net.Main.msgGet("ATH_OBJ_221", "Flach");
            gb4.Header = Cpl_Net.Main.msgGet("ATH_OBJ_226", "Original");
            dLbl.Content = Cpl_Net.Main.msgGet("ATH_OBJ_225", "Durchmesser");
            bLbl.Content = Cpl_Net.Main.msgGet("ATH_DCL_HLBZ_143", "Breite");
            hLbl.Content = Cpl_Net.Main.msgGet("ATH_DCL_HLBZ_144", "Höhe");
            comprLbl.Content = Cpl_Net.Main.msgGet("ATH_OBJ_235", "Vorkomprimiert");
            gb5.Header = Cpl_Net.Main.msgGet("ATH_OBJ_227", "montiert");
            gapLbl.Content = Cpl_Net.Main.msgGet("ATH_OBJ_228", "Spaltmaß");
            gapMaxLbl.Content = Cpl_Net.Main.msgGet("ATH_OBJ_229", "maximal");
            gapMinLbl.Content = Cpl_Net.Main.msgGet("ATH_OBJ_236", "minimal");
            angLbl.Content = Cpl_Net.Main.msgGet("ATH_DCL_HLBZ_184", "Winkel");
            // Reuses gapMaxLbl's key, so both "maximal" labels always show the same text.
            angMaxLbl.Content = Cpl_Net.Main.msgGet("ATH_OBJ_229", "maximal");
            matTreeBtn.Content = Cpl_Net.Main.msgGet("ATH_DCL_HLBZ_012", "Material") + "...";
            objOrderBtn.Content = Cpl_Net.Main.msgGet("ATH_DCL_HLBZ_020", "Artikel");
            adminTab.Header = Cpl_Net.Main.msgGet("ATH_HLBZ_046", "Verwaltung");
            gb6.Header = Cpl_Net.Main.msgGet("ATH_DCL_ST3D_411", "Eigenschaften");
            objLbl.Content = Cpl_Net.Main.msgGet("ATH_DCL_BGR_002", "Name");
            prodsysLbl.Content = Cpl_Net.Main.msgGet("ATH_DCL_ST3D_412", "Ordner");
            labelLbl.Content = Cpl_Net.Main.msgGet("ATH_DCL_BGR_007", "Bezeichnung");
            orderLbl.Content = Cpl_Net.Main.msgGet("ATH_DCL_BGR_008", "Artikel");
            restoreBtn.Content = Cpl_Net.Main.msgGet("ATH_DCL_BGR_003", "Holen...");
            saveBtn.Content = Cpl_Net.Main.msgGet("ATH_DCL_BGR_004", "Speichern...");
            // The " <" here and the "..." on matTreeBtn are added outside the looked-up text, so
            // they appear whatever msgGet returns.
            objectBtn.Content = Cpl_Net.Main.msgGet("ATH_DCL_ST3D_408", "Objekt") + " <";
            presetSaveBtn.Content = Cpl_Net.Main.msgGet("ATH_HLBZ_047", "Als Vorgabe");
            presetRemBtn.Content = Cpl_Net.Main.msgGet("ATH_HLBZ_060", "Vorgabe entfernen");
            resetBtn.Content = Cpl_Net.Main.msgGet("ATH_DCL_ST3D_410", "Reset");
            btnOK.Content = Cpl_Net.Main.msgGet("DLG_001", "OK");
            btnCancel.Content = Cpl_Net.Main.msgGet("DLG_002", "Abbrechen");
        }

        private void WpfDlgLoaded(object sender, RoutedEventArgs e)
        {
        }

        private void WpfDlgClosed(object sender, EventArgs e)
        {
        }

        private void PropTab_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var fe = e.OriginalSource as FrameworkElement;
            if (e.Key == Key.Return)
            {
                // PreviewKeyDown tunnels from the tab down to the focused control, so marking it
                // handled keeps that control from getting Return as a KeyDown.
                e.Handled = true;
                // Moves focus from the element that raised the key to the next one in tab order,
                // so Return acts like Tab inside the property tab.
                fe.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }
}
