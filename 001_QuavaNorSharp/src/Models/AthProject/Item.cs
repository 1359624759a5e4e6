using System.Collections.Generic;
using System.Drawing;
using Cpl_Net;
using QuavaNorSharp.Models.AthProject.Interfaces;
using NetBase.GdxFolder;

namespace QuavaNorSharp.Models.AthProject
{
	/// <summary>
	/// A position of the project: a build record with position number, item number, count and
	/// weight (read by Positionable), material and the label bits of its type.
	/// </summary>
	public abstract class Item : TreeItem, IPositionable
	{
		protected static readonly DataKey _KeyMAT = new DataKey("MAT");
		protected static readonly DataKey _KeyASM = new DataKey("ASM");
		public const string NameOfMaterial = "Material";

		private readonly bool _SolidBinding;
		private readonly Positionable _Position = new Positionable();
		private string _Material = "";
		/// <summary>The generic data last read (of the original, for a reference).</summary>
		protected DataItem _GenData;

		protected Item(Ename build, bool solidBinding) : base(build)
		{
			_SolidBinding = solidBinding;
		}

		/// <summary>False only for pieces: their solid is not bound to the position.</summary>
		public bool SolidBinding => _SolidBinding;

		public string Material
		{
			get { return _Material; }
			set
			{
				if (_Material != value)
				{
					_Material = value;
					NotifyPropertyChanged(NameOfMaterial);
				}
			}
		}

		public string PosNumber
		{
			get { return _Position.PosNumber; }
			set
			{
				if (_Position.PosNumber != value)
				{
					_Position.PosNumber = value;
					NotifyPropertyChanged(Positionable.NameOfPosNumber);
				}
			}
		}

		public string ItemNumber
		{
			get { return _Position.ItemNumber; }
			set
			{
				if (_Position.ItemNumber != value)
				{
					_Position.ItemNumber = value;
					NotifyPropertyChanged(Positionable.NameOfItemNumber);
				}
			}
		}

		public uint Count
		{
			get { return _Position.Count; }
			set
			{
				if (_Position.Count != value)
				{
					_Position.Count = value;
					NotifyPropertyChanged(Positionable.NameOfCount);
				}
			}
		}

		public double Weight
		{
			get { return _Position.Weight; }
			set
			{
				if (_Position.Weight != value)
				{
					_Position.Weight = value;
					NotifyPropertyChanged(Positionable.NameOfWeight);
				}
			}
		}

		/// <summary>
		/// The tree side of a detach (the record was detached in the drawing): the item keeps no
		/// entities.
		/// </summary>
		public void Detach()
		{
			if (_Entities.Count == 0)
			{
				return;
			}
			_Entities.Clear();
			NotifyPropertyChanged(NameOfHasAttachment);
		}

		/// <summary>
		/// The entries of the generic data last read that hold a value (not a list), in their
		/// order; empty while nothing was read.
		/// </summary>
		public IEnumerable<ItemDataProp> DataProps
		{
			get
			{
				object[] keys = new object[0];
				if (_GenData == null || !_GenData.getKeyList(ref keys))
				{
					yield break;
				}
				foreach (var key in keys)
				{
					var entry = _GenData.get(key);
					string text = null;
					if (entry != null && !entry.isDir() && entry.get(null, ref text))
					{
						yield return new ItemDataProp(key.ToString(), text);
					}
				}
			}
		}

		/// <summary>True when the item's generic data list assembly parts (ASM).</summary>
		public bool ContainsAssembly()
		{
			return HasEntries(_GenData, _KeyASM);
		}

		protected static bool HasEntries(DataItem data, DataKey key)
		{
			object[] keys = new object[0];
			var list = data?.get(key);
			return list != null && list.getKeyList(ref keys) && keys.Length != 0;
		}

		/// <summary>Position (0x20), Anzahl (0x4000) and Bezeichnung (0x1), as in the types' PropType tables.</summary>
		private static readonly int[] _LabelBitsDefault = { 0x20, 0x4000, 0x1 };
		private static readonly int[] _LabelBitsShort = { 0x1 };
		/// <summary>Bezeichnung and Material.</summary>
		private static readonly int[] _TypePropBits = { 0x1, 0x2 };

		/// <summary>Label bits of the full label; each type with its own sizes overrides them.</summary>
		protected virtual int[] GetLabelBits()
		{
			return _LabelBitsDefault;
		}

		protected virtual IList<int> GetLabelBitsShort()
		{
			return _LabelBitsShort;
		}

		/// <summary>The bits of the type's own properties, in the order they are listed.</summary>
		protected virtual IList<int> GetTypePropBits()
		{
			return _TypePropBits;
		}

		public IList<int> TypePropBits => GetTypePropBits();

		public override string Label => CreateLabel(_LabelData, GetLabelBits(), PosNumber, Count);

		public string LabelShort => CreateLabel(_LabelData, GetLabelBitsShort(), PosNumber, Count);

		public virtual Bitmap GetPreview(PreviewOptions options)
		{
			return null;
		}

		public override bool UpdateFrom(DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
		{
			if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef))
			{
				return false;
			}
			_GenData = genOrig;
			var pos = new Positionable(_Position);
			pos.UpdateFrom(xrOrig, genOrig, xrRef, genRef);
			PosNumber = pos.PosNumber;
			ItemNumber = pos.ItemNumber;
			Count = pos.Count;
			Weight = pos.Weight;
			if (genOrig != null)
			{
				string mat = "";
				Material = genOrig.get(_KeyMAT, ref mat) ? mat : "";
			}
			return true;
		}
	}
}
