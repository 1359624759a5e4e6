namespace QuavaNorSharp.CPL.Views.Behaviors
{
    using System.Windows;

    /// <summary>
    ///     Helper class for changing a TemplateItem's state.
    /// </summary>
    public static class ItemState
    {
        /// <summary>
        ///     Identifies the IsPlaceholder attached DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsPlaceholderProperty =
            DependencyProperty.RegisterAttached(
                "IsPlaceholder", typeof(bool), typeof(ItemState),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        ///     Determines whether the element represents the placeholder item.
        /// </summary>
        /// <param name="obj">an item's container in a ListView.</param>
        /// <returns>
        ///     <see langword="true" /> if the container represents the placeholder item;
        ///     otherwise, <see langword="false" />.
        /// </returns>
        public static bool GetIsPlaceholder(DependencyObject obj) => (bool)obj.GetValue(IsPlaceholderProperty);

        /// <summary>
        ///     Specifies whether the element represents the placeholder item.
        /// </summary>
        /// <param name="obj">an item's container in a ListView.</param>
        /// <param name="value">
        ///     <see langword="true" /> to set the container's associated attached
        ///     property value to <see langword="true" />; otherwise, <see langword="false" />.
        /// </param>
        public static void SetIsPlaceholder(DependencyObject obj, bool value) => obj.SetValue(IsPlaceholderProperty, value);
    }
}
