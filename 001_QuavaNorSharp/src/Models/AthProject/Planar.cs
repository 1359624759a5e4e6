using Cpl_Net;

namespace QuavaNorSharp.Models.AthProject
{
	/// <summary>A position measured by length and width (sheets, foils, insulation).</summary>
	public abstract class Planar : Linear
	{
		public const string NameOfWidth = "Width";
		public const string NameOfThickness = "Thickness";
		/// <summary>Thickness in the generic data, under the key panels use too.</summary>
		protected static readonly DataKey _KeyD = new DataKey("D");

		private double _Width = -1.0;

		protected Planar(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public double Width
		{
			get { return _Width; }
			set
			{
				if (_Width == value)
				{
					return;
				}
				var ops = Operations();
				if (ops != null && !ops.EditWidth(OrigId, value))
				{
					return;
				}
				SetWidth(value);
			}
		}

		protected void SetWidth(double value)
		{
			if (_Width != value)
			{
				_Width = value;
				NotifyPropertyChanged(NameOfWidth);
				NotifyPropertyChanged(NameOfArea);
			}
		}

		public double Thickness { get; private set; } = -1.0;

		/// <summary>Length times width once both are read, else the kernel's AREA.</summary>
		public override double Area => Length > 0 && Width > 0 ? Length * Width : base.Area;

		public override bool UpdateFrom(DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
		{
			if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef))
			{
				return false;
			}
			if (genOrig != null)
			{
				double val = -1.0;
				SetWidth(genOrig.get(KeyWidth, ref val) ? val : -1.0);
				val = -1.0;
				var thickness = genOrig.get(_KeyD, ref val) ? val : -1.0;
				if (Thickness != thickness)
				{
					Thickness = thickness;
					NotifyPropertyChanged(NameOfThickness);
				}
			}
			return true;
		}
	}
}
