/*
 * Shows a message window with caller-supplied text, title and icon. Each of its three buttons
 * stores a matching ReturnCode and closes the window, so the caller reads ReturnCode after the
 * window closes.
 */
using QuavaNorSharp.VMs.BarDefEditor;
using System.Windows;

using System.Windows.Media;

namespace QuavaNorSharp.Views.BarDefEditor
{
	/// <summary>
	/// Interaction logic for ExtendedDialogueBox.xaml
	/// </summary>
	public partial class ExtendedDialogueBox : Window
	{
		public ExtendedDialogueBox(string text, string title, ImageSource iconSource)
		{
			InitializeComponent();

			ExtendedMessageBox.Text = text;
			Title = title;
			Icon = iconSource;
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			ReturnCode = BarDefEditorVM.ReturnCode.Cancel;
			Close();
		}

		private void NewDefinitonButton_Click(object sender, RoutedEventArgs e)
		{
			ReturnCode = BarDefEditorVM.ReturnCode.Reset;
			Close();
		}

		private void ExtendedDialogue_Click(object sender, RoutedEventArgs e)
		{
			ReturnCode = BarDefEditorVM.ReturnCode.OpenExtendedDialog;
			Close();
		}

		#region properties
		/// <summary>
		/// Closing the window without a button leaves this at the enum's default value.
		/// </summary>
		public BarDefEditorVM.ReturnCode ReturnCode { get; set;  }
		#endregion
	}
}
