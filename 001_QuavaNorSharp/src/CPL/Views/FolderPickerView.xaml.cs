/*
 * Provides a folder picker control whose pick button opens a Windows Forms FolderBrowserDialog and
 * writes the chosen path into SelectedFolderTextBox. The dialog starts at whatever path is in
 * ExistingPath, and its description joins a localized message with the text of LabelName.
 * IsPickable, TextBoxToolTip and IsTextBoxToolTipEnabled are dependency properties, with defaults
 * of true, an empty string and false.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.CPL.Views
{
    /// <summary>
    /// Interaction logic for FolderPickerView.xaml
    /// </summary>
    public partial class FolderPickerView : UserControl
    {
        public FolderPickerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The picking folder is enabled. If false then the pick button is disabled, but the textbox will be shown.
        /// </summary>
        public bool IsPickable
        {
            get { return (bool)GetValue(IsPickableProperty); }
            set { SetValue(IsPickableProperty, value); }
        }
        // Using a DependencyProperty as the backing store for IsPickable.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsPickableProperty =
            DependencyProperty.Register("IsPickable", typeof(bool), typeof(FolderPickerView), new PropertyMetadata(true));

        public string TextBoxToolTip
        {
            get { return (string)GetValue(TextBoxToolTipProperty); }
            set { SetValue(TextBoxToolTipProperty, value); }
        }
        public static readonly DependencyProperty TextBoxToolTipProperty =
            DependencyProperty.Register("TextBoxToolTip", typeof(string), typeof(FolderPickerView), new PropertyMetadata(""));

        public bool IsTextBoxToolTipEnabled
        {
            get
            {
                // An empty tooltip forces false whatever was stored, but a null tooltip does not
                // match "" and falls through to the stored value. WPF bindings read the dependency
                // property directly, so this check only applies to code that goes through this
                // getter.
                if(this.TextBoxToolTip == "") { return false; }
                return (bool)GetValue(IsTextBoxToolTipEnabledProperty);
            }
            set { SetValue(IsTextBoxToolTipEnabledProperty, value); }
        }

        public static readonly DependencyProperty IsTextBoxToolTipEnabledProperty =
            DependencyProperty.Register("IsTextBoxToolTipEnabled", typeof(bool), typeof(FolderPickerView), new PropertyMetadata(false));

        /// <summary>
        /// Pick click.
        /// </summary>
        private void PickClick(object sender, RoutedEventArgs e)
        {
            // The using block disposes the Windows Forms dialog once it has closed.
            using (var folderBrowserDialog = new System.Windows.Forms.
                FolderBrowserDialog())
            {
                string label = LabelName.Content.ToString();
                // The message is looked up by key with a default text, and the label text is
                // appended.
                folderBrowserDialog.Description =
                    Cpl_Net.Main.msgGet("ATH_CS_INIT_010", "Bitte wählen Sie ein Verzeichnis für ") + label;
                // The dialog opens at the path currently in ExistingPath, which is a separate
                // element from the box that receives the result.
                folderBrowserDialog.SelectedPath = this.ExistingPath.Text;

                // The result is written only on OK, so a cancelled dialog leaves
                // SelectedFolderTextBox unchanged.
                if (folderBrowserDialog.ShowDialog() ==
                            System.Windows.Forms.DialogResult.OK)
                {
                    this.SelectedFolderTextBox.Text =
                        folderBrowserDialog.SelectedPath;
                }
            }
        }
    }
}
