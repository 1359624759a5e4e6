using PRIBEREN.Model.Data.Objects;
using PRIBEREN.Model.Data.Units;
using PRIBEREN.ViewModels.CommandVMs;

namespace QuavaNorSharp.VMs.Spacers
{
	/// <summary>
	/// The spacer editor's values of the spacer definition (width, height, chamfer, material,
	/// item number); the platform's view model adds view, form, hatch and layer. OK needs width
	/// and height above zero, and a chamfer above zero when the spacer has one.
	/// Written for this part: the spacer editor's base, which the first commit holds nowhere.
	/// </summary>
	public abstract class SpacerObjectEditVM : EditObjectVM
	{
		protected SpacerObjectEditVM(SpacerDefinition definition) : base(definition)
		{
		}

		private SpacerDefinition Definition => DataObject as SpacerDefinition;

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

		public bool HasChamfer
		{
			get => Definition.HasChamfer;
			set
			{
				if (HasChamfer == value)
					return;
				Definition.HasChamfer = value;
				UpdatePreview();
				NotifyPropertyChanged(nameof(HasChamfer));
			}
		}

		public double Chamfer
		{
			get => Definition.Chamfer?.Value ?? 0;
			set
			{
				if (Chamfer == value)
					return;
				Definition.Chamfer = new Millimeter(value);
				UpdatePreview();
				NotifyPropertyChanged(nameof(Chamfer));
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
			return definition != null && IsPositive(definition.Width) && IsPositive(definition.Height)
				&& (!definition.HasChamfer || IsPositive(definition.Chamfer));
		}
	}
}
