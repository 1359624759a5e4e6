using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace QuavaNorSharp.CPL.Views
{
    /// <summary>
    /// A combobox item for selecting an ObjFrame Type.
    /// </summary>
    public class FrameComboBoxItem
    {
        /// <summary>
        /// A combobox item for selecting an ObjFrame Type.
        /// </summary>
        /// <param name="name">The name shown in the combobox.</param>
        /// <param name="type">They type of frame the name items relates to.</param>
        public FrameComboBoxItem(string name, FrameTypes type)
        {
            Name = name;
            Type = type;
        }
        public string Name { get; private set; }
        public FrameTypes Type { get; private set; }
    }

    /// <summary>
    /// These are the possible combobox items. 
    /// </summary>
    static public class FrameComboBoxItems
    {
        /// <summary>
        /// Each getter returns a new instance, so items compare by reference only; match on Type,
        /// never on the item itself.
        /// </summary>
        public static FrameComboBoxItem NoType { get { return new FrameComboBoxItem("No Type", FrameTypes.NoType); } }


        public static FrameComboBoxItem Square { get { return new FrameComboBoxItem("Square", FrameTypes.Square); } }
        public static FrameComboBoxItem SquareH { get { return new FrameComboBoxItem("SquareHorizontal", FrameTypes.SquareH); } }
        public static FrameComboBoxItem SquareV { get { return new FrameComboBoxItem("SquareVertical", FrameTypes.SquareV); } }

        public static FrameComboBoxItem Circle { get { return new FrameComboBoxItem("Circle", FrameTypes.Circle); } }
        public static FrameComboBoxItem CircleH { get { return new FrameComboBoxItem("CircleHorizontal", FrameTypes.CircleH); } }
        public static FrameComboBoxItem CircleV { get { return new FrameComboBoxItem("CircleVertical", FrameTypes.CircleV); } }

        public static FrameComboBoxItem Rhomb { get { return new FrameComboBoxItem("Rhomb", FrameTypes.Rhomb); } }
        /// <summary>
        /// The H and V variants of Rhomb, Hexagon, Rectangle, Slot and Angled Slot carry their
        /// direction in the name, as the Square and Circle variants do.
        /// </summary>
        public static FrameComboBoxItem RhombH { get { return new FrameComboBoxItem("RhombHorizontal", FrameTypes.RhombH); } }
        public static FrameComboBoxItem RhombV { get { return new FrameComboBoxItem("RhombVertical", FrameTypes.RhombV); } }

        public static FrameComboBoxItem Hexagon { get { return new FrameComboBoxItem("Hexagon", FrameTypes.Hexagon); } }
        public static FrameComboBoxItem HexagonH { get { return new FrameComboBoxItem("HexagonHorizontal", FrameTypes.HexagonH); } }
        public static FrameComboBoxItem HexagonV { get { return new FrameComboBoxItem("HexagonVertical", FrameTypes.HexagonV); } }

        public static FrameComboBoxItem Rectangle { get { return new FrameComboBoxItem("Rectangle", FrameTypes.Rectangle); } }
        public static FrameComboBoxItem RectangleH { get { return new FrameComboBoxItem("RectangleHorizontal", FrameTypes.RectangleH); } }
        public static FrameComboBoxItem RectangleV { get { return new FrameComboBoxItem("RectangleVertical", FrameTypes.RectangleV); } }

        public static FrameComboBoxItem Slot { get { return new FrameComboBoxItem("Slot", FrameTypes.Slot); } }
        public static FrameComboBoxItem SlotH { get { return new FrameComboBoxItem("SlotHorizontal", FrameTypes.SlotH); } }
        public static FrameComboBoxItem SlotV { get { return new FrameComboBoxItem("SlotVertical", FrameTypes.SlotV); } }

        public static FrameComboBoxItem AngledSlot { get { return new FrameComboBoxItem("Angled Slot", FrameTypes.AngledSlot); } }
        public static FrameComboBoxItem AngledSlotH { get { return new FrameComboBoxItem("Angled Slot Horizontal", FrameTypes.AngledSlotH); } }
        public static FrameComboBoxItem AngledSlotV { get { return new FrameComboBoxItem("Angled Slot Vertical", FrameTypes.AngledSlotV); } }

    }

    /// <summary>
    /// A combobox for the frame cross sections.
    /// </summary>
    public partial class FrameComboBox : UserControl
    {
        /// <summary>
        /// Replaced, not cleared, by PopulateComboBox; assigning a new list from outside does not
        /// update the combobox's ItemsSource.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<FrameComboBoxItem> FrameList { get; set; }

        /// <summary>
        /// A combobox for the frame cross sections.
        /// </summary>
        public FrameComboBox()
        {
            InitializeComponent();
            PopulateComboBox();
        }

        /// <summary>
        /// The order of adds is the order shown in the drop-down. A FrameTypes value with no entry
        /// here can never be selected, and Loaded leaves the combobox empty for it.
        /// </summary>
        private void PopulateComboBox()
        {
            FrameList = new System.Collections.ObjectModel.ObservableCollection<FrameComboBoxItem>();
            FrameList.Add(FrameComboBoxItems.NoType);
            FrameList.Add(FrameComboBoxItems.Square);
            FrameList.Add(FrameComboBoxItems.SquareH);
            FrameList.Add(FrameComboBoxItems.SquareV);
            FrameList.Add(FrameComboBoxItems.Circle);
            FrameList.Add(FrameComboBoxItems.CircleH);
            FrameList.Add(FrameComboBoxItems.CircleV);
            FrameList.Add(FrameComboBoxItems.Rhomb);
            FrameList.Add(FrameComboBoxItems.RhombH);
            FrameList.Add(FrameComboBoxItems.RhombV);
            FrameList.Add(FrameComboBoxItems.Hexagon);
            FrameList.Add(FrameComboBoxItems.HexagonH);
            FrameList.Add(FrameComboBoxItems.HexagonV);
            FrameList.Add(FrameComboBoxItems.Rectangle);
            FrameList.Add(FrameComboBoxItems.RectangleH);
            FrameList.Add(FrameComboBoxItems.RectangleV);
            FrameList.Add(FrameComboBoxItems.Slot);
            FrameList.Add(FrameComboBoxItems.SlotH);
            FrameList.Add(FrameComboBoxItems.SlotV);
            FrameList.Add(FrameComboBoxItems.AngledSlot);
            FrameList.Add(FrameComboBoxItems.AngledSlotH);
            FrameList.Add(FrameComboBoxItems.AngledSlotV);

            this.frameComboBox.ItemsSource = FrameList;
        }

        /// <summary>
        /// The selected item. This is THE property of this object.
        /// </summary>
        public FrameTypes SelectedItem
        {
            get { return (FrameTypes)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
        // Using a DependencyProperty as the backing store for SelectedItem.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(FrameTypes), typeof(FrameComboBox), new FrameworkPropertyMetadata(FrameTypes.NoType, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FrameComboBox)d).UserControl_Loaded(d, null);
        }

        /// <summary>
        /// Syncs the combobox to SelectedItem on load; later changes to SelectedItem from code or
        /// binding are synced through the property's change callback.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (var item in FrameList)
            {
                // The first item with a matching Type wins; each Type appears once, so this is
                // unambiguous.
                if (item.Type == this.SelectedItem)
                {
                    this.frameComboBox.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Runs for user picks and for the selection set in Loaded; the latter writes back the same
        /// value.
        /// </summary>
        private void frameComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast throws if the selection is ever cleared, because SelectedItem is then null.
            this.SelectedItem = (
                (FrameComboBoxItem)this.frameComboBox.SelectedItem).Type;
        }
    }
}
