using System;
using System.ComponentModel;
using System.Windows.Input;

namespace NetBase.VMs
{
	/// <summary>
	/// Base of the view models behind a dialog: OK applies (when CanApply and ConfirmOk allow),
	/// Cancel cancels (when ConfirmCancel allows), and the dialog is closed through CompleteAction
	/// with the code the owner reads (1 for OK, 0 for cancel). Closing the window by other means
	/// counts as a cancel.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public abstract partial class CommandVM : BaseVM
	{
		/// <summary>
		/// The codes passed to CompleteAction.
		/// </summary>
		public enum DialogResult
		{
			Cancel = 0,
			Ok = 1
		}

		private Action<int> _CompleteAction;
		private bool _Completed;
		private string _WindowTitle;
		private ICommand _CmdOk;
		private ICommand _CmdCancel;
		private ICommand _CmdHelp;

		protected CommandVM()
		{
		}

		/// <summary>
		/// The view model whose dialog opens this one (callers pass null for none): its window
		/// is the owner of dialogs this one opens until WindowHandle is set.
		/// </summary>
		protected CommandVM(CommandVM owner)
		{
			WindowHandle = owner?.WindowHandle ?? IntPtr.Zero;
		}

		public string WindowTitle
		{
			get { return _WindowTitle; }
			set
			{
				if (_WindowTitle != value)
				{
					_WindowTitle = value;
					NotifyPropertyChanged(nameof(WindowTitle));
				}
			}
		}

		public string HelpTopic { get; set; }

		/// <summary>
		/// The handle of the window showing this view model, as owner for dialogs it opens.
		/// </summary>
		public IntPtr WindowHandle { get; set; }

		/// <summary>
		/// Closes the dialog with the given code; set by whoever shows the view.
		/// </summary>
		public Action<int> CompleteAction
		{
			get
			{
				if (_CompleteAction == null)
					return null;
				return code =>
				{
					_Completed = true;
					_CompleteAction(code);
				};
			}
			set
			{
				_CompleteAction = value;
				_Completed = false;
			}
		}

		/// <summary>
		/// Set by the view while a binding reports a validation error.
		/// </summary>
		public bool HasValidationErrors { get; set; }

		public ICommand CmdOk => _CmdOk ??= new RelayCommand(o => Ok(), o => !HasValidationErrors && CanApply());

		public ICommand CmdCancel => _CmdCancel ??= new RelayCommand(o => Cancel());

		/// <summary>
		/// Opens the help at HelpTopic (the footer's help button).
		/// </summary>
		public ICommand CmdHelp => _CmdHelp ??= new RelayCommand(o => Cpl_Net.Dlg.help(HelpTopic));

		protected abstract void OnApply();

		protected abstract bool CanApply();

		protected virtual void OnCancel()
		{
		}

		/// <summary>
		/// Asked before OK applies; false keeps the dialog open.
		/// </summary>
		protected virtual bool ConfirmOk()
		{
			return true;
		}

		/// <summary>
		/// Asked before the dialog is cancelled; false keeps it open.
		/// </summary>
		protected virtual bool ConfirmCancel()
		{
			return true;
		}

		private void Ok()
		{
			if (!ConfirmOk())
				return;
			OnApply();
			// OnApply may have closed the dialog itself.
			if (!_Completed)
				CompleteAction?.Invoke((int)DialogResult.Ok);
		}

		private void Cancel()
		{
			if (!ConfirmCancel())
				return;
			OnCancel();
			if (!_Completed)
				CompleteAction?.Invoke((int)DialogResult.Cancel);
		}

		/// <summary>
		/// Attached to the window's Closing: a window closed other than through CompleteAction is
		/// a cancel, and stays open when ConfirmCancel says no.
		/// </summary>
		public void ClosingHandler(object sender, CancelEventArgs e)
		{
			if (_Completed)
				return;
			if (!ConfirmCancel())
			{
				e.Cancel = true;
				return;
			}
			_Completed = true;
			OnCancel();
		}
	}
}
