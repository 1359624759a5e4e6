/*
 * A user control that lets the user pick a BasePoints value, built like the alignment picker but
 * with one entry for each enum member. Each entry is labelled with the member's
 * DescriptionAttribute text, or with the member name when there is none. When the control loads,
 * the entry matching SelectedItem is selected. Every selection change writes the entry's BasePoint
 * back to the two-way SelectedItem property.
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

    public class BasePointComboBoxItem
    {
        public BasePointComboBoxItem(string name, BasePoints basePoint)
        {
            this.Name = name;
            this.BasePoint = basePoint;
        }
        public string Name { get; private set; }
        public BasePoints BasePoint { get; private set; }
    }
    #endregion
    public partial class BasePointComboBox : UserControl
    {
        #region DependencyProperty

        /// <summary>
        /// The default is TL; BindsTwoWayByDefault sends the user's choice back through a binding
        /// that has no explicit Mode.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(
                name: nameof(SelectedItem),
                propertyType: typeof(BasePoints),
                ownerType: typeof(BasePointComboBox),
                typeMetadata: new FrameworkPropertyMetadata(
                    defaultValue: BasePoints.TL,
                    flags: FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        #endregion

        #region パブリックフィールド
        /// <summary>
        /// The list is replaced in PopulateComboBox and is also the combo's ItemsSource, so adding
        /// to it after construction adds entries to the drop-down.
        /// </summary>
        public ObservableCollection<BasePointComboBoxItem> m_BasePointList;

        #endregion
        #region コンストラクタ
        public BasePointComboBox()
        {
            this.InitializeComponent();
            this.PopulateComboBox();
        }
        #endregion
        #region プライベートメソッド
        private void PopulateComboBox()
        {
            this.m_BasePointList = new ObservableCollection<BasePointComboBoxItem>();

            // Enum.GetValues returns the members in order of their underlying values, which sets
            // the order of the drop-down.
            foreach (BasePoints basePoint in Enum.GetValues(typeof(BasePoints)))
            {
                string description = this.GetDescription(basePoint);
                var typeExample = new BasePointComboBoxItem(description, basePoint);
                this.m_BasePointList.Add(typeExample);
            }

            this.basePointComboBox.ItemsSource = this.m_BasePointList;
        }

        private string GetDescription(BasePoints basePoint)
        {
            // ToString gives the member name, and GetField finds the public static field that the
            // enum declares for that name.
            var member = basePoint.GetType().GetField(basePoint.ToString());
            // Attributes are read only from the field itself (inherit false); the result is cast
            // to a DescriptionAttribute array so the first one can be used.
            var attributes = member.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false) as System.ComponentModel.DescriptionAttribute[];
            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            // Fallback: a member TL without a description is shown as "TL".
            return basePoint.ToString();
        }
        #endregion
        #region パブリックプロパティ
        public BasePoints SelectedItem
        {
            get { return (BasePoints)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
        #endregion
        #region UserControl.Loadedイベントハンドラ
        /// <summary>
        /// Runs once, on load; the first entry whose BasePoint equals SelectedItem is selected, and
        /// nothing is selected if none matches.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (var frameType in this.m_BasePointList)
            {
                if (frameType.BasePoint == this.SelectedItem)
                {
                    this.basePointComboBox.SelectedItem = frameType;
                    return;
                }
            }
        }
        #endregion
        #region selectionChangedイベント
        private void frameComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)

        {
            // Through the two-way binding this also updates the bound source.
            this.SelectedItem = ((BasePointComboBoxItem)basePointComboBox.SelectedItem).BasePoint;
        }
        #endregion
    }
}
