using PRIBEREN.Model.Enums;

namespace NetBase.VMs
{
	/// <summary>
	/// The drawing's angle unit and angle precision, beside its length unit and format.
	/// Written for this part: the application sets them from the drawing (AUNITS, AUPREC).
	/// </summary>
	public partial class DocumentSettingsVM
	{
		private AngleUnit _AngleUnit = AngleUnit.DecimalDegrees;

		private int _AnglePrecision;

		public AngleUnit AngleUnit
		{
			get { return this._AngleUnit; }
			set
			{
				if (this._AngleUnit != value)
				{
					this._AngleUnit = value;
					this.NotifyPropertyChanged("AngleUnit");
				}
			}
		}

		public int AnglePrecision
		{
			get { return this._AnglePrecision; }
			set
			{
				if (this._AnglePrecision != value)
				{
					this._AnglePrecision = value;
					this.NotifyPropertyChanged("AnglePrecision");
				}
			}
		}
	}
}
