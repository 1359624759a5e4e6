/*
 * Creates a panel bound to a new BarPbreakVM, fills control texts from message keys, enlarges the
 * host window once while a config entry is missing, and turns Return into a move to the next
 * field. The constructor sets texts in two passes: first from each control's Tag, then from fixed
 * keys. Loaded must run before the host window's ContentRendered, or the height handler is
 * attached too late.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NetBase.Views;
using Bravatec_Net = Cpl_Net;

namespace QuavaNorSharp.Views
{

    /// <summary>
    /// Interaction logic for BarPbreakView.xaml
    /// </summary>
    public partial class BarPbreakView : UserControl
    {
        public BarPbreakView()
        {
            InitializeComponent();

            _vm = new VMs.BarPbreakVM();
            this.DataContext = _vm;

            // Only direct children of the root Grid that are Controls are visited, and ToList
            // takes a snapshot of them first. The exact type checks mean a subclass of Label,
            // GroupBox or Button keeps its text. SubmitView is skipped even when its Tag yields a
            // text, and an empty text leaves the XAML content unchanged.
            foreach (Control ctrl in ((Grid)this.Content).Children.Cast<FrameworkElement>().ToList().OfType<Control>())
            {
                if (ctrl.Tag != null && ctrl.Tag.ToString() != "")
                {
                    string text = Bravatec_Net.Main.msgGet(ctrl.Tag.ToString(), "");
                    if (text.Length > 0 && ctrl.GetType() != typeof(SubmitView))
                    {
                        if (ctrl.GetType() == typeof(Label))
                            ((Label)ctrl).Content = text;
                        else if (ctrl.GetType() == typeof(GroupBox))
                            ((GroupBox)ctrl).Header = text;
                        else if (ctrl.GetType() == typeof(Button))
                            ((Button)ctrl).Content = text;
                    }
                }
            }

            // These lines run after the Tag loop, so for these eight controls the fixed keys
            // decide the final text.
            gb1.Header = Bravatec_Net.Main.msgGet("ATH_BAR_268", "Unterbrechnung");
            lbl1.Content = Bravatec_Net.Main.msgGet("ATH_BAR_226", "Zuschnittsklasse");
            lbl2.Content = Bravatec_Net.Main.msgGet("ATH_BAR_263", "Abstände");
            lbl3.Content = Bravatec_Net.Main.msgGet("ATH_BAR_264", "Spaltmaß");
            gb2.Header = Bravatec_Net.Main.msgGet("ATH_BAR_262", "Verbindung");
            lbl4.Content = Bravatec_Net.Main.msgGet("ATH_BAR_260", "Baugruppe");
            lbl5.Content = Bravatec_Net.Main.msgGet("ATH_BAR_259", "Stabbaugruppe");
            lbl6.Content = Bravatec_Net.Main.msgGet("ATH_BAR_265", "Länge");
            lbl7.Content = Bravatec_Net.Main.msgGet("ATH_BAR_261", "Bearbeitungen Verbinder");
            lbl8.Content = Bravatec_Net.Main.msgGet("ATH_DCL_ST3D_006", "Objekt >");
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _element = sender as FrameworkElement;
            _parentWindow = Window.GetWindow(_element);
            _parentWindow.ContentRendered += Parent_ContentRendered;
        }

        private void Parent_ContentRendered(object sender, EventArgs e)
        {
            // The body runs only while the config entry is absent. It then detaches this handler,
            // makes the window 570 high and stores true, so the resize happens once per stored
            // config.
            if (Bravatec_Net.Main.cfgGet(new object[] { "*BAR_PBREAK*", "MODE1" }) == null)
            {
                ((Window)sender).ContentRendered -= Parent_ContentRendered;
                _parentWindow.MinHeight = 570;
                _parentWindow.Height = 570;
                _parentWindow.InvalidateVisual();
                Bravatec_Net.Main.cfgSet(new object[] { "*BAR_PBREAK*", "MODE1" }, true);
            }
        }

        private void DockPanel_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (e.Key == Key.Return)
            {
                // Marking the key handled keeps Return from reaching the focused control, so
                // Return steps to the next field instead.
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }
}
