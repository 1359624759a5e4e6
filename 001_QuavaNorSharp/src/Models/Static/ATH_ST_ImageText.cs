using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Models.Static
{
	/// <summary>
	/// One item of an owner-drawn ComboBox (see ATH_ST_ComboBoxTool): an image with a text beside
	/// it, as high as the taller of the two.
	/// </summary>
	public class ATH_ST_ImageText
	{
		private const int _Gap = 4;

		public ATH_ST_ImageText(Image image, string text, Font font)
		{
			Image = image;
			Text = text ?? "";
			Font = font;
		}

		public Image Image { get; }

		public string Text { get; }

		public Font Font { get; }

		public void MeasureItem(MeasureItemEventArgs e)
		{
			var font = Font ?? SystemFonts.DefaultFont;
			var size = e.Graphics.MeasureString(Text, font);
			int imageWidth = Image?.Width ?? 0;
			int imageHeight = Image?.Height ?? 0;
			e.ItemHeight = System.Math.Max(imageHeight, (int)System.Math.Ceiling(size.Height)) + _Gap;
			e.ItemWidth = imageWidth + _Gap + (int)System.Math.Ceiling(size.Width);
		}

		public void DrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			var font = Font ?? e.Font;
			int x = e.Bounds.Left + _Gap / 2;
			if (Image != null)
			{
				e.Graphics.DrawImage(Image, x, e.Bounds.Top + (e.Bounds.Height - Image.Height) / 2, Image.Width, Image.Height);
				x += Image.Width + _Gap;
			}
			var size = e.Graphics.MeasureString(Text, font);
			using (var brush = new SolidBrush(e.ForeColor))
			{
				e.Graphics.DrawString(Text, font, brush, x, e.Bounds.Top + (e.Bounds.Height - size.Height) / 2);
			}
			e.DrawFocusRectangle();
		}
	}

	/// <summary>The calculation types ATH_Statik_Basistypen.createTyp builds; beam is the simple beam on two supports with a point load.</summary>
	public static class Basis_code
	{
		public const int beam = 2;
	}

	/// <summary>The load tables of ATH_STD_Statik.getRow: knormal the distributed loads, kTrapezFirst the trapezoid loads.</summary>
	public static class bend_colum_number
	{
		public const int knormal = 1;
		public const int kTrapezFirst = 2;
	}
}
