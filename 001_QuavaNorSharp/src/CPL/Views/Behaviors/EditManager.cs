namespace QuavaNorSharp.CPL.Views.Behaviors
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    /// <summary>
    ///     Wraps the functionality to start, cancel and end the editing
    ///     of a ListView's items.
    /// </summary>
    public class EditManager
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="EditManager" /> class.
        /// </summary>
        /// <param name="defaultTemplate">The data template for read-only state.</param>
        /// <param name="editFirst">The data template for the first edit state.</param>
        /// <param name="editSecond">The data template for the second edit state.</param>
        public EditManager(DataTemplate defaultTemplate, DataTemplate editFirst, DataTemplate editSecond)
        {
            // All three templates are required, because StartEdit and EndEdit assign them to the
            // item's ContentTemplate without further checks.
            this.Default = defaultTemplate ?? throw new ArgumentNullException();
            this.EditFirst = editFirst ?? throw new ArgumentNullException();
            this.EditSecond = editSecond ?? throw new ArgumentNullException();
        }

        /// <summary>
        ///     Gets the current edit state.
        /// </summary>
        /// <value>
        ///     One of the enumeration values that specifies the current edit state.
        /// </value>
        public EditState State { get; private set; } = EditState.None;

        /// <summary>
        ///     Gets the default template for read-only state.
        /// </summary>
        /// <value>
        ///     The data template for read-only state.
        /// </value>
        private DataTemplate Default { get; }

        /// <summary>
        ///     Gets the template for the first edit state.
        /// </summary>
        /// <value>
        ///     The data template for the first edit state.
        /// </value>
        private DataTemplate EditFirst { get; }

        /// <summary>
        ///     Gets the template for the second edit state.
        /// </summary>
        /// <value>
        ///     The data template for the second edit state.
        /// </value>
        private DataTemplate EditSecond { get; }

        /// <summary>
        ///     Gets the item that is currently in edit mode.
        /// </summary>
        /// <value>
        ///     The <see cref="ListViewItem" /> instance that owns the container the ListView has generated
        ///     to display the item that is currently in edit mode if such item exists; otherwise,
        ///     <see langword="null" />.
        /// </value>
        public ListViewItem EditedItem { get; private set; }

        /// <summary>
        ///     Gets the <see cref="TextBox" /> instance that is currently hosted by
        ///     the edited <see cref="ListViewItem" />.
        /// </summary>
        /// <value>
        ///     A <see cref="TextBox" /> instance if the edited item contains one;
        ///     otherwise, <see langword="null" />.
        /// </value>
        public TextBox EditedTextBox { get; private set; }

        /// <summary>
        ///     Gets the content of the <see cref="EditedTextBox" />'s
        ///     <see cref="TextBox.Text" /> property.
        /// </summary>
        /// <value>
        ///     If <see cref="EditedTextBox" />'s <see cref="TextBox.Text" /> property
        ///     was changed, the string representing the content of the property prior
        ///     to the change; otherwise, <see langword="null" />.
        /// </value>
        private string TextBeforeEdit { get; set; }

        /// <summary>
        ///     Starts the editing of a ListViewItem.
        /// </summary>
        /// <param name="item">The <see cref="ListViewItem" /> to start editing.</param>
        /// <param name="state">The <see cref="EditState" /> to set.</param>
        public void StartEdit(ListViewItem item, EditState state)
        {
            DataTemplate newTemplate;
            switch (state)
            {
                case EditState.First:
                    newTemplate = this.EditFirst;

                    break;
                case EditState.Second:
                    newTemplate = this.EditSecond;

                    break;
                // Any other state, including None, leaves the item with no content template, while
                // State still records the requested value.
                default:
                    newTemplate = null;

                    break;
            }

            // End any editing previously in progress
            this.EndEdit();

            // Set the new template for editing.
            item.ContentTemplate = newTemplate;
            // Applies the template right away instead of waiting for the next layout pass.
            item.ApplyTemplate();

            // Set the requested element as the one being edited.
            this.EditedItem = item;
            // EndEdit above resets State to None and clears EditedItem, so these must be set after
            // it. Otherwise a new edit would immediately read as not editing.
            this.State = state;
        }

        /// <summary>
        ///     Starts the editing of the TextBox at hand.
        /// </summary>
        /// <param name="box">The TextBox to start editing.</param>
        public void StartEdit(TextBox box)
        {
            // Set the requested element as the one being edited.
            this.EditedTextBox = box;

            // Save current text box's content so that we can compare it
            // to what's inside it once we're done, i.e if we should update
            // our collections and data sources.  Also note that if we were
            // to end editing by removing the template, this would no longer
            // be accessible so we'd have to store it here.
            this.TextBeforeEdit = box.Text;
        }

        /// <summary>
        ///     Cancels the edit of a ListViewItem.
        /// </summary>
        public void CancelEdit()
        {
            // Cancel the edit procedurally.
            this.EditedTextBox = null;
            // Clearing the box before EndEdit makes EndEdit skip UpdateTextBindingSource, so the
            // typed text is thrown away instead of written to the source.
            this.TextBeforeEdit = null;

            // Finish editing.  We don't need to process data sources or anything, so we can call
            // a standard EndEdit to remove the template and restore the ListViewItem to its default state.
            var item = this.EditedItem;

            // The item was captured above because EndEdit clears EditedItem, and focus still has
            // to return to it afterwards.
            this.EndEdit();

            // Restore focus to the element that has been edited, if possible.
            if (item != null)
            {
                Keyboard.Focus(item);
            }
        }

        /// <summary>
        ///     Ends the editing of a ListViewItem.
        /// </summary>
        public void EndEdit()
        {
            // Does nothing when no item is being edited, so callers such as StartEdit can call it
            // without checking first.
            if (this.EditedItem != null)
            {
                // Only StartEdit(TextBox) sets the box. Without it, the edit ends with nothing
                // written back.
                if (this.EditedTextBox != null)
                {
                    // Get the bindsing expression for this box and notify the source that
                    // it should update from its current (edited) content.  Note that
                    // we're using TextBox.Text; if you want to edit the content of some
                    // other DP, you'll need to adjust the code here and in the attach-detach
                    // logic for behaviors/services because they use the Text property.
                    this.UpdateTextBindingSource(this.EditedTextBox);
                }

                // Remove the template used for editing and clear
                // the EditedItem and the EditState objects.
                this.EditedItem.ContentTemplate = this.Default;
                this.EditedItem.ApplyTemplate();

                this.EditedItem = null;
                this.State = EditState.None;

                this.EditedTextBox = null;
                this.TextBeforeEdit = null;
            }
        }

        /// <summary>
        ///     Updates the binding source when the <see cref="EditedItem" />'s
        ///     TextBox changes content.
        /// </summary>
        /// <param name="box">The TextBox sender.</param>
        private void UpdateTextBindingSource(TextBox box)
        {
            // An unchanged text is not pushed to the source.
            if (box.Text != this.TextBeforeEdit)
            {
                var dp = TextBox.TextProperty;

                // A Text property without a binding has no source to update, so nothing happens in
                // that case.
                BindingOperations.GetBindingExpression(box, dp)?.UpdateSource();
            }
        }
    }
}
