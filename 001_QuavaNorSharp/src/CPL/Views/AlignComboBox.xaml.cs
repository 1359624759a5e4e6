/*
 * A user control that lets the user pick an Align value from a combo box named alignComboBox and
 * exposes the choice as the two-way SelectedItem dependency property. The constructor fills the
 * list with Left, Center and Right and makes it the combo's ItemsSource. When the control loads,
 * the item whose Type equals SelectedItem is selected. Every later selection change writes the
 * chosen item's Type back to SelectedItem.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using QuavaNorSharp.CPL.VMs;

namespace QuavaNorSharp.CPL.Views
{
    #region ComboBoxItemクラス

    public class AlignComboBoxItem
    {
        public AlignComboBoxItem(string name, Align type)
        {
            this.Name = name;
            this.Type = type;
        }
        public string Name { get; private set; }
        public Align Type { get; private set; }
    }
    /// <summary>
    /// Each property read builds a new item, so two reads are never the same instance; matching is
    /// therefore done on Type.
    /// </summary>
    public static class AlignComboBoxItems
    {
        public static AlignComboBoxItem Left => new("Left", Align.Left);
        public static AlignComboBoxItem Center => new("Center", Align.Center);
        public static AlignComboBoxItem Right => new("Right", Align.Right);

    }
    #endregion

    public partial class AlignComboBox : UserControl
    {
        #region DependencyProperty

        /// <summary>
        /// BindsTwoWayByDefault makes a binding without an explicit Mode push the user's choice
        /// back to its source. The default is Left.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(
                name: nameof(SelectedItem),
                propertyType: typeof(Align),
                ownerType: typeof(AlignComboBox),
                typeMetadata: new FrameworkPropertyMetadata(
                    defaultValue: Align.Left,
                    flags: FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        #endregion

        #region パブリックプロパティ
        public ObservableCollection<AlignComboBoxItem> AlignList { get; set; }
        
        #endregion
        #region コンストラクタ
        public AlignComboBox()
        {
            this.InitializeComponent();
            this.PopulateComboBox();
        }
        #endregion
        #region プライベートメソッド
        /// <summary>
        /// Must follow InitializeComponent, because alignComboBox exists only after it.
        /// </summary>
        private void PopulateComboBox()
        {
            this.AlignList = new ObservableCollection<AlignComboBoxItem>();
            this.AlignList.Add(AlignComboBoxItems.Left);
            this.AlignList.Add(AlignComboBoxItems.Center);
            this.AlignList.Add(AlignComboBoxItems.Right);

            this.alignComboBox.ItemsSource = this.AlignList;

        }
        #endregion
        #region パブリックプロパティ
        public Align SelectedItem
        {
            get { return (Align)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
        #endregion
        #region UserControl.Loadedイベントハンドラ
        /// <summary>
        /// Syncs the combo from SelectedItem once, at load time; the loop stops at the first item
        /// with a matching Type, and the combo keeps no selection when none matches.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (var Item in this.AlignList)
            {
                if (Item.Type == this.SelectedItem)
                {
                    this.alignComboBox.SelectedItem = Item;
                    return;
                }
            }
        }
        #endregion
        #region selectionChangedイベント
        private void alignComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)

        {
            // Through the two-way binding this updates the bound source as well.
            this.SelectedItem = ((AlignComboBoxItem)alignComboBox.SelectedItem).Type;
        }
        #endregion
    }
}
