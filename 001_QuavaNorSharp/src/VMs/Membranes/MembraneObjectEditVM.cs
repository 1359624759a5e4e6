using PRIBEREN.Model.Data.Objects;
using PRIBEREN.Model.Data.Units;
using PRIBEREN.ViewModels.CommandVMs;

namespace QuavaNorSharp.VMs.Membranes
{
	/// <summary>
	/// The membrane editor's values of the membrane definition (thickness, fillet radius,
	/// division, material, item number); the platform's view model adds kind, form, hatch and
	/// layer. OK needs a thickness above zero, fillet radius and division not below zero.
	/// Written for this part: the first commit names its namespace (the membrane editor's base)
	/// but holds it nowhere.
	/// </summary>
	public abstract class MembraneObjectEditVM : EditObjectVM
	{
		protected MembraneObjectEditVM(MembraneDefinition definition) : base(definition)
		{
		}

		private MembraneDefinition Definition => DataObject as MembraneDefinition;

		public double Thickness
		{
			get => Definition.Thickness?.Value ?? 0;
			set
			{
				if (Thickness == value)
					return;
				Definition.Thickness = new Millimeter(value);
				UpdatePreview();
				NotifyPropertyChanged(nameof(Thickness));
			}
		}

		public double FilletRadius
		{
			get => Definition.FilletRadius?.Value ?? 0;
			set
			{
				if (FilletRadius == value)
					return;
				Definition.FilletRadius = new Millimeter(value);
				UpdatePreview();
				NotifyPropertyChanged(nameof(FilletRadius));
			}
		}

		public double Division
		{
			get => Definition.Division?.Value ?? 0;
			set
			{
				if (Division == value)
					return;
				Definition.Division = new Millimeter(value);
				UpdatePreview();
				NotifyPropertyChanged(nameof(Division));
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
			var definition = Definition;
			return definition != null && IsPositive(definition.Thickness)
				&& !(definition.FilletRadius?.Value < 0) && !(definition.Division?.Value < 0);
		}
	}
}
