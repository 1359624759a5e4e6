using System.Collections.Generic;
using System.Drawing;
using Cpl_Net;
using NetBase.GdxFolder;

namespace QuavaNorSharp.Models.AthProject
{
	/// <summary>
	/// Edged sheet position (ESHEET): length, width and thickness (Planar) of the flat sheet, and the
	/// outer sizes once folded (FLEN, FWIDTH, FHEIGHT in the generic data).
	/// </summary>
	public class ESheet : Planar
	{
		private static readonly DataKey _KeyFLEN = new DataKey("FLEN");
		private static readonly DataKey _KeyFWIDTH = new DataKey("FWIDTH");
		private static readonly DataKey _KeyFHEIGHT = new DataKey("FHEIGHT");
		/// <summary>Position, Anzahl, Bezeichnung, Laenge, Breite, Dicke (as Sheet).</summary>
		private static readonly int[] _LabelBitsDefault = { 0x20, 0x4000, 0x1, 0x8, 0x10, 0x4 };
		private static readonly int[] _LabelBitsShort = { 0x1, 0x8, 0x10, 0x4 };
		private static readonly int[] _TypePropBits = { 0x1, 0x2, 0x4 };

		public ESheet(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public double LengthFolded { get; private set; } = -1.0;

		public double WidthFolded { get; private set; } = -1.0;

		public double HeightFolded { get; private set; } = -1.0;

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

		private static double Read(DataItem data, DataKey key)
		{
			double val = -1.0;
			return data != null && data.get(key, ref val) ? val : -1.0;
		}

		public override bool UpdateFrom(DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
		{
			if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef))
			{
				return false;
			}
			LengthFolded = Read(genOrig, _KeyFLEN);
			WidthFolded = Read(genOrig, _KeyFWIDTH);
			HeightFolded = Read(genOrig, _KeyFHEIGHT);
			return true;
		}
	}

	/// <summary>Insulation position (DM), measured by length and width like a foil.</summary>
	public class Insulation : Planar
	{
		/// <summary>Position, Anzahl, Bezeichnung, Flaeche.</summary>
		private static readonly int[] _LabelBitsDefault = { 0x20, 0x4000, 0x1, 0x100000 };
		private static readonly int[] _LabelBitsShort = { 0x1 };
		private static readonly int[] _TypePropBits = { 0x1, 0x2, 0x4 };

		public Insulation(Ename build, bool solidBinding) : base(build, solidBinding)
		{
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

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}

	/// <summary>
	/// Elevation position (ELEVATION): a whole elevation placed in the project; it may stand in
	/// one place of a group chain only (see RequesterImpl.CanMoveTo).
	/// </summary>
	public class Elevation : Item
	{
		public Elevation(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}

	/// <summary>An elevation element (LOGI_ELEM): an elevation record whose generic type is LOGI_ELEM.</summary>
	public class LogiElem : Elevation
	{
		public LogiElem(Ename build) : base(build, true)
		{
		}
	}
}
