/*
 * Holds the From, To and Step values of the clamping thickness dialog, and each setter raises a
 * change notification only when the value really differs. Apply and Cancel change nothing here.
 * Applying is allowed only while there are no validation errors and IsValid() returns true.
 */
using NetBase.VMs;

using Cpl_Net;

using static Cpl_Net.Main;

namespace QuavaNorSharp.VMs.BarDefEditor
{
	public class ClampingDefinitionVM : CommandVM
	{
		public ClampingDefinitionVM(double from, double to, double step) 
			: base(null)
		{
			_From = from;
			_To = to;
			_Step = step;
			
			this.WindowTitle = new Message("ATH_BAR_EDIT_STD_076", "Einspannstärken").get();
		}

		double _From;
		public double From
		{
			get => _From;
			set
			{
				if (_From != value)
				{
					_From = value;
					NotifyPropertyChanged(nameof(From));
				}
			}
		}

		double _To;
		public double To
		{
			get => _To;
			set
			{
				if (_To != value)
				{
					_To = value;
					NotifyPropertyChanged(nameof(To));
				}
			}
		}

		double _Step;
		public double Step
		{
			get => _Step;
			set
			{
				if (_Step != value)
				{
					_Step = value;
					NotifyPropertyChanged(nameof(Step));
				}
			}
		}

		protected override void OnApply()
		{ }

		protected override void OnCancel()
		{ }

		protected override bool CanApply()
		{
			return !HasValidationErrors && this.IsValid();
		}
	}
}
