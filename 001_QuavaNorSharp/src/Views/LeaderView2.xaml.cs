/*
 * Code-behind for a leader text editor whose rows are ReadWriteLeaderText and ReadOnlyLeaderText
 * items in a LeaderObjectVM under a Leader2VM. The caret and selection of each TextBox are copied
 * into its row item, so the key handler can decide what Delete, Backspace and Enter do. Focus and
 * selection changes make the touched row the active one. PreviewKeyDown acts on the row at ActRow
 * before the TextBox sees the key.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using QuavaNorSharp.VMs;

namespace QuavaNorSharp.Views
{
    public partial class LeaderView2 
    {
        public LeaderView2()
        {
            
            InitializeComponent();
        }

        private void CmdSelectionChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            // Copies the caret index and selected text into the bound row item, where the key
            // handler reads them.
            ReadWriteLeaderText leaderTextItem = tb.DataContext as ReadWriteLeaderText;

            if (leaderTextItem != null)
            {
                leaderTextItem.CaretPos = tb.CaretIndex;
                leaderTextItem.SelectedText = tb.SelectedText;

                leaderTextItem.CaretPos = tb.CaretIndex;
                leaderTextItem.SelectedText = tb.SelectedText;
                // Only a focused TextBox changes the active row; a DataContext other than
                // Leader2VM throws here.
                if (tb.IsKeyboardFocused)
                {
                    Leader2VM leaderVM = this.DataContext as Leader2VM;
                    if (leaderVM != null)
                    {
                        leaderVM.ObjectVM.SetActRow(leaderTextItem);
                    }
                    else
                    {
                        throw new Exception("Unknown DataContext type");
                    }
                }
            }
        }

        private void ItemsControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            ItemsControl itemsControl = sender as ItemsControl;
            LeaderObjectVM leaderVm = itemsControl?.DataContext as LeaderObjectVM;
            if (leaderVm == null) return;

            // The row acted on is the one at ActRow, not necessarily the sender; it is also
            // published through the static RwLeaderTextItem.
            ReadWriteLeaderText leaderTextItem = leaderVm.TextList[leaderVm.ActRow] as ReadWriteLeaderText;
            if (leaderTextItem == null) return;

            ReadWriteLeaderText.RwLeaderTextItem = leaderTextItem;
            // The caret is read from whichever TextBox has keyboard focus, before this key is
            // applied to it.
            TextBox tb = Keyboard.FocusedElement as TextBox;
            if (tb != null)
            {
                leaderTextItem.CaretPos = tb.CaretIndex;
            }

            // No case sets Handled, so the key still reaches the TextBox after the row item has
            // acted.
            switch (e.Key)
            {
                case System.Windows.Input.Key.Delete:
                    if (string.IsNullOrEmpty(leaderTextItem.Name))
                    {
                        leaderTextItem.SetNullValue(true);
                    }
                    else
                    {
                        // On a non-empty row, Delete calls DeleteOnEnd only when the caret is
                        // after the last character, e.g. caret 5 in "Alpha".
                        if (leaderTextItem.CaretPos == leaderTextItem.Name.Length)
                        {
                            leaderTextItem.DeleteOnEnd();
                        }
                    }

                    break;
                case System.Windows.Input.Key.Back:
                    if (string.IsNullOrEmpty(leaderTextItem.Name))
                    {
                        leaderTextItem.SetNullValue(false);
                    }
                    else
                    {
                        // At caret 0, Backspace calls SetNullValue(false) when the whole text is
                        // selected and DeleteOnStart when nothing is selected; a partial selection
                        // triggers neither.
                        if (leaderTextItem.CaretPos == 0)
                        {
                            if (leaderTextItem.SelectedText == leaderTextItem.Name)
                            {
                                leaderTextItem.SetNullValue(false);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(leaderTextItem.SelectedText))
                                {
                                    leaderTextItem.DeleteOnStart();
                                }
                            }
                        }
                    }

                    break;
                case System.Windows.Input.Key.Return:
                    leaderTextItem.AddNewLine();
                    break;
                case System.Windows.Input.Key.Up:
                    leaderVm.SetActRow(leaderTextItem);
                    // Up and Down first sync ActRow to the current item, then move it within 0 to
                    // Count-1: with 3 rows, Down at row 2 stays at 2.
                    if (leaderVm.ActRow > 0)
                    {
                        leaderVm.ActRow -= 1;
                    }

                    break;
                case System.Windows.Input.Key.Down:
                    leaderVm.SetActRow(leaderTextItem);
                    if (leaderVm.ActRow < leaderVm.TextList.Count - 1)
                    {
                        leaderVm.ActRow += 1;
                    }

                    break;
            }

            // Clipboard text containing CRLF is assigned whole to Name and marked handled so the
            // TextBox does not paste it as well; single-line text pastes normally.
            if (e.KeyboardDevice.Modifiers == ModifierKeys.Control && e.Key == System.Windows.Input.Key.V)
            {
                string s = System.Windows.Clipboard.GetText();
                bool containsLineBreak = s.Contains("\r\n");
                if (containsLineBreak)
                {
                    leaderTextItem.Name = s;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Focusing a read-only start or end box makes its row active; a DataContext that is not
        /// Leader2VM is ignored here, unlike in CmdSelectionChanged.
        /// </summary>
        private void TextBoxStart_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            ReadOnlyLeaderText textItem = tb?.DataContext as ReadOnlyLeaderText;
            if (textItem != null)
            {
                Leader2VM leaderVM = this.DataContext as Leader2VM;
                if (leaderVM != null)
                {
                    leaderVM.ObjectVM.SetActRow(textItem);
                }
            }
        }
        
        private void TextBoxEnd_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            ReadOnlyLeaderText textItem = tb?.DataContext as ReadOnlyLeaderText;
            if (textItem != null)
            {
                Leader2VM leaderVM = this.DataContext as Leader2VM;
                if (leaderVM != null)
                {
                    leaderVM.ObjectVM.SetActRow(textItem);
                }
            }
        }
    }
}
