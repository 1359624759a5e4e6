/*
 * An attached IsPlaceholder flag, false by default and inherited down the element tree, so a value
 * set on a container reaches all its descendants.
 */
using System.Windows;

namespace NetBase.Views.Behaviors{
    public static class ItemState{
        public static bool GetIsPlaceholder(DependencyObject obj){
            return (bool)obj.GetValue(IsPlaceholderProperty);
        }
        public static void SetIsPlaceholder(DependencyObject obj, bool value){
            obj.SetValue(IsPlaceholderProperty, value);
        }
        public static readonly DependencyProperty IsPlaceholderProperty =
            DependencyProperty.RegisterAttached("IsPlaceholder", typeof(bool), typeof(ItemState), new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.Inherits));
    }
}
