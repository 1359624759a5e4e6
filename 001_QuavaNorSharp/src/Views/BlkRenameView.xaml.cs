using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

using View = System.Windows.Controls.UserControl;
using QuavaNorSharp.VMs;
using Cpl_Net;

namespace QuavaNorSharp.Views
{
    /// <summary>
    /// Interaction logic for BlkRenameView.xaml
    /// </summary>
    public partial class BlkRenameView : View
    {
        private bool _loaded = false;

        // View / VM
        private BlkRenameVM _vm = null;

        //─────────────────────────────────────────────────────────────────────
        #region ctor
        public BlkRenameView()
        {
            InitializeComponent();
            // The flag is set on the first layout pass with a non-zero size; until then,
            // SizeChanged leaves the list size alone.
            LayoutUpdated += (o, e) => { if (!_loaded) if ((ActualHeight > 0) || (ActualWidth > 0)) _loaded = true; };

            // VM
            _vm = new BlkRenameVM();
            this.DataContext = _vm;

            // label
            namesLbl.Content = Main.msgGet("ATH_AUX_058", "Blöcke");

            // button
            btnOK.Content = Main.msgGet("DLG_001", "OK");
            btnCancel.Content = Main.msgGet("DLG_002", "Abbrechen");

            // The view-model's handlers: typing proposes the new name (NEW), OK trims it and closes.
            tbNew.TextChanged += _vm.cmdTextChanged;
            btnOK.Click += _vm.cmdOkBtnClick;
            btnHelp.Click += _vm.cmdHelpBtnClick;
        }
        #endregion
        //─────────────────────────────────────────────────────────────────────
        #region Updates
        // alternativ mit setting NotifyOnSourceUpdated="True" in the ListBoxes
        private void ListBox_SourceUpdated(object sender, DataTransferEventArgs e) { (sender as System.Windows.Controls.ListBox).Items.Refresh(); }

        // when the Selection is changed, reset the SelectedIndex in the source
        private void ListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var lb = sender as System.Windows.Controls.ListBox;

            // When the VM has no active name (-1), the list selection is cleared so the view does
            // not show a stale highlight.
            if (_vm.actNameIndex == -1) lb.SelectedIndex = -1;
            // A picked block's name is loaded into the text box (NAMED mode).
            else if (lb.SelectedIndex != -1) _vm.cmdLbSelectionChanged(sender, e);
        }
        //---------------------------------------------------------------------
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            col2.ClearValue(WidthProperty);
            // The star weight is 1.5 times col1's width; for example, col1 at 100 gives col2 a
            // weight of 150.
            col2.Width = new GridLength(col1.ActualWidth + col1.ActualWidth / 2.0, GridUnitType.Star);

            lbNames.ClearValue(WidthProperty); lbNames.ClearValue(HeightProperty);

            lbNames.Width = ActualWidth;
            // For example, rows of 200 and 60 give a list height of 250.
            lbNames.Height = row2.ActualHeight + row3.ActualHeight - 10.0;
        }
        //---------------------------------------------------------------------
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_loaded)
            {
                lbNames.ClearValue(HeightProperty); lbNames.ClearValue(WidthProperty);

                // The 170 units reserve space for the other rows; a window under 170 high gives
                // a height of zero.
                lbNames.Height = System.Math.Max(0.0, e.NewSize.Height - 170.0);
                lbNames.Width = e.NewSize.Width;
            }
        }
        #endregion
    }
}
