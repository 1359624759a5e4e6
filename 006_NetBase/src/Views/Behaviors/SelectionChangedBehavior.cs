/*
 * Lets any Selector run a command on selection. Setting the attached Command hooks
 * SelectionChanged, and each change executes the command with the selector's SelectedItem.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace NetBase.Views.Behaviors{
    public class SelectionChangedBehavior{
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
                typeof(ICommand), typeof(SelectionChangedBehavior),
                new PropertyMetadata(PropertyChangedCallback));
        /// <summary>
        /// When one command replaces another, both branches run, unsubscribing then resubscribing,
        /// so the handler stays attached once. Setting null only unsubscribes.
        /// </summary>
        public static void PropertyChangedCallback(DependencyObject depObj,
            DependencyPropertyChangedEventArgs args){
            if (depObj is Selector selector){
                if (args.OldValue is not null){
                    selector.SelectionChanged -= SelectionChanged;
                }
                if (args.NewValue is not null){
                    selector.SelectionChanged += SelectionChanged;
                }
            }
        }

        public static ICommand GetCommand(UIElement element){
            return (ICommand)element.GetValue(CommandProperty);
        }

        public static void SetCommand(UIElement element, ICommand command){
            element.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// The command is read at event time, so replacing it needs no rehooking. SelectedItem is
        /// null after the selection is cleared.
        /// </summary>
        private static void SelectionChanged(object sender, SelectionChangedEventArgs e){
            if (sender is Selector selector){
                if (selector.GetValue(CommandProperty) is ICommand command){
                    command.Execute(selector.SelectedItem);
                }
            }
        }
    }
}
