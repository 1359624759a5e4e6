/*
 * Code-behind for a list view whose rows have two editable columns, driving an EditManager built
 * from three data templates looked up in CutClassView's resources. Clicking a column of an already
 * selected row starts editing that column. Enter on the list starts the first column. Inside an
 * editor, Enter or Tab moves from the first column to the second, Enter on the second ends the
 * edit and Escape cancels it. An edit also ends when keyboard focus leaves the row. Rows flagged
 * by ItemState.GetIsPlaceholder never get a second-column edit; focus returns to the row.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using QuavaNorSharp.CPL.Views.Behaviors;
using System.Windows.Media;

namespace QuavaNorSharp.CPL.Views
{
    public partial class CutClassEditorView : UserControl
    {
        private const string _DefaultTemplateName = "Default";
        private const string _FirstColumnTemplateName = "FirstColumn";
        private const string _SecondColumnTemplateName = "SecondColumn";

        private EditManager _EditManagerLib;

        public CutClassEditorView()
        {
            InitializeComponent();

            // FindResource throws if a key is missing, so all three templates must exist in
            // CutClassView's resources.
            var itemTemplate = CutClassView.FindResource(_DefaultTemplateName) as DataTemplate;
            var firstColumnTemplate = CutClassView.FindResource(_FirstColumnTemplateName) as DataTemplate;
            var secondColumnTemplate = CutClassView.FindResource(_SecondColumnTemplateName) as DataTemplate;
            _EditManagerLib = new EditManager(itemTemplate, firstColumnTemplate!, secondColumnTemplate!);
        }

        private void FirstTemplate_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HandleMouseClick(sender, e, EditState.First);
        }
        private void SecondTemplate_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HandleMouseClick(sender, e, EditState.Second);
        }
        /// <summary>
        /// Only Ctrl alone bails out, leaving the click to the ListView's own selection handling;
        /// Ctrl+Shift still goes on.
        /// </summary>
        private void HandleMouseClick(object sender, MouseButtonEventArgs e, EditState state)
        {
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                return;
            }

            var selectedItem = FindAncestor<ListViewItem>(sender as DependencyObject);
            // A click on an unselected row is not handled, so the first click selects the row and
            // a later click starts the edit.
            if (selectedItem is not null && selectedItem.IsSelected)
            {
                // Focuses the row while another row is being edited, so that edit ends before
                // the new one starts.
                if (_EditManagerLib.State != EditState.None)
                {
                    Keyboard.Focus(selectedItem);
                }
                // Marking the event handled keeps the ListView from processing the click any
                // further.
                _EditManagerLib.StartEdit(selectedItem, state);
                e.Handled = true;
            }
        }

        private void ListView_Initialized(object sender, EventArgs e)
        {
            if (sender is not ListView listView)
            {
                return;
            }

            // The same default template that the EditManager receives.
            var dataTemplate = CutClassView.FindResource(_DefaultTemplateName) as DataTemplate;
            listView!.ItemTemplate = dataTemplate;
        }

        /// <summary>
        /// Returns current itself when it already is a T; returns null when the walk up the visual
        /// parents reaches the root without a match.
        /// </summary>
        private static T? FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current is not null)
            {
                if (current is T ancestor)
                {
                    return ancestor;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            return default;
        }

        /// <summary>
        /// Keys from an unselected row are ignored; if no ListViewItem ancestor exists,
        /// selectedItem is null and handling continues.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            var selectedItem = FindAncestor<ListViewItem>(sender as DependencyObject);
            if (selectedItem is not null && (!selectedItem.IsSelected))
            {
                return;
            }

            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                switch (_EditManagerLib.State)
                {
                    case EditState.First:
                        TryEditSecond(selectedItem);
                        break;
                    case EditState.Second:
                        _EditManagerLib.EndEdit();
                        // Moves focus back to the row after its editor closes.
                        Keyboard.Focus(selectedItem!);
                        break;
                    default:
                        break;
                }

                e.Handled = true;
                return;
            }

            if (e.Key == Key.Escape)
            {
                _EditManagerLib.CancelEdit();
                e.Handled = true;
                return;
            }


            // Tab in the second column is left unhandled here.
            if (e.Key == Key.Tab && _EditManagerLib.State == EditState.First)
            {
                TryEditSecond(selectedItem);
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// The first edit is ended before the second starts, so only one editor is ever open at a
        /// time.
        /// </summary>
        private void TryEditSecond(ListViewItem? selectedItem)
        {
            _EditManagerLib.EndEdit();

            if (ItemState.GetIsPlaceholder(selectedItem!))
            {
                Keyboard.Focus(selectedItem!);
            }
            else
            {
                _EditManagerLib.StartEdit(selectedItem!, EditState.Second);
            }
        }

        /// <summary>
        /// Raised when an editor's text box appears: focusing it and selecting all its text makes
        /// typing replace the old text, then the box is registered with the EditManager.
        /// </summary>
        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            textBox!.Focus();
            textBox.SelectAll();
            _EditManagerLib.StartEdit(textBox);
        }

        /// <summary>
        /// Fires on both gain and loss of focus but acts only on loss, and only when focus leaves
        /// the whole row, not when it moves between controls inside it.
        /// </summary>
        private void Column_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var selectedItem = FindAncestor<ListViewItem>(sender as DependencyObject);
            if (selectedItem is not null && (!selectedItem.IsKeyboardFocusWithin))
            {
                _EditManagerLib.EndEdit();
            }
        }

        private void ListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is not ListView listView)
            {
                return;
            }
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                if (listView.SelectedItem is not null)
                {
                    // ContainerFromItem returns null when no container has been generated for the
                    // item, and then no edit starts.
                    if (listView.ItemContainerGenerator.ContainerFromItem(listView.SelectedItem) is ListViewItem selectedItem)
                    {
                        _EditManagerLib.StartEdit(selectedItem, EditState.First);
                    }
                }
            }
        }

        /// <summary>
        /// Delete is swallowed here; Tab and Escape cancel the current edit.
        /// </summary>
        private void Button_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Delete:
                    e.Handled = true;
                    break;
                case Key.Tab:
                case Key.Escape:
                    _EditManagerLib.CancelEdit();
                    e.Handled = true;
                    break;
            }
        }
    }
}
