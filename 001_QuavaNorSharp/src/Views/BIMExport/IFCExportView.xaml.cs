/*
 * Drives in-place editing of two text columns in a ListView. The constructor builds one
 * EditManager from three data templates in the IFCExport resources, and the mouse, key and focus
 * handlers move its State between None, First and Second. A click on a row that is already
 * selected starts editing the clicked column. Return moves from the first column to the second and
 * then ends the edit, Tab jumps to the second column, and Escape cancels. Placeholder rows skip
 * the second column when Return or Tab moves on, and the edit ends once keyboard focus leaves the
 * row.
 */
namespace QuavaNorSharp.Views.BIMExport
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using CPL.Views.Behaviors;

    /// <summary>
    /// Interaktionslogik für IFCExportView.xaml
    /// </summary>
    public partial class IFCExportView : UserControl
    {
        /// <summary>
        /// Shared by every handler; its State tells the key handlers which column, if any, is being
        /// edited.
        /// </summary>
        EditManager _EditManagerLib;

        public IFCExportView()
        {
            this.InitializeComponent();

            // All three keys must exist in the IFCExport resources, because FindResource throws
            // for a missing key. A resource of another type becomes null through the as cast.
            DataTemplate defaultTemplate = this.IFCExport.FindResource("Default") as DataTemplate;
            DataTemplate firstTemplate = this.IFCExport.FindResource("FirstColumn") as DataTemplate;
            DataTemplate secondTemplate = this.IFCExport.FindResource("SecondColumn") as DataTemplate;

            this._EditManagerLib = new EditManager(defaultTemplate, firstTemplate, secondTemplate);

        }

        private void FirstTemplate_MouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
        {
            this.HandleMouseClick(sender, e, EditState.First);
        }

        private void SecondTemplate_MouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
        {
            this.HandleMouseClick(sender, e, EditState.Second);
        }

        private void HandleMouseClick(Object sender, MouseButtonEventArgs e, EditState state)
        {
            // Only Ctrl pressed alone matches here, so Ctrl+click neither starts an edit nor marks
            // the event handled. Ctrl+Shift+click still starts an edit.
            if (Keyboard.Modifiers == ModifierKeys.Control) { return; }

            ListViewItem foundItem = FindAncestor<ListViewItem>(sender as DependencyObject);

            // The first click on an unselected row only selects it, and editing starts on a later
            // click. Marking the event handled stops any further processing of that click.
            if (foundItem != null && foundItem.IsSelected)
            {
                if (this._EditManagerLib.State != EditState.None)
                {
                    // Needed to end editing if another item list is already selected
                    // and current textblock column is under editing
                    Keyboard.Focus(foundItem);
                }
                this._EditManagerLib.StartEdit(foundItem, state);
                e.Handled = true;
            }
        }

        private void ListView_Initialized(object sender, EventArgs e)
        {
            ListView item = sender as ListView;

            if (item == null) { return; }

            // Gives the ListView the Default template when it initializes, so its rows start with
            // that template rather than a column template.
            DataTemplate template = this.IFCExport.FindResource("Default") as DataTemplate;

            item.ItemTemplate = template;
        }

       /// <summary>
       /// Walks up the visual tree and returns current itself if it is already a T. It returns null
       /// when current is null or the root is passed without a match.
       /// </summary>
       private static T FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null)
            {
                if (current is T)
                {
                    return (T)current;
                }

                current = System.Windows.Media.VisualTreeHelper.GetParent(current);
            }

            return null;
        }

        private void TextBox_KeyDown(Object sender, KeyEventArgs e)
        {
            ListViewItem item = FindAncestor<ListViewItem>(sender as DependencyObject);

            // Keys typed in a row that is not selected are left to other handlers.
            if (item != null && item.IsSelected == false)
            {
                return;
            }

            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                // Return in the first column moves to the second. Return in the second column ends
                // the edit and puts focus back on the row.
                switch (this._EditManagerLib.State)
                {
                    case EditState.First:
                        this.TryEditSecond(item);
                        break;

                    case EditState.Second:
                        this._EditManagerLib.EndEdit();
                        Keyboard.Focus(item);
                        break;
                }
                // Marking Return handled keeps it from bubbling to a ListView KeyDown handler such
                // as ListView_KeyDown, which would otherwise start the first column again.
                e.Handled = true;
            }

            if (e.Key == Key.Escape)
            {
                this._EditManagerLib.CancelEdit();
                e.Handled = true;
            }

            // Tab is handled only while the first column is being edited; in any other state it is
            // left unhandled.
            if (e.Key == Key.Tab && this._EditManagerLib.State == EditState.First)
            {
                this.TryEditSecond(item);
                e.Handled = true;
            }

        }

        /// <summary>
        /// Ends the current edit before checking the row. A placeholder row is therefore left with
        /// the edit finished and focus on the row, and its second column is never opened.
        /// </summary>
        private void TryEditSecond(ListViewItem selectedItem)
        {
            this._EditManagerLib.EndEdit();

            if (ItemState.GetIsPlaceholder(selectedItem))
            {
                Keyboard.Focus(selectedItem);
                return;
            }

            this._EditManagerLib.StartEdit(selectedItem, EditState.Second);
        }

        /// <summary>
        /// A TextBox takes focus as soon as it loads and selects its whole text, so typing replaces
        /// the text. It is then registered with the EditManager.
        /// </summary>
        private void TextBox_Loaded(Object sender, RoutedEventArgs e)
        {
            TextBox tbox = sender as TextBox;
            tbox.Focus();
            tbox.SelectAll();
            this._EditManagerLib.StartEdit(tbox);
        }

        private void Column_IsKeyboardFocusWithinChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
            ListViewItem lvItem = FindAncestor<ListViewItem>(sender as DependencyObject);
            // The edit ends only once focus has left the whole row, so focus moving inside the row
            // keeps it open.
            if (lvItem != null && !lvItem.IsKeyboardFocusWithin)
            {
                this._EditManagerLib.EndEdit();
            }
        }

        private void ListView_KeyDown(Object sender, KeyEventArgs e)
        {
            ListView lv = sender as ListView;

            if (lv == null) { return; }

            // Return on the ListView opens the first column of the selected row. ContainerFromItem
            // gives null when that row has no generated container, and then nothing happens.
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                if (lv.SelectedItem != null)
                {
                    ListViewItem lvItem = lv.ItemContainerGenerator.ContainerFromItem(lv.SelectedItem) as ListViewItem;
                    if (lvItem != null)
                    {
                        this._EditManagerLib.StartEdit(lvItem, EditState.First);
                    }
                }
            }

        }

        private void Button_KeyDown(Object sender, KeyEventArgs e)
        {
            // Tab and Escape on a button cancel the edit. Delete is marked handled so that it goes
            // no further.
            switch (e.Key)
            {
                case Key.Tab:
                case Key.Escape:
                    this._EditManagerLib.CancelEdit();
                    e.Handled = true;
                    break;

                case Key.Delete:
                    e.Handled = true;
                    break;
            }
        }
    }
}
