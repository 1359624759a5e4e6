/*
 * Serves named images as static properties, each built from a manifest resource of this assembly
 * by file name. Icon properties go through ReadIcon, which adds ".ico", and Bitmap properties go
 * through ReadBitmap, which adds ".png". Both use Read, which adds the shared prefix. Each
 * property is computed on every access, so nothing is cached and every get returns a new object.
 */
using System.Drawing;
using System.IO;

namespace NetBase.Properties
{
	/// <summary>
	/// The images NetBase and its callers name, read from the files embedded from
	/// Properties/Images (blank placeholders): icons from .ico, bitmaps from .png.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public static class Resources
	{
		/// <summary>
		/// nameof gives the literal text "ATHENA", so the resource read is
		/// "NetBase.Properties.Images.ATHENA.ico".
		/// </summary>
		public static Icon ATHENA => ReadIcon(nameof(ATHENA));

		/// <summary>
		/// This takes the name of the lower-case property, so NorsaDex and norsadex read the same
		/// "norsadex.ico" resource and give the same image.
		/// </summary>
		public static Icon NorsaDex => ReadIcon(nameof(norsadex));

		public static Icon norsadex => ReadIcon(nameof(norsadex));

		public static Icon eldador_cad => ReadIcon(nameof(eldador_cad));

		public static Icon cad_plan => ReadIcon(nameof(cad_plan));

		public static Icon warning => ReadIcon(nameof(warning));

		public static Icon Catalogue => ReadIcon(nameof(Catalogue));

		public static Icon StatusAlert => ReadIcon(nameof(StatusAlert));

		public static Icon StatusCriticalError => ReadIcon(nameof(StatusCriticalError));

		public static Icon StatusHelp => ReadIcon(nameof(StatusHelp));

		public static Icon StatusInformation => ReadIcon(nameof(StatusInformation));

		public static Icon StatusWarning => ReadIcon(nameof(StatusWarning));

		/// <summary>
		/// The bitmap properties use the same naming scheme with ".png". For example, Banister
		/// reads "NetBase.Properties.Images.Banister.png".
		/// </summary>
		public static Bitmap Banister => ReadBitmap(nameof(Banister));

		public static Bitmap Bar => ReadBitmap(nameof(Bar));

		public static Bitmap Bgr => ReadBitmap(nameof(Bgr));

		public static Bitmap BgrCode => ReadBitmap(nameof(BgrCode));

		public static Bitmap CSheet => ReadBitmap(nameof(CSheet));

		public static Bitmap Cssym => ReadBitmap(nameof(Cssym));

		public static Bitmap Din => ReadBitmap(nameof(Din));

		public static Bitmap Drill => ReadBitmap(nameof(Drill));

		public static Bitmap DwgIcon => ReadBitmap(nameof(DwgIcon));

		public static Bitmap Edge => ReadBitmap(nameof(Edge));

		public static Bitmap Elem => ReadBitmap(nameof(Elem));

		public static Bitmap Esheet => ReadBitmap(nameof(Esheet));

		public static Bitmap Extr => ReadBitmap(nameof(Extr));

		public static Bitmap Front => ReadBitmap(nameof(Front));

		public static Bitmap Fsheet => ReadBitmap(nameof(Fsheet));

		public static Bitmap Gasket => ReadBitmap(nameof(Gasket));

		public static Bitmap Grid => ReadBitmap(nameof(Grid));

		public static Bitmap Hole => ReadBitmap(nameof(Hole));

		public static Bitmap Insulation => ReadBitmap(nameof(Insulation));

		public static Bitmap Join => ReadBitmap(nameof(Join));

		public static Bitmap Ldr => ReadBitmap(nameof(Ldr));

		public static Bitmap Membrane => ReadBitmap(nameof(Membrane));

		public static Bitmap OLBXIcon => ReadBitmap(nameof(OLBXIcon));

		public static Bitmap Panel => ReadBitmap(nameof(Panel));

		public static Bitmap Pipe => ReadBitmap(nameof(Pipe));

		public static Bitmap Raster => ReadBitmap(nameof(Raster));

		public static Bitmap Region => ReadBitmap(nameof(Region));

		public static Bitmap Scord => ReadBitmap(nameof(Scord));

		public static Bitmap Seal => ReadBitmap(nameof(Seal));

		public static Bitmap Sealtape => ReadBitmap(nameof(Sealtape));

		public static Bitmap Semifinishedproduct => ReadBitmap(nameof(Semifinishedproduct));

		public static Bitmap Sheet => ReadBitmap(nameof(Sheet));

		public static Bitmap Shell => ReadBitmap(nameof(Shell));

		public static Bitmap Spacer => ReadBitmap(nameof(Spacer));

		public static Bitmap Stair => ReadBitmap(nameof(Stair));

		public static Bitmap Surface => ReadBitmap(nameof(Surface));

		public static Bitmap TJoin => ReadBitmap(nameof(TJoin));

		public static Bitmap Wall => ReadBitmap(nameof(Wall));

		public static Bitmap Weld => ReadBitmap(nameof(Weld));

		/// <summary>
		/// GetManifestResourceStream returns null when no resource has that exact, case-sensitive
		/// name. The name passed in must therefore match the embedded file's name and extension
		/// exactly.
		/// </summary>
		private static Stream Read(string file)
		{
			return typeof(Resources).Assembly.GetManifestResourceStream("NetBase.Properties.Images." + file);
		}

		private static Icon ReadIcon(string name)
		{
			// The stream is disposed as soon as the Icon has been constructed from it.
			using (var stream = Read(name + ".ico"))
				return new Icon(stream);
		}

		/// <summary>
		/// Every call decodes the PNG again and returns a separate Bitmap.
		/// </summary>
		private static Bitmap ReadBitmap(string name)
		{
			// A bitmap needs its stream while it lives, so a copy is returned.
			using (var stream = Read(name + ".png"))
			using (var bitmap = new Bitmap(stream))
				return new Bitmap(bitmap);
		}
	}
}
