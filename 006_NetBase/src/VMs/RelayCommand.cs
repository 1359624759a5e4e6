using System;
using System.Windows.Input;

namespace NetBase.VMs
{
	/// <summary>
	/// A command that runs a delegate, enabled by an optional predicate.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public class RelayCommand : ICommand
	{
		private readonly Action<object> _Execute;
		private readonly Predicate<object> _CanExecute;

		public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
		{
			_Execute = execute ?? throw new ArgumentNullException(nameof(execute));
			_CanExecute = canExecute;
		}

		/// <summary>
		/// Re-queried by WPF whenever the input state changes.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public virtual bool CanExecute(object parameter)
		{
			return _CanExecute == null || _CanExecute(parameter);
		}

		public void Execute(object parameter)
		{
			_Execute(parameter);
		}
	}

	/// <summary>
	/// A RelayCommand that is disabled while the given busy test says the host is busy.
	/// </summary>
	public class RelayCommandWithBusyCheck : RelayCommand
	{
		private readonly Func<bool> _IsBusy;

		public RelayCommandWithBusyCheck(Action<object> execute, Predicate<object> canExecute, Func<bool> isBusy)
			: base(execute, canExecute)
		{
			_IsBusy = isBusy;
		}

		public override bool CanExecute(object parameter)
		{
			return (_IsBusy == null || !_IsBusy()) && base.CanExecute(parameter);
		}
	}
}
