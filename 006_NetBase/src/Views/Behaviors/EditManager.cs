/*
 * Switches a ListViewItem between a default template and one of two edit templates, and tracks
 * which item and mode are active so only one item is edited at a time. StartEdit(item, state) sets
 * the template, and StartEdit(box) records a text box and its current text. EndEdit writes that
 * box's text to its binding source only if the text changed, then restores the default template.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NetBase.Views.Behaviors{
    public class EditManager{
        public EditState State { get; private set; } = EditState.None;

        public EditManager(DataTemplate defaultTemplate, DataTemplate editFirst, DataTemplate editSecond){
            Default = defaultTemplate ?? throw new ArgumentNullException();
            EditFirst = editFirst ?? throw new ArgumentNullException();
            EditSecond = editSecond ?? throw new ArgumentNullException();
        }

        DataTemplate Default { get; }

        DataTemplate EditFirst { get; }

        DataTemplate EditSecond { get; }

        public ListViewItem EditedItem { get; private set; }

        public TextBox EditedTextBox { get; private set; }

        string TextBeforeEdit { get; set; }

        /// <summary>
        /// Any open edit is ended before the new template is applied. ApplyTemplate makes the swap
        /// take effect at once.
        /// </summary>
        public void StartEdit(ListViewItem item, EditState state){
            DataTemplate temp = state switch{
                EditState.First => EditFirst,
                EditState.Second => EditSecond,
                _ => null,
            };
            EndEdit();
            item.ContentTemplate = temp;
            item.ApplyTemplate();
            EditedItem = item;
            State = state;
        }

        /// <summary>
        /// The saved text lets EndEdit skip the binding update when the user changed nothing.
        /// </summary>
        public void StartEdit(TextBox box){
            EditedTextBox = box;
            TextBeforeEdit = box.Text;
        }

        /// <summary>
        /// The text box is dropped before EndEdit, so typed text is never written to the source.
        /// The item is captured first because EndEdit nulls it.
        /// </summary>
        public void CancelEdit(){
            EditedTextBox = null;
            TextBeforeEdit = null;
            ListViewItem lvi = EditedItem;
            EndEdit();
            if (lvi is not null){
                Keyboard.Focus(lvi);
            }
        }

        public void EndEdit(){
            if (EditedItem is not null){
                if (EditedTextBox is not null){
                    UpdateTextBindingSource(EditedTextBox);
                }
                EditedItem.ContentTemplate = Default;
                EditedItem.ApplyTemplate();
                EditedItem = null;
                State = EditState.None;
                EditedTextBox = null;
                TextBeforeEdit = null;
            }
        }

        void UpdateTextBindingSource(TextBox box){
            if (box.Text != TextBeforeEdit){
                BindingOperations.GetBindingExpression(box, TextBox.TextProperty)?.UpdateSource();
            }
        }
    }
}
