/*
 * Lets the user pick a library color from a WPF combo box and exposes the choice as the
 * SelectedItem dependency property. ColorComboboxItem pairs a display name with a Cpl_Net color
 * and a brush built from that color. ColorComboboxItems makes fresh prefab items from color
 * numbers. The control builds ColorList before InitializeComponent and binds it afterwards. On
 * Loaded it selects the entry whose color matches SelectedItem, or inserts a custom entry when
 * none does. The last entry opens the true-color dialog and turns its result into another custom
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cpl_Net;


using Bravatec_Net = Cpl_Net;

namespace QuavaNorSharp.CPL.Views {
    /// <summary>
    ///     Wpf custom color combobox item with partial truecolor support.
    /// </summary>
    public class ColorComboboxItem{
        /// <summary>
        /// Backing field for Color; only the Color setter writes it, and that setter also rebuilds
        /// FillColor.
        /// </summary>
        private Bravatec_Net.Color m_Color;

        /// <summary>
        ///     Create a new ColorComboboxItem instance.
        /// </summary>
        /// <param name="name">Name of the item to show</param>
        /// <param name="color">Associated color</param>
        public ColorComboboxItem(string name, Bravatec_Net.Color color) {
            Name = name;
            Color = color;          
        }

        /// <summary>
        ///     Name of the item to show.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        ///     Color associated with this item.
        /// </summary>
        public Bravatec_Net.Color Color {
            get {
                return m_Color;
            }
            set {
                m_Color = value;

                // The library color is converted with asColor() and copied channel by channel into
                // a WPF color, so each assignment to Color, including the one in the constructor,
                // replaces FillColor with a new SolidColorBrush.
                var color = value.asColor();
                var c = new System.Windows.Media.Color();
                c.R = color.R;
                c.B = color.B;
                c.G = color.G;
                c.A = color.A;
                var scb = new SolidColorBrush();
                scb.Color = c;
                FillColor = scb;
            }
        }
        
        /// <summary>
        ///     Additional color for use with fill brush.
        /// </summary>
        public Brush FillColor { get; private set; }
    }

    /// <summary>
    ///     Collection of prefab ColorComboboxItem.
    /// </summary>
    public static class ColorComboboxItems {     
        /// <summary>
        /// Each call builds a new item from a default Cpl_Net color given the number through
        /// setColorIndex, so every property below returns a new instance rather than a shared one.
        /// </summary>
        private static ColorComboboxItem CreateColorWith(int aci, string name) {
            Bravatec_Net.Color c = new global::Cpl_Net.Color();
            c.setColorIndex(aci);
            return new ColorComboboxItem(name, c);
        }

        public static ColorComboboxItem ByBlock { get { return CreateColorWith(0, "ByBlock"); } }
        public static ColorComboboxItem ByLayer { get { return CreateColorWith(256, "ByLayer"); } }
        public static ColorComboboxItem Red { get { return CreateColorWith(1, "Red"); } }
        public static ColorComboboxItem Yellow { get { return CreateColorWith(2, "Yellow"); } }
        public static ColorComboboxItem Green { get { return CreateColorWith(3, "Green"); } }
        public static ColorComboboxItem Cyan { get { return CreateColorWith(4, "Cyan"); } }
        public static ColorComboboxItem Blue { get { return CreateColorWith(5, "Blue"); } }
        public static ColorComboboxItem Magenta { get { return CreateColorWith(6, "Magenta"); } }
        public static ColorComboboxItem White { get { return CreateColorWith(7, "White"); } }
        public static ColorComboboxItem ChoosableColor { get { return CreateColorWith(125, "Select Color ..."); } }
    }

    /// <summary>
    ///     Custom ComboBox for choosing a color.
    /// </summary>
    public partial class ColorComboBox : UserControl
    {
        private readonly Bravatec_Net.Color DefaultColor = new Bravatec_Net.Color();

        /// <summary>
        /// The metadata default is one Color instance created at registration and used by every
        /// control that never sets SelectedItem.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem",
            typeof(Bravatec_Net.Color), typeof(ColorComboBox), new PropertyMetadata(new Bravatec_Net.Color()));

        /// <summary>
        ///     List of all available colors.
        /// </summary>
        public ObservableCollection<ColorComboboxItem> ColorList;

        /// <summary>
        ///     Create a new instance of ColorComboBox. 
        /// </summary>
        public ColorComboBox() {
            // ColorList has to exist before the XAML loads, and ItemsSource can only be assigned
            // after InitializeComponent has created the named colorComboBox element.
            PreInitializeComponent();
            InitializeComponent();
            PostInitializeComponent();
        }

        private void PreInitializeComponent() {
            ColorList = new ObservableCollection<ColorComboboxItem>();
            ColorList.Add(ColorComboboxItems.ByBlock);
            ColorList.Add(ColorComboboxItems.ByLayer);
            ColorList.Add(ColorComboboxItems.Red);
            ColorList.Add(ColorComboboxItems.Yellow);
            ColorList.Add(ColorComboboxItems.Green);
            ColorList.Add(ColorComboboxItems.Cyan);
            ColorList.Add(ColorComboboxItems.Blue);
            ColorList.Add(ColorComboboxItems.Magenta);
            ColorList.Add(ColorComboboxItems.White);
            ColorList.Add(ColorComboboxItems.ChoosableColor);
        }

        private void PostInitializeComponent() {
            colorComboBox.ItemsSource = ColorList;
        }

        /// <summary>
        ///     The currently selected color.
        /// </summary>
        public Bravatec_Net.Color SelectedItem {
            get {
                return (Bravatec_Net.Color)GetValue(SelectedItemProperty);
            }
            set {
                SetValue(SelectedItemProperty, value);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            bool itemFound = false;
            foreach (var item in ColorList) {
                // Entries are matched by comparing the values returned by color(), not by
                // comparing the color objects themselves.
                if (item.Color.color() == SelectedItem.color()) {
                    colorComboBox.SelectedItem = item;
                    itemFound = true;
                    break;
                }
            }
            if (!itemFound) {
                insertCustomItem();
            }
        }

        private ColorComboboxItem insertCustomItem() {
            // create a new item
            var color = SelectedItem;
            // The label embeds colorIndex() of the current SelectedItem, so a color picked from
            // the dialog shows up as "Custom (n)".
            var item = new ColorComboboxItem("Custom (" + SelectedItem.colorIndex() + ")", color);
            // insert new item before last item
            int index = ColorList.Count() - 1;
            ColorList.Insert(index, item);
            colorComboBox.SelectedItem = item;

            return item;
        }

        private void colorComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // Only the last entry opens the dialog; if the dialog is cancelled, SelectedItem keeps
            // its old value while the chooser entry stays selected.
            if (colorComboBox.SelectedIndex == (ColorList.Count - 1)) {
                Bravatec_Net.Color cc = new Bravatec_Net.Color();
                if (Bravatec_Net.Main.acadTruecolorDlg(ref cc, true) == dotnet.DLGRESULT.ACTRUE) {
                    SelectedItem = cc;
                    // insertCustomItem changes the selection, which raises this handler again; the
                    // new item sits one above the chooser, so that nested call takes the else
                    // branch and writes the same color to SelectedItem.
                    var newItem = insertCustomItem();
                    colorComboBox.SelectedItem = newItem;
                }
            } else {
                ComboBox comboBox = sender as ComboBox;
                if (comboBox == null || comboBox.SelectedItem == null)
                    return;

                ColorComboboxItem selectedItem = comboBox.SelectedItem as ColorComboboxItem;
                if (selectedItem == null)
                    return;

                SelectedItem = selectedItem.Color;
            }
        }
    }
}
