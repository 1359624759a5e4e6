/*
 * A text box that edits one typed value (a string, integer, float or angle) and checks it when
 * focus leaves. The settings come from a setEditFlags overload, setLUnits and setMinMax, and
 * belong in place before setVal or getVal. setVal formats a value for display and caches it in
 * m_Val. getVal returns that cache until the user edits the text; after an edit it parses the text
 * and undoes the display scale. validateMe runs on Validating, applies the flag checks, and then
 * either reformats the accepted value or restores the cached one.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using System.ComponentModel;
using QuavaNorSharp.Properties;

namespace QuavaNorSharp.Controls
{
	public class cplTextBox : TextBox
	{
		public enum type
		{
			kString,
			kInt,
			kFloat,
			kAngle
		};

		/// <summary>
		/// Bits combined in m_Flags. validateMe tests NO_EMPTY, NO_ZERO, NO_NEG and MIN_MAX, and
		/// formatVal tests AUTO_PREC and ANGLE_IN_DEG.
		/// </summary>
		public const int NO_EMPTY       = 0x0001;
		public const int NO_ZERO        = 0x0002;
		public const int NO_NEG         = 0x0004;
		public const int MIN_MAX        = 0x0008;
		public const int KEYWORD        = 0x0010;
		public const int NO_ZERO_TRAIL  = 0x0020;
		public const int AUTO_PREC      = 0x0040;
		public const int ANGLE_IN_DEG   = 0x0080;

		/// <summary>
		/// Flag names the dialogs use, joined to the constants above. kPOS asks for a positive
		/// value (NO_NEG | NO_ZERO); the others name behaviour this box has anyway or does not
		/// check (negative values allowed, Enter moving on, expressions, fixed ranges), so they
		/// add no bit.
		/// </summary>
		public static class flag
		{
			public const int kPOS = NO_NEG | NO_ZERO;
			public const int kminus90_90 = 0;
			public const int kFINISH = 0;
			public const int kSendKeyEnter = 0;
		}

		public static class flags
		{
			/// <summary>
			/// These constants and those in EditFlags are zero, so OR-ing them into a flag value
			/// changes nothing.
			/// </summary>
			public const int kNeg = 0;
			public const int kEntRO = 0;
		}

		public static class EditFlags
		{
			public const int kExpression = 0;
			public const int kAngleIsAlignment = 0;
		}

		/// <summary>
		/// Set by validateMe: true after an edit passed every check, false after one failed.
		/// </summary>
		public bool valid = false;

		private type m_Type;
		private int m_Prec = 2;
		private int m_Flags;
		private lFormat m_Format = lFormat.kDEC;
		private double m_Scale = 1.0;
		/// <summary>
		/// The last accepted value in base units, before m_Scale is applied. getVal returns it
		/// while Modified is false.
		/// </summary>
		private double m_Val = 0;
		private double _min = 0;
		private double _max = 0;

		public cplTextBox()
		{
			// Clearing Modified on Enter makes getVal return m_Val until the user actually types.
			Validating += new CancelEventHandler(validateMe);
			KeyPress += new KeyPressEventHandler(keyPress);
			Enter += new EventHandler(Focus);
		}

		public type getEditType()
		{
			return m_Type;
		}

		public void setEditFlags(cplEditProp prop)
		{
			m_Type = prop.type;
			m_Prec = prop.prec;
			m_Flags = prop.flag;
			m_Format = prop.format;
			m_Scale = 1.0;
			Main.acad_unit_cv(ref m_Scale, prop.baseUnits, prop.dispUnits);
		}

		public bool setEditFlags(AttributeMgr mgr, string clue)
		{
			int t = 0;
			double min = 0.0;
			double max = 0.0;

			cplEditProp prop = new cplEditProp();

			// If the lookup fails, the method returns false and the box keeps its earlier
			// settings. The integer t is cast by position: 0 is kString, 1 kInt, 2 kFloat and 3
			// kAngle.
			if (!mgr.get_edit_flags(clue,
				ref t, ref prop.prec, ref prop.flag,
				ref prop.baseUnits, ref prop.dispUnits,
				ref min, ref max))
				return false;

			prop.type = (type) t;

			setEditFlags(prop);

			// The limits are taken only when the MIN_MAX bit came back set, and unlike in
			// setMinMax they are not reordered.
			if ((prop.flag & cplTextBox.MIN_MAX) > 0)
			{
				_min = min;
				_max = max;
			}

			return true;
		}

		public void setEditFlags(type t, int prec, int flag)
		{
			m_Type = t;
			m_Prec = prec;
			m_Flags = flag;
		}

		public void setFormat(lFormat f)
		{
			m_Format = f;
		}

		public bool setLUnits(lUnit baseUnits)
		{
			double scale = 1.0;

			// m_Scale changes only when the conversion reports success.
			if (Main.acad_unit_cv(ref scale, baseUnits))
			{
				m_Scale = scale;
				return true;
			}

			return false;
		}

		public bool setLUnits(lUnit baseUnits, lUnit DispUnits)
		{
			double scale = 1.0;

			if (Main.acad_unit_cv(ref scale, baseUnits, DispUnits))
			{
				m_Scale = scale;
				return true;
			}
			else
			{
				return false;
			}

		}

		public void setMinMax(double min, double max)
		{
			// The arguments may come in either order: setMinMax(10, 2) stores min 2 and max 10.
			m_Flags |= cplTextBox.MIN_MAX;
			_min = Math.Min(min, max);
			_max = Math.Max(min, max);
		}

		public bool getVal(ref double val)
		{
			// kString is the enum's zero value, so string boxes yield no number.
			if (m_Type == 0)
				return false;

			if (!Modified)
			{
				val = m_Val;
				return true;
			}

			double text_val = Main.cplAtoF(Text);

			switch (m_Type)
			{
				case type.kInt:
					val = text_val;
					break;

				case type.kFloat:
					// The text shows the value times m_Scale, so dividing undoes setVal. With
					// m_Scale 10, a text of 25 gives 2.5.
					val = text_val / m_Scale;
					break;

				case type.kAngle:
					// Without ANGLE_IN_DEG, the typed degrees are returned as radians.
					if ((m_Flags & ANGLE_IN_DEG) != 0)
						val = text_val;
					else
						val = Main.gRad(text_val);
					break;
			}

			return true;
		}

		public bool getVal(ref int val)
		{
			if (m_Type == 0)
				return false;

			if (!Modified)
			{
				val = (int)m_Val;
				return true;
			}

			double text_val = Main.cplAtoF(Text);
			// The cast truncates toward zero, so 3.9 gives 3 and -3.9 gives -3.
			val = (int)text_val;

			return true;
		}

		public void setVal(double d)
		{
			string s = "";

			// Only kFloat is scaled for display, while m_Val keeps the unscaled d. A kString box
			// is left unchanged.
			switch (m_Type)
			{
				case type.kFloat:
					formatVal(ref s, d * m_Scale);
					Text = s;
					m_Val = d;
					break;

				case type.kInt:
				case type.kAngle:
					formatVal(ref s, d);
					Text = s;
					m_Val = d;
					break;
			}
		}

		private void formatVal(ref string s, double d)
		{
			switch (m_Type)
			{
				case type.kInt:
					s = ((int)d).ToString();
					break;

				case type.kFloat:
					int prec = m_Prec;
					lFormat format = m_Format;

					// With AUTO_PREC, the precision lookup receives age_unknown instead of
					// acad_metric as its unit.
					if ((m_Flags & cplTextBox.AUTO_PREC) != 0)
						prec = Main.precision(m_Prec, lUnit.age_unknown, format);
					else
						prec = Main.precision(m_Prec, lUnit.acad_metric, format);

					switch (format)
					{
						case lFormat.kENG:
							prec = Math.Min(8, prec);
							// This is the same fallback as in the list box: with prec 4 the bound
							// is 0.0625, so 0.01 is written as kDEC.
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
					Main.cplRtoS(ref s,
						((m_Flags & ANGLE_IN_DEG) != 0) ? d : Main.gDeg(d),
						lFormat.kDEC, m_Prec);
					s = s + '\u00B0';
					break;
			}
		}

		private void Focus(object sender, EventArgs e)
		{
			Modified = false;
		}

		public bool isEmpty()
		{
			return Text.Trim().Length == 0;
		}

		public void validateMe(object sender, CancelEventArgs e)
		{
			
			// Untouched text is not checked, so entering and leaving the box without typing shows
			// no message.
			if (!Modified)
				return;

			valid = true;

			if (m_Type == type.kString)
			{
				if ((m_Flags & cplTextBox.NO_EMPTY) != 0)
				{
					// A string box counts spaces as content here, while number boxes use the
					// trimmed isEmpty test.
					if (Text.Length == 0)
					{
						MessageBox.Show(Main.msgGet("CPL022", "Eintragung notwendig")
							, Main.msgGet("CPL001", "Fehler")
							, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						valid = false;
					}
				}
			}
			else
			{
				double val = 0;
				getVal(ref val);

				// The checks run in this order, and only the first one that fails shows a message.
				// With limits 1 to 5, entering 7 reports the formatted 5.
				if ((m_Flags & NO_EMPTY) != 0 && isEmpty())
				{
					MessageBox.Show(Main.msgGet("CPL022", "Eintragung notwendig")
						, Main.msgGet("CPL001", "Fehler")
						, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					valid = false;
				}
				else if ((m_Flags & NO_ZERO) != 0 && val == 0)
				{
					MessageBox.Show(Main.msgGet("CPL023", "Wert darf nicht Null sein")
						, Main.msgGet("CPL001", "Fehler")
						, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					valid = false;
				}
				else if ((m_Flags & NO_NEG) != 0 && val < 0)
				{
					MessageBox.Show(Main.msgGet("CPL024", "Wert darf nicht negativ sein")
						, Main.msgGet("CPL001", "Fehler")
						, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					valid = false;
				}
				else if ((m_Flags & cplTextBox.MIN_MAX) != 0 && val < _min)
				{
					string s = "";
					formatVal(ref s, _min);
					MessageBox.Show(Main.msgGet("CPL_MFC_0001", "Wert darf nicht kleiner sein als") + " " + s, Main.msgGet("CPL001", "Fehler")
						, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					valid = false;
				}
				else if ((m_Flags & cplTextBox.MIN_MAX) != 0 && val > _max)
				{
					string s = "";
					formatVal(ref s, _max);
					MessageBox.Show(Main.msgGet("CPL_MFC_0002", "Wert darf nicht größer sein als") + " " + s, Main.msgGet("CPL001", "Fehler")
						, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					valid = false;
				}

				// An accepted value is reformatted through setVal. An empty box without NO_EMPTY
				// stays empty, and m_Val keeps its old value. A rejected value restores the text
				// of m_Val.
				if (valid)
				{
					if ((m_Flags & NO_EMPTY) != 0 || !isEmpty())
						setVal(val);
				}
				else
					setVal(m_Val);
			}

			if (!valid)
			{
				// The null check lets the method be called directly with a null argument.
				if (e != null)
				{
					e.Cancel = true;
				}

				// After a failure Modified is cleared, so getVal returns m_Val. After a passing
				// edit it stays true, so later getVal calls parse the text.
				Modified = false;
			}
			else
				Modified = true;

		}

		private void keyPress(object sender, KeyPressEventArgs e)
		{
			// Enter is swallowed and replaced by a Tab keystroke, which moves focus onward. Escape
			// (27) is swallowed with no other action.
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
				SendKeys.Send("\t");
			}
			else if (e.KeyChar == 27)
				e.Handled = true;
		}
	}

	public class cplEditProp
	{
		/// <summary>
		/// The settings bundle for setEditFlags. The AttributeMgr overload fills prec, flag and
		/// both units by reference.
		/// </summary>
		public cplTextBox.type type;
		public int prec = 2;
		public int flag = 0;
		public lFormat format = lFormat.kDEC;
		public lUnit baseUnits = lUnit.age_unknown;
		public lUnit dispUnits = lUnit.age_unknown;
		public cplEditProp() { }
	}

}
