namespace QuavaNorSharp.CPL.Views.Behaviors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    /// <summary>
    ///     Wraps a behavior which will run an ICommand when a Selector is selected
    ///     (SelectionChanged event is triggered).
    /// </summary>
    public class SelectionChangedBehavior
    {
        /// <summary>
        ///     Identifies the Command attached DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached(
            "Command",
            typeof(ICommand),
            typeof(SelectionChangedBehavior),
            new PropertyMetadata(PropertyChangedCallback));

        /// <summary>
        ///     Triggers when the value of Command DP changes.
        /// </summary>
        /// <param name="depObj">
        ///     The DependencyObject the property is set on.
        /// </param>
        /// <param name="args">
        ///     The DependencyPropertyChangedEventArgs.
        /// </param>
        public static void PropertyChangedCallback(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            // Only a Selector gets the handler. On any other element the Command value is stored
            // but never runs.
            if (depObj is Selector selector)
            {
                // Unhooking before hooking keeps exactly one handler when one command replaces
                // another, since both OldValue and NewValue are then non-null.
                if (args.OldValue != null)
                {
                    selector.SelectionChanged -= SelectionChanged;
                }

                if (args.NewValue != null)
                {
                    selector.SelectionChanged += SelectionChanged;
                }
            }
        }

        /// <summary>
        ///     Gets the command associated to the Selector's SelectionChange event.
        /// </summary>
        /// <param name="element">
        ///     The Selector to which the command is attached.
        /// </param>
        /// <returns>
        ///     The command attached to the element, or <see langword="null" /> if none is set.
        /// </returns>
        public static ICommand GetCommand(UIElement element)
            => (ICommand)element.GetValue(CommandProperty);

        /// <summary>
        ///     Sets the command associated to the Selector's SelectionChange event.
        /// </summary>
        /// <param name="element">
        ///     The Selector to which the command is attached.
        /// </param>
        /// <param name="command">
        ///     The command to set.
        /// </param>
        public static void SetCommand(UIElement element, ICommand command)
            => element.SetValue(CommandProperty, command);

        /// <summary>
        ///     Triggers when the command's trigger property is changed.
        /// </summary>
        /// <param name="sender">
        ///     The Selector that triggers the event.
        /// </param>
        /// <param name="e">
        ///     Contains the event's state.
        /// </param>
        private static void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The command is read when the event fires, so replacing it needs no rewiring.
            if (sender is Selector st
                && st.GetValue(CommandProperty) is ICommand cm)
            {
                // The command gets the new SelectedItem, which is null when the selection is
                // cleared. CanExecute is not consulted.
                cm.Execute(st.SelectedItem);
            }
        }
    }
}
