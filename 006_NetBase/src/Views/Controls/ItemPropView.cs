/*
 * Code-behind for a WPF user control that exposes Header, IsExpanded and ItemPropViewStyle as
 * dependency properties, so markup can bind a heading, an expanded state and a style to it. The
 * layout itself comes from the XAML loaded by InitializeComponent. Header defaults to the text
 * "Unnamed Expander" and IsExpanded defaults to true.
 */
using System.Windows;
using System.Windows.Controls;

namespace NetBase.Views.Controls
{
    public partial class ItemPropView : UserControl
    {
        System.Windows.Media.SolidColorBrush _BgBrush;



        public ItemPropView()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Typed as object, so any content, not only text, can be given as the header.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
           DependencyProperty.Register("Header", typeof(object), typeof(ItemPropView), new FrameworkPropertyMetadata("Unnamed Expander"));
        public object Header
        {
            get { return (object)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public static readonly DependencyProperty IsExpandedProperty =
          DependencyProperty.Register("IsExpanded", typeof(bool), typeof(ItemPropView), new FrameworkPropertyMetadata(true));
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so its value is null until a style is assigned.
        /// </summary>
        public static readonly DependencyProperty ItemPropViewStyleProperty =
          DependencyProperty.Register("ItemPropViewStyle", typeof(Style), typeof(ItemPropView));
        public Style ItemPropViewStyle
        {
            get { return (Style)GetValue(ItemPropViewStyleProperty); }
            set { SetValue(ItemPropViewStyleProperty, value); }
        }
    }
}
