using System;
using PRIBEREN.Model.Data.Objects;
using PRIBEREN.Model.Data.Units;
using PRIBEREN.ViewModels.CommandVMs;

namespace QuavaNorSharp.VMs.Seals
{
	/// <summary>
	/// The seal editor's values of the seal definition (width, angle in degrees, material, item
	/// number); the platform's view model adds hatches and layer. OK needs a width above zero.
	/// Written for this part: the first commit names it (as the seal editor's base) but holds it
	/// nowhere.
	/// </summary>
	public abstract class SealObjectEditVM : EditObjectVM
	{
		private bool _IsAngleEnable = true;

		protected SealObjectEditVM(SealDefinition definition) : base(definition)
		{
		}

		private SealDefinition Definition => DataObject as SealDefinition;

		public double Width
		{
			get => Definition.Width?.Value ?? 0;
			set
			{
				if (Width == value)
					return;
				Definition.Width = new Millimeter(value);
				UpdatePreview();
				NotifyPropertyChanged(nameof(Width));
			}
		}

		/// <summary>The angle in degrees (kept in radians).</summary>
		public double Angle
		{
			get => (Definition.Angle?.Value ?? 0) * 180 / Math.PI;
			set
			{
				if (Angle == value)
					return;
				Definition.Angle = new Radian(value * Math.PI / 180);
				UpdatePreview();
				NotifyPropertyChanged(nameof(Angle));
			}
		}

		public virtual bool IsAngleEnable
		{
			get => _IsAngleEnable;
			set
			{
				if (_IsAngleEnable == value)
					return;
				_IsAngleEnable = value;
				NotifyPropertyChanged(nameof(IsAngleEnable));
			}
		}

		public virtual string Material
		{
			get => Definition.Material;
			set
			{
				if (Definition.Material == value)
					return;
				Definition.Material = value;
				UpdatePreview();
				NotifyPropertyChanged(nameof(Material));
			}
		}

		public string ItemNumber
		{
			get => Definition.ItemNumber?.Value;
			set
			{
				if (ItemNumber == value)
					return;
				Definition.ItemNumber = new ProfileItemNumber(value);
				NotifyPropertyChanged(nameof(ItemNumber));
			}
		}

		public override bool IsValid()
		{
			return IsPositive(Definition?.Width);
		}
	}
}
