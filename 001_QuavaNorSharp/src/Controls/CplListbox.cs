/*
 * A list box that holds numbers already turned into display strings. setEditFlags or setFormat set
 * the type, precision and number format first. Insert then formats each value, through a plain
 * .NET pattern when the format is kDEC and through formatVal otherwise, and stores only the
 * string. AlignmentPoint runs afterwards on those strings: it switches to a monospaced font and
 * pads each item around its decimal point. AthListboxProp carries the settings into setEditFlags.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Cpl_Net;

namespace QuavaNorSharp.Controls
{
	public class CplListbox : ListBox
	{
		public enum type
		{
			kString,
			kFloat,
			kAngle,
			kInt
		};

		private type m_Type;
		private System.ComponentModel.IContainer components;
		private int m_Prec = 2;
		private lFormat m_Format = lFormat.kDEC;
		private double m_Scale = 1.0;

		public CplListbox()
		{
			InitializeComponent();
		}

		/// <summary>Fires the Paint event. Paints this control</summary>
		/// <param name='pe'>A [PaintEventArgs](http://msdn.microsoft.com/de-de/library/system.windows.forms.painteventargs.aspx) that contains the event data</param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		public void setEditFlags(AthListboxProp prop)
		{
			m_Type = prop.type;
			m_Prec = prop.prec;
			m_Format = prop.format;
			// m_Scale is reset to 1.0 before acad_unit_cv receives it by reference, so each call
			// starts from the same value.
			m_Scale = 1.0;
			Main.acad_unit_cv(ref m_Scale, prop.baseUnits, prop.dispUnits);
		}

		public void setFormat(lFormat f)
		{
			m_Format = f;
		}


		/// <summary>
		/// kString has no case, so s keeps whatever the caller passed in.
		/// </summary>
		private void formatVal(ref string s, double d)
		{
			switch (m_Type)
			{
				case type.kInt:
		   s = ((int)d).ToString();
					break;

				case type.kFloat:
					lFormat format = m_Format;
					int prec = Main.precision(m_Prec, lUnit.acad_metric, format);

					switch (format)
					{
						case lFormat.kENG:
							prec = Math.Min(8, prec);
							// A nonzero value below 1/2^prec falls back to kDEC. With prec 3 the
							// bound is 0.125, so 0.05 is written as a decimal. The cap at 8 keeps
							// the shift small.
							if (Math.Abs(d) > 0 && Math.Abs(d) < 1.0 / (1 << prec))
								format = lFormat.kDEC;
							break;

						case lFormat.kENG0:
							prec = Math.Min(8, prec);
							if (Math.Abs(d) > 0 && Math.Abs(d) < 1.0 / (1 << prec))
								format = lFormat.kDEC;
							break;
					}
					Main.cplRtoS(ref s, d, format, prec);
					break;

			case type.kAngle:
					Main.cplRtoS(ref s, Main.gDeg(d), lFormat.kDEC, m_Prec);
					s = s + '\u00B0';
					break;
			}
		}

		public void Insert(int index, object item, bool nullVisible)
		{
			string s = "";

			// For m_Prec 2 this builds {0:0.00} when nullVisible is set and {0:0.##} when it is
			// not; the second form drops trailing zeros. For formats other than kDEC, item must be
			// a boxed double because it is unboxed directly.
			string format = "{0:0.";
			for (int i = 0; i < m_Prec; i++)
                format += nullVisible ? "0" : "#";
			format += "}";
			if (m_Format == lFormat.kDEC)
				s = string.Format(format, item);
			else
				formatVal(ref s, (double)item);

			Items.Insert(index, s);
		}

		public void AlignmentPoint()
		{
			// Returns early, leaving the font and items untouched, when the insertion unit is
			// inches.
			if (Main.acad_insunit() == lUnit.acad_inch)
				return;

			string[] famName = { "Monospac821 BT", "Lucida Console", "Consolas", "Courier New" };
			System.Drawing.Text.InstalledFontCollection fontFam = new System.Drawing.Text.InstalledFontCollection();
			FontFamily[] fontFams = fontFam.Families;
			bool breaking = false;
			for (int i = 0; i < fontFams.Length; i++)
			{
				foreach (string s in famName)
				{
					if (fontFams[i].Name == s)
					{
						this.Font = new Font(fontFams[i].Name, 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
						breaking = true;
						break;
					}
				}
				if (breaking)
					break;
			}

			// A single item is left as it is. Each string is split at its first dot: the part
			// before is left-padded to 5 and the part after is right-padded to 5, so "12.5"
			// becomes "   12.5    ". Strings with no dot are only left-padded.
			if (Items.Count > 1)
			{ 
				for (int i = 0; i < Items.Count; i++)
				{
					var v = Items[i].ToString();

					int pos = v.IndexOf(".");
					string substringpt = "";

					if (pos == -1)
						v = v.PadLeft(5);
					else
					{
						string substring = v.Substring(0, pos);
						substringpt = v.Substring(pos + 1, v.Length - (pos + 1));
						v = substring.PadLeft(5) + "." + substringpt.PadRight(5);
					}

					Items[i] = v;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}

	public class AthListboxProp
	{
		public CplListbox.type type;
		public int prec = 2;
		public lFormat format = lFormat.kDEC;
		public lUnit baseUnits = lUnit.age_unknown;
		public lUnit dispUnits = lUnit.age_unknown;
		public AthListboxProp() { }

		public AthListboxProp(AthListboxProp prop)
		{
			type = prop.type;
			format = prop.format;
			baseUnits = prop.baseUnits;
			dispUnits = prop.dispUnits;
			prec = prop.prec;
		}
	}
}
