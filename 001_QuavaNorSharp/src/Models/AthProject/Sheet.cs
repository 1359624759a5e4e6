/*
 * Models a Planar sheet item: its property bits and label lists, a preview, and an optional
 * edge-part record built during UpdateFrom. After the base update succeeds, UpdateFrom looks for a
 * BENDED data item on xrOrig and falls back to the data fetched for OrigId. It turns that data
 * into an EdgePartData holding an ORDER number and a parsed label. Assigning EdgePart raises a
 * change notification only when the reference differs.
 */
using System.Collections.Generic;
using System.Drawing;
using NetBase.GdxFolder;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using static Cpl_Net.Main;

namespace QuavaNorSharp.Models.AthProject
{
	public class Sheet : Planar
	{
		public class EdgePartData
		{
			/// <summary>
			/// Returns null for null data. Both strings start empty before being read from the
			/// LABEL and ORDER keys. A label that parses to zero entries is stored as null, so
			/// callers test Label for null rather than for emptiness.
			/// </summary>
			public static Sheet.EdgePartData Create(DataItem data)
			{
				if (data == null)
				{
					return null;
				}
				string labelText = string.Empty;
				data.get(DBItem._KeyLABEL, ref labelText);
				string itemNumber = string.Empty;
				data.get(Sheet._KeyOrder, ref itemNumber);
				NetBase.Model.General.Label label = NetBase.Model.General.Label.Parse(labelText);
				return new Sheet.EdgePartData(itemNumber, label.Count > 0 ? label : null);
			}

			public EdgePartData(string itemNumber, ILabel label)
			{
				this.ItemNumber = itemNumber;
				this.Label = label;
			}

			public string ItemNumber { get; }

			public ILabel Label { get; }
		}

		private enum PropType
		{
			Bezeichnung		= 0x00000001,
			Material		= 0x00000002,
			Dicke			= 0x00000004,
			Laenge			= 0x00000008,
			Breite			= 0x00000010,
			Position		= 0x00000020,
			Auftrag			= 0x00000040,
			_NotUsed128     = 0x00000080,
			_NotUsed256     = 0x00000100,
			Masseinheit		= 0x00000200,
			Praefix			= 0x00000400,
			Suffix			= 0x00000800,
			einzeilig		= 0x00001000,
			Artikel			= 0x00002000,
			Anzahl			= 0x00004000,
			Kantung		    = 0x00008000,
			zweisprachig    = 0x00010000,
			Teilauftrag     = 0x00020000,
			Angebot			= 0x00040000,
			Gewicht			= 0x00080000,
			Flaeche			= 0x00100000,
			Oberflaeche		= 0x00200000,
			Beschichtung	= 0x00400000,
			Gruppe			= 0x00800000,
			_NotUsed16777216 = 0x01000000,
			Zusatztext3		= 0x02000000,
			Zusatztext4		= 0x04000000,
			Zusatztext5		= 0x08000000,
			Zusatztext6		= 0x10000000
		}

		private static readonly int[] _TypePropBits = new int[]
		{
			(int)PropType.Bezeichnung,
			(int)PropType.Material,
			(int)PropType.Dicke,
			(int)PropType.Masseinheit,
			(int)PropType.Kantung,
			(int)PropType.Oberflaeche,
			(int)PropType.Beschichtung,
			(int)PropType.Praefix,
			(int)PropType.Suffix,
			(int)PropType.Zusatztext3,
			(int)PropType.Zusatztext4,
			(int)PropType.Zusatztext5,
			(int)PropType.Zusatztext6
		};

		/// <summary>
		/// Summed: 0x20 + 0x4000 + 0x1 + 0x8 + 0x10 + 0x4 = 0x403D. The invalid list drops Breite
		/// and gives 0x402D, and the short list gives 0x1D.
		/// </summary>
		private static readonly int[] _LabelBitsDefault = new int[]
		{
			(int)PropType.Position,
			(int)PropType.Anzahl,
			(int)PropType.Bezeichnung,
			(int)PropType.Laenge,
			(int)PropType.Breite,
			(int)PropType.Dicke
		};

		private static readonly int[] _LabelBitsInvalid = new int[]
		{
			(int)PropType.Position,
			(int)PropType.Anzahl,
			(int)PropType.Bezeichnung,
			(int)PropType.Laenge,
			(int)PropType.Dicke
		};

		private static readonly int[] _LabelBitsShort = new int[]
		{
			(int)PropType.Bezeichnung,
			(int)PropType.Laenge,
			(int)PropType.Breite,
			(int)PropType.Dicke
		};

		private EdgePartData _EdgePart;
		private static readonly DataKey _KeyOrder = new DataKey("ORDER");
		private static readonly DataKey _KeyBended = new DataKey("BENDED");

		public Sheet(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		/// <summary>
		/// The length lookup reads _KeyWIDTH and the width lookup below reads _KeyLEN, so changing
		/// either key changes which stored value each dimension shows.
		/// </summary>
		protected override DataKey KeyLength
		{
			get
			{
				return _KeyWIDTH;
			}
		}

		protected override DataKey KeyWidth
		{
			get
			{
				return _KeyLEN;
			}
		}

		public EdgePartData EdgePart
		{
			get
			{
				return _EdgePart;
			}
			set
			{
				// Compares references, so an equal but distinct EdgePartData still notifies, while
				// the same instance does not.
				if (_EdgePart != value)
				{
					_EdgePart = value;
					NotifyPropertyChanged("EdgePart");
				}
			}
		}

		protected override int[] GetLabelBits()
		{
			return IsValid ? _LabelBitsDefault : _LabelBitsInvalid;
		}

		protected override IList<int> GetLabelBitsShort()
		{
			return _LabelBitsShort;
		}

		protected override IList<int> GetTypePropBits()
		{
			return _TypePropBits;
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}

		public override bool UpdateFrom(DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
		{
			if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef))
			{
				return false;
			}

			// If xrOrig is null or has no BENDED item, the data for OrigId is used instead. If
			// that is null too, EdgePart becomes null.
			var dataItem = (xrOrig?.get(_KeyBended)) ?? objGenGet(xrObj(OrigId));

			EdgePart = EdgePartData.Create(dataItem);

			return true;
		}
	}
}
