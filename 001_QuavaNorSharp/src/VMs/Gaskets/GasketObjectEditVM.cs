using PRIBEREN.Model.Data.Objects;
using PRIBEREN.Model.Data.Units;
using PRIBEREN.ViewModels.CommandVMs;

namespace QuavaNorSharp.VMs.Gaskets
{
	/// <summary>
	/// The gasket editor's values of the gasket definition (width, height, material, item
	/// number); the platform's view model adds view, form, hatch and layer. OK needs width and
	/// height above zero.
	/// Written for this part: the gasket editor's base, which the first commit holds nowhere.
	/// </summary>
	public abstract class GasketObjectEditVM : EditObjectVM
	{
		protected GasketObjectEditVM(GasketDefinition definition) : base(definition)
		{
		}

		private GasketDefinition Definition => DataObject as GasketDefinition;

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

		public double Height
		{
			get => Definition.Height?.Value ?? 0;
			set
			{
				if (Height == value)
					return;
				Definition.Height = new Millimeter(value);
				UpdatePreview();
				NotifyPropertyChanged(nameof(Height));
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
			return definition != null && IsPositive(definition.Width) && IsPositive(definition.Height);
		}
	}
}
