using Cpl_Net;

namespace QuavaNorSharp.Models.AthProject
{
	/// <summary>
	/// A position measured by its length (bars, seals, tapes). The length is read from the
	/// generic data under KeyLength; a type that stores it under another key overrides KeyLength.
	/// Setting it edits the record through the operations given to TreeItem.Init.
	/// </summary>
	public abstract class Linear : Item
	{
		public const string NameOfLength = "Length";
		public const string NameOfArea = "Area";
		protected static readonly DataKey _KeyAREA = new DataKey("AREA");

		private double _Length = -1.0;
		private double _Area = -1.0;

		protected Linear(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		protected virtual DataKey KeyLength => _KeyLEN;

		protected virtual DataKey KeyWidth => _KeyWIDTH;

		public double Length
		{
			get { return _Length; }
			set
			{
				if (_Length == value)
				{
					return;
				}
				var ops = Operations();
				if (ops != null && !ops.EditLen(OrigId, value))
				{
					return;
				}
				SetLength(value);
			}
		}

		protected void SetLength(double value)
		{
			if (_Length != value)
			{
				_Length = value;
				NotifyPropertyChanged(NameOfLength);
				NotifyPropertyChanged(NameOfArea);
			}
		}

		/// <summary>The surface the kernel gives in the generic data (AREA); -1 while unread.</summary>
		public virtual double Area => _Area;

		public override bool UpdateFrom(DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
		{
			if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef))
			{
				return false;
			}
			if (genOrig != null)
			{
				double val = -1.0;
				SetLength(genOrig.get(KeyLength, ref val) ? val : -1.0);
				val = -1.0;
				_Area = genOrig.get(_KeyAREA, ref val) ? val : -1.0;
			}
			return true;
		}
	}
}
