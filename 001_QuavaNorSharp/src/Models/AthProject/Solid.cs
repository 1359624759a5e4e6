/*
 * Defines an Item subtype's property bits, the bits used for its type description, and one fixed
 * label list that ignores IsValid, with previews drawn by GdxPreviewImage. Its type description
 * includes Material and Flaeche but no size bits.
 */
using System.Collections.Generic;
using System.Drawing;
using NetBase.GdxFolder;
using Cpl_Net;
using NetBase.Model.General;

namespace QuavaNorSharp.Models.AthProject
{
	public class Solid : Item
	{
		/// <summary>
		/// Among the five lowest bits only Material (0x2) is a property here; 0x1, 0x4, 0x8 and
		/// 0x10 are reserved as _NotUsed.
		/// </summary>
		private enum PropType
		{
			_NotUsed1       = 0x00000001,
			Material		= 0x00000002,
			_NotUsed4       = 0x00000004,
			_NotUsed8       = 0x00000008,
			_NotUsed16      = 0x00000010,
			Position		= 0x00000020,
			Auftrag			= 0x00000040,
			_NotUsed128     = 0x00000080,
			_NotUsed256     = 0x00000100,
			_NotUsed512     = 0x00000200,
			Praefix			= 0x00000400,
			Suffix			= 0x00000800,
			einzeilig		= 0x00001000,
			Artikel			= 0x00002000,
			Anzahl			= 0x00004000,
			Bezeichnung     = 0x00008000,
			zweisprachig    = 0x00010000,
			Teilauftrag     = 0x00020000,
			Angebot			= 0x00040000,
			Gewicht			= 0x00080000,
			Flaeche			= 0x00100000,
			_NotUsed2097152	= 0x00200000,
			_NotUsed4194304	= 0x00400000,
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
			(int)PropType.Flaeche,
			(int)PropType.Praefix,
			(int)PropType.Suffix,
			(int)PropType.Zusatztext3,
			(int)PropType.Zusatztext4,
			(int)PropType.Zusatztext5,
			(int)PropType.Zusatztext6
		};

		/// <summary>
		/// Summed: 0x20 + 0x4000 + 0x8000 = 0xC020. The short list is Bezeichnung alone, 0x8000.
		/// </summary>
		private static readonly int[] _LabelBitsDefault = new int[]
		{
			(int)PropType.Position,
			(int)PropType.Anzahl,
			(int)PropType.Bezeichnung
		};

		private static readonly int[] _LabelBitsShort = new int[]
		{
			(int)PropType.Bezeichnung
		};

		public Solid(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		/// <summary>
		/// Returns the same list whatever the value of IsValid, unlike Region, Seal, Sheet and
		/// Spacer.
		/// </summary>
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

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}
}
