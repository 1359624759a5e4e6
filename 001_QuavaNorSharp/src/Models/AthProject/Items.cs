using System.Drawing;
using Cpl_Net;
using NetBase.GdxFolder;

// The position types the factory creates that hold nothing beyond their base: they keep the
// base's label bits and give their own preview.
namespace QuavaNorSharp.Models.AthProject
{
	/// <summary>Banister position (BANISTER).</summary>
	public class Banister : Item
	{
		public Banister(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}

	/// <summary>Building group position (BGR).</summary>
	public class Bgr : Item
	{
		public Bgr(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}

	/// <summary>Block leader position (BLK_LDR); its solid is always bound.</summary>
	public class Block : Item
	{
		public Block(Ename build) : base(build, true)
		{
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}

	/// <summary>Norm profile bar (DIN type with a bar stack).</summary>
	public class DinBar : Linear
	{
		public DinBar(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}

	/// <summary>Norm piece (DIN type with a piece stack).</summary>
	public class DinPiece : Item
	{
		public DinPiece(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}

	/// <summary>Drill position (DRILL).</summary>
	public class Drill : Item
	{
		public Drill(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}

	/// <summary>Extrusion position (EXTR).</summary>
	public class Extrusion : Item
	{
		public Extrusion(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}

	/// <summary>Hollow chamber profile position (HLBZ).</summary>
	public class Hlbz : Linear
	{
		public Hlbz(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}

	/// <summary>Base of the norm-profile positions (region, spacer, gasket) that are measured by length.</summary>
	public abstract class NormBar : Linear
	{
		protected NormBar(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}
	}
}
