using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NetBase.VMs
{
	/// <summary>
	/// Base of the view models: property change notification, which can be switched off while a
	/// view model fills itself, and the validity test that apply checks use.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public abstract class BaseVM : INotifyPropertyChanged
	{
		private int _NotificationsDisabled;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged unless notifications are disabled; without a name, for the
		/// calling property.
		/// </summary>
		protected virtual void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if (_NotificationsDisabled > 0)
				return;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Suppresses notifications until the matching EnableNotifications; calls nest.
		/// </summary>
		protected void DisableNotifications()
		{
			_NotificationsDisabled++;
		}

		/// <summary>
		/// Ends one DisableNotifications and, when none is left open, tells the view that every
		/// property may have changed.
		/// </summary>
		protected void EnableNotifications()
		{
			if (_NotificationsDisabled > 0 && --_NotificationsDisabled == 0)
				NotifyPropertyChanged(string.Empty);
		}

		/// <summary>
		/// True when the view model's values are consistent; derived classes add their checks.
		/// </summary>
		public virtual bool IsValid()
		{
			return true;
		}

		/// <summary>
		/// True when a new value differs from the stored one. Lengths and angles compare within
		/// a small tolerance, so a value read back through a text box does not count as a change.
		/// </summary>
		public static bool CanSetValue(double oldValue, double newValue)
		{
			return Math.Abs(oldValue - newValue) > 1e-9;
		}

		public static bool CanSetValue<T>(T oldValue, T newValue)
		{
			return !Equals(oldValue, newValue);
		}
	}
}
