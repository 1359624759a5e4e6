/*
 * Offers a fill mode as a combo box index, exposed through SelectedFill, together with a library
 * color, exposed through SelectedColor; both bind two-way by default. The list holds None,
 * Background and a last "Choose ..." entry, which opens the true-color dialog. After a color is
 * picked, a "Custom" entry holding it is inserted just above that last entry. On Loaded the stored
 * mode is turned back into a selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cpl_Net;
using Bravatec_Net = Cpl_Net;

namespace QuavaNorSharp.CPL.Views {
    /// <summary>
    /// Interaction logic for FillComboBox.xaml
    /// </summary>
    public partial class FillComboBox : UserControl {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor",
            typeof(Bravatec_Net.Color), typeof(FillComboBox), new FrameworkPropertyMetadata(new Bravatec_Net.Color(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty SelectedFillProperty = DependencyProperty.Register("SelectedFill",
            typeof(int), typeof(FillComboBox), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ObservableCollection<ColorComboboxItem> FillList { set; get; }
        private readonly Bravatec_Net.Color DefaultColor = new Bravatec_Net.Color();
        public FillComboBox() {
            InitializeComponent();
            PopulateComboBox();
        }

        private void PopulateComboBox() {

            FillList = new ObservableCollection<ColorComboboxItem>();
            // All three fixed entries carry a default color, so they are told apart only by their
            // position in the list.
            FillList.Add(new ColorComboboxItem("None",(new Bravatec_Net.Color())));
            FillList.Add(new ColorComboboxItem("Background",(new Bravatec_Net.Color())));
            FillList.Add(new ColorComboboxItem("Choose ...",(new Bravatec_Net.Color())));

            fillComboBox.ItemsSource = FillList;
        }

        public Bravatec_Net.Color SelectedColor {
            get {
                return (Bravatec_Net.Color)GetValue(SelectedColorProperty);
            }
            set {
                SetValue(SelectedColorProperty, value);
            }
        }

        public int SelectedFill {
            get {
                return (int)GetValue(SelectedFillProperty);
            }
            set {
                SetValue(SelectedFillProperty, value);
            }
        }

        private void fillComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // Indices above 2 all mean a chosen color. For None, Background, Custom, Choose, the
            // Custom entry at 2 and Choose at 3 both give 2, while no selection (-1) is passed
            // through unchanged.
            if(fillComboBox.SelectedIndex > 2) {
                SelectedFill = 2;
            }
            else {
                SelectedFill = fillComboBox.SelectedIndex;
            }

            // The dialog is opened only for the last entry. Selecting the inserted item re-enters
            // this handler at index Count-2, which sets SelectedFill to 2 again.
            if (fillComboBox.SelectedIndex == (FillList.Count-1)) {
                global::Cpl_Net.Color cc = new Bravatec_Net.Color();
                if (Bravatec_Net.Main.acadTruecolorDlg(ref cc, true) == dotnet.DLGRESULT.ACTRUE) {
                    SelectedColor = cc;
                    var newItem = insertCustomItem();
                    fillComboBox.SelectedItem = newItem;
                }
                
            }
        }

        private ColorComboboxItem insertCustomItem() {
            // create a new item
            var color = SelectedColor;
            // Every inserted entry has the same "Custom" label, and each dialog result adds
            // another one before the last entry.
            var item = new ColorComboboxItem("Custom", color);
            // insert new item before last item
            int index = FillList.Count() - 1;
            FillList.Insert(index, item);
            fillComboBox.SelectedItem = item;

            return item;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            // A SelectedFill of 2 means a chosen color; if no entry's Color compares equal to
            // SelectedColor, a custom entry for it is inserted and selected.
            if (SelectedFill == 2) {
                bool itemFound = false;
                foreach (var item in FillList) {
                    if (item.Color == SelectedColor) {
                        itemFound = true;
                        break;
                    }
                }
                if (!itemFound) {
                    insertCustomItem();
                }
            }
            else {
                // SelectedFill values 0 and 1 select None or Background directly by index.
                fillComboBox.SelectedIndex = SelectedFill;
            }
        }
    }
}
