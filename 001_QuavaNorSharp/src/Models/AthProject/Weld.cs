/*
 * Defines an Item subtype's property bits, its type-description bits and fixed label lists, and
 * draws previews via GdxPreviewImage. Its labels lead with Subtype and Nennmass, since this enum
 * has no Bezeichnung, and no list depends on IsValid.
 */
using System.Collections.Generic;
using System.Drawing;
using NetBase.GdxFolder;
using Cpl_Net;
using NetBase.Model.General;

namespace QuavaNorSharp.Models.AthProject
{
	public class Weld : Item
	{
		/// <summary>
		/// Bit 0x8000, Bezeichnung in Region, Scord and Solid, is Subtype here, and 0x4 is
		/// Nennmass.
		/// </summary>
		private enum PropType
		{
			_NotUsed1       = 0x00000001,
			Material        = 0x00000002,
			Nennmass		= 0x00000004,
			Laenge			= 0x00000008,
			_NotUsed16      = 0x00000010,
			Position		= 0x00000020,
			Auftrag			= 0x00000040,
			_NotUsed128     = 0x00000080,
			_NotUsed256     = 0x00000100,
			Masseinheit		= 0x00000200,
			Praefix			= 0x00000400,
			Suffix			= 0x00000800,
			Einzeilig		= 0x00001000,
			Artikel			= 0x00002000,
			Anzahl			= 0x00004000,
			Subtype			= 0x00008000,
			Zweisprachig    = 0x00010000,
			Teilauftrag     = 0x00020000,
			Angebot			= 0x00040000,
			Gewicht			= 0x00080000,
			_NotUsed1048576	= 0x00100000,
			_NotUsed2097152 = 0x00200000,
			_NotUsed4194304 = 0x00400000,
			Gruppe          = 0x00800000,
			_NotUsed16777216 = 0x01000000,
			Zusatztext3		= 0x02000000,
			Zusatztext4		= 0x04000000,
			Zusatztext5		= 0x08000000,
			Zusatztext6		= 0x10000000
		}

		private static readonly int[] _TypePropBits = new int[]
		{
			(int)PropType.Nennmass,
			(int)PropType.Material,
			(int)PropType.Laenge,
			(int)PropType.Masseinheit,
			(int)PropType.Subtype,
			(int)PropType.Praefix,
			(int)PropType.Suffix,
			(int)PropType.Zusatztext3,
			(int)PropType.Zusatztext4,
			(int)PropType.Zusatztext5,
			(int)PropType.Zusatztext6
		};

		/// <summary>
		/// Summed: 0x20 + 0x4000 + 0x8000 + 0x4 + 0x8 = 0xC02C; the short list is 0x8000 + 0x4 =
		/// 0x8004. Subtype comes before Nennmass in both lists, an order that the sum alone does
		/// not record.
		/// </summary>
		private static readonly int[] _LabelBitsDefault = new int[]
		{
			(int)PropType.Position,
			(int)PropType.Anzahl,
			(int)PropType.Subtype,
			(int)PropType.Nennmass,
			(int)PropType.Laenge
		};

		private static readonly int[] _LabelBitsShort = new int[]
		{
			(int)PropType.Subtype,
			(int)PropType.Nennmass
		};

		public Weld(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}

		protected override int[] GetLabelBits()
		{
			return _LabelBitsDefault;
		}

		protected override IList<int> GetLabelBitsShort()
		{
			return _LabelBitsShort;
		}

		protected override IList<int> GetTypePropBits()
		{
			return _TypePropBits;
		}
	}
}
