using System.Windows;
using PRIBEREN.Model.Data.Objects;
using PRIBEREN.Model.Data.Units;
using PRIBEREN.ViewModels.CommandVMs;

namespace QuavaNorSharp.VMs.Insulation
{
	/// <summary>
	/// The insulation editor's values of the insulation definition (kind, thicknesses, material,
	/// item number, corner joint, turn); the platform's view model adds the construction type,
	/// form, hatch and layer. OK needs a thickness above zero and start and end thicknesses not
	/// below zero.
	/// Written for this part: the first commit names it (as the insulation editor's base) but
	/// holds it nowhere.
	/// </summary>
	public abstract class InsulationObjectEditVM : EditObjectVM
	{
		protected InsulationObjectEditVM(InsulationDefinition definition) : base(definition)
		{
		}

		private InsulationDefinition Definition => DataObject as InsulationDefinition;

		/// <summary>The construction the insulation is drawn in (kept by the platform's definition).</summary>
		public abstract ConstructionType ConstructionType { get; set; }

		/// <summary>The corner joint is chosen only for corner constructions.</summary>
		public Visibility IsCornerJointTypeVisible => ConstructionType == ConstructionType.Corner ? Visibility.Visible : Visibility.Collapsed;

		public InsulType InsulType
		{
			get => Definition.InsulType;
			set
			{
				if (InsulType == value)
					return;
				Definition.InsulType = value;
				UpdatePreview();
				NotifyPropertyChanged(nameof(InsulType));
			}
		}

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

		public double StartThickness
		{
			get => Definition.StartThickness?.Value ?? 0;
			set
			{
				if (StartThickness == value)
					return;
				Definition.StartThickness = new Millimeter(value);
				UpdatePreview();
				NotifyPropertyChanged(nameof(StartThickness));
			}
		}

		public double EndThickness
		{
			get => Definition.EndThickness?.Value ?? 0;
			set
			{
				if (EndThickness == value)
					return;
				Definition.EndThickness = new Millimeter(value);
				UpdatePreview();
				NotifyPropertyChanged(nameof(EndThickness));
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

		public CornerJointType CornerJointType
		{
			get => Definition.CornerJointType;
			set
			{
				if (CornerJointType == value)
					return;
				Definition.CornerJointType = value;
				UpdatePreview();
				NotifyPropertyChanged(nameof(CornerJointType));
			}
		}

		public bool IsTurn
		{
			get => Definition.IsTurn;
			set
			{
				if (IsTurn == value)
					return;
				Definition.IsTurn = value;
				UpdatePreview();
				NotifyPropertyChanged(nameof(IsTurn));
			}
		}

		public override bool IsValid()
		{
			var definition = Definition;
			return definition != null && IsPositive(definition.Thickness)
				&& !(definition.StartThickness?.Value < 0) && !(definition.EndThickness?.Value < 0);
		}
	}
}
