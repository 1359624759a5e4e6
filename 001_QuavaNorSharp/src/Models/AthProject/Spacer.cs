/*
 * Gives a NormBar subtype its property bits, the bits for its type description and label lists
 * that depend on validity, with previews from GdxPreviewImage. Even its short label holds Breite
 * and Hoehe next to Bezeichnung.
 */
using System.Collections.Generic;
using System.Drawing;
using NetBase.GdxFolder;
using Cpl_Net;
using NetBase.Model.General;

namespace QuavaNorSharp.Models.AthProject
{
	public class Spacer : NormBar
	{
		/// <summary>
		/// Bezeichnung is 0x1, and Breite, Hoehe and Laenge take 0x4, 0x8 and 0x10. This is the
		/// same layout as Sealtape, although this class derives from NormBar.
		/// </summary>
		private enum PropType
		{
			Bezeichnung     = 0x00000001,
			Material		= 0x00000002,
			Breite			= 0x00000004,
			Hoehe			= 0x00000008,
			Laenge			= 0x00000010,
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
			_NotUsed32768   = 0x00008000,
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
			(int)PropType.Breite,
			(int)PropType.Hoehe,
			(int)PropType.Masseinheit,
			(int)PropType.Praefix,
			(int)PropType.Suffix,
			(int)PropType.Zusatztext3,
			(int)PropType.Zusatztext4,
			(int)PropType.Zusatztext5,
			(int)PropType.Zusatztext6
		};

		/// <summary>
		/// Summed: 0x20 + 0x4000 + 0x1 + 0x4 + 0x8 + 0x10 = 0x403D. The invalid list drops Laenge
		/// and gives 0x402D; the short list is 0x1 + 0x4 + 0x8 = 0xD.
		/// </summary>
		private static readonly int[] _LabelBitsDefault = new int[]
		{
			(int)PropType.Position,
			(int)PropType.Anzahl,
			(int)PropType.Bezeichnung,
			(int) PropType.Breite,
			(int) PropType.Hoehe,
			(int) PropType.Laenge
		};

		private static readonly int[] _LabelBitsInvalid = new int[]
		{
			(int)PropType.Position,
			(int)PropType.Anzahl,
			(int)PropType.Bezeichnung,
			(int) PropType.Breite,
			(int) PropType.Hoehe
		};

		private static readonly int[] _LabelBitsShort = new int[]
		{
			(int)PropType.Bezeichnung,
			(int)PropType.Breite,
			(int)PropType.Hoehe
		};

		public Spacer(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		/// <summary>
		/// IsValid is read on each call, so the label list follows the current state.
		/// </summary>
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
	}
}
