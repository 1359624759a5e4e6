using System.Collections.Generic;
using Cpl_Net;
using QuavaNorSharp.Models.AthProject.Interfaces;

namespace QuavaNorSharp.Models.AthProject
{
	/// <summary>
	/// A group of positions and groups (GROUP record): its EL list holds the children, and it
	/// carries position number and count like a position, the count multiplying its children's.
	/// </summary>
	public class Group : Node, IPositionable
	{
		private readonly Positionable _Position = new Positionable();

		public Group(Ename build) : base(build)
		{
		}

		public override string Label
		{
			get
			{
				var label = _LabelData == null ? "" : CreateLabel(_LabelData, _LabelBits, PosNumber, Count);
				return label.Length != 0 ? label : Name;
			}
		}

		/// <summary>Position, count and name.</summary>
		private static readonly int[] _LabelBits = { 0x20, 0x4000, 0x1 };

		public string PosNumber { get { return _Position.PosNumber; } set { _Position.PosNumber = value; NotifyPropertyChanged(Positionable.NameOfPosNumber); } }

		public string ItemNumber { get { return _Position.ItemNumber; } set { _Position.ItemNumber = value; NotifyPropertyChanged(Positionable.NameOfItemNumber); } }

		public uint Count { get { return _Position.Count; } set { _Position.Count = value; NotifyPropertyChanged(Positionable.NameOfCount); } }

		public double Weight { get { return _Position.Weight; } set { _Position.Weight = value; NotifyPropertyChanged(Positionable.NameOfWeight); } }

		public override bool UpdateFrom(DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
		{
			if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef))
			{
				return false;
			}
			_Position.UpdateFrom(xrOrig, genOrig ?? xrOrig, xrRef, genRef);
			Ename[] children = new Ename[] { };
			xrOrig.get(_KeyEL, ref children);
			ReadItems(children);
			return true;
		}
	}
}
