/*
 * Provides an expander-like user control that exposes Header, IsExpanded and
 * ItemPropViewExpanderStyle as dependency properties, so they can be bound or styled. Each
 * property's CLR wrapper only forwards to GetValue and SetValue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuavaNorSharp.CPL.Views
{
    public partial class ItemPropView : UserControl
    {
        public ItemPropView()
        {
            InitializeComponent();
        }
        private SolidColorBrush _BgBrush;


        /// <summary>
        /// Header is typed as object, so any content can be passed, and it defaults to the text
        /// "Unnamed Expander" until it is set.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(object), typeof(ItemPropView),
            new FrameworkPropertyMetadata("Unnamed Expander"));

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// The default of true means the stored state starts expanded unless the value is set or
        /// bound.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
            "IsExpanded", typeof(Boolean), typeof(ItemPropView), new FrameworkPropertyMetadata(true));
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// No metadata is given here, so the style defaults to null.
        /// </summary>
        public static readonly DependencyProperty ItemPropViewExpanderStyleProperty = DependencyProperty.Register(
            "ItemPropViewExpanderStyle", typeof(Style), typeof(ItemPropView));
        public Style ItemPropViewExpanderStyle
        {
            get { return (Style)GetValue(ItemPropViewExpanderStyleProperty); }
            set { SetValue(ItemPropViewExpanderStyleProperty, value); }
        }
    }
}
