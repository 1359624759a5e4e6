using Cpl_Net;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using SendKeys = System.Windows.Forms.SendKeys;

namespace QuavaNorSharp.Controls
{
    /// <summary>
    /// Numeric and text input box. Text holds display units; m_Val holds the stored value, scaled
    /// by m_Scale for lengths and in radians for angles unless ANGLE_IN_DEG is set.
    /// </summary>
    public class WpfTextBox : TextBox
    {
        #region Constants

        /// <summary>
        /// Bit flags, combined with | and tested with &amp;, e.g. NO_EMPTY | NO_NEG == 0x0005.
        /// </summary>
        public const int NO_EMPTY = 0x0001;   // no empty values
        public const int NO_ZERO = 0x0002;   // no zero values
        public const int NO_NEG = 0x0004;   // no negative values
        public const int MIN_MAX = 0x0008;   // pass min - max values
        public const int KEYWORD = 0x0010;   // Keyword given
        public const int NO_ZERO_TRAIL = 0x0020;   // no trailing zero
        public const int AUTO_PREC = 0x0040;   // Leave the precision
        public const int ANGLE_IN_DEG = 0x0080;   // Angle in degree

        #endregion // End of Constants

        #region Members

        /// <summary>
        /// Defaults to kString, the first enum member, so until a type is set getVal returns false
        /// and setVal does nothing.
        /// </summary>
        private type m_Type;
        private wpfEditProp m_prop = new wpfEditProp();
        private int m_Flags;
        public bool valid;
        private bool _modified;
        private bool _hasUpdated;
        private bool _textBoxIsLoaded;
        private int m_Prec = 2;
        private lFormat m_Format = lFormat.kDecimal;
        private double m_Val;
        private double _min;
        private double _max;
        private double m_Scale = 1.0;

        #endregion // End of Members
        public WpfTextBox()
        {
            TextChanged += textChanged;
            Loaded += loaded;
            // Validation runs on leaving the field; Enter also ends up here through the simulated
            // Tab in keyPress.
            LostFocus += validateMe;
            KeyDown += keyPress;
            GotFocus += Focus;
        }

        private void textChanged(object sender, TextChangedEventArgs e)
        {
            // setVal sets Text, which raises TextChanged again; this guard stops that from
            // recursing.
            if (_hasUpdated) return;

            bool hasKeyboardFocus = ((WpfTextBox)sender).HasEffectiveKeyboardFocus;
            // Only text set from code, after loading and without keyboard focus, is reformatted,
            // so the user's typing is not rewritten while they type.
            if (_textBoxIsLoaded && !hasKeyboardFocus)
            {
                string text = ((WpfTextBox)sender).Text;
                if (text.Length > 0)
                {
                    // The text is parsed and converted to a stored value for setVal.
                    m_Val = toStored(Main.cplAtoF(text));
                    setVal(m_Val);
                }
            }
        }

        private void loaded(object sender, RoutedEventArgs e)
        {
            _textBoxIsLoaded = true;
            string text = ((WpfTextBox)sender).Text;
            if (text.Length > 0)
            {
                m_Val = toStored(Main.cplAtoF(text));
                setVal(m_Val);
            }
        }

        private double toStored(double d)
        {
            switch (m_Type)
            {
                case type.kFloat:
                    return d / m_Scale;
                case type.kAngle:
                    return ((m_Flags & ANGLE_IN_DEG) != 0) ? d : Main.gRad(d);
                default:
                    return d;
            }
        }

        #region Set flags and formats
        public type getEditType() => m_Type;

        public void setEditFlags(wpfEditProp prop)
        {
            m_Type = prop.type;
            m_Prec = prop.prec;
            m_Flags = prop.flag;
            m_Format = prop.format;
            // Reset before converting so repeated calls do not multiply the old factor into the
            // new one.
            m_Scale = 1.0;
            Main.acad_unit_cv(ref m_Scale, prop.baseUnits, prop.dispUnits);
        }

        public bool setEditFlags(AttributeMgr mgr, string clue)
        {
            int type = 0;
            wpfEditProp prop = new wpfEditProp();
            double min = 0.0;
            double max = 0.0;
            // On failure the control keeps its current settings.
            if (!mgr.get_edit_flags(clue, ref type, ref prop.prec, ref prop.flag, ref prop.baseUnits, ref prop.dispUnits, ref min, ref max))
                return false;
            prop.type = (type)type;
            setEditFlags(prop);
            // Bounds are stored only with MIN_MAX and are not reordered, unlike setMinMax.
            if ((prop.flag & MIN_MAX) > 0)
            {
                _min = min;
                _max = max;
            }
            return true;
        }
        /// <summary>
        /// Leaves format, scale and bounds unchanged.
        /// </summary>
        public void setEditFlags(type t, int prec, int flag)
        {
            m_Type = t;
            m_Prec = prec;
            m_Flags = flag;
        }

        public void setFormat(lFormat f) => m_Format = f;

        public bool setLUnits(lUnit baseUnits)
        {
            double value = 1.0;
            // m_Scale is kept as it was when the conversion fails.
            if (Main.acad_unit_cv(ref value, baseUnits))
            {
                m_Scale = value;
                return true;
            }
            return false;
        }
        public bool setLUnits(lUnit baseUnits, lUnit DispUnits)
        {
            double value = 1.0;
            if (Main.acad_unit_cv(ref value, baseUnits, DispUnits))
            {
                m_Scale = value;
                return true;
            }
            return false;
        }
        public void setMinMax(double min, double max)
        {
            m_Flags |= MIN_MAX;
            // Reversed bounds are ordered, e.g. (10, 2) gives 2..10.
            _min = Math.Min(min, max);
            _max = Math.Max(min, max);
        }
        #endregion // End of Set flags and formats

        #region Get and set values

        /// <summary>
        /// Returns the value of a type m_Type textbox.
        /// The textbox must have been created with a 
        /// type 'kFloat' or 'kAngle'.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool getVal(ref double val)
        {
            // val is left untouched for text boxes.
            if (m_Type == type.kString)
                return false;

            // Unchanged since focus: return the cached value without parsing the text again.
            if (_modified == false)
            {
                val = m_Val;
                return true;
            }

            double tmpVal = Main.cplAtoF(Text);
            switch (m_Type)
            {
                case type.kInt:
                    val = tmpVal;
                    break;
                case type.kFloat:
                    // Display to stored units, e.g. text "25" with m_Scale 10 gives 2.5.
                    val = tmpVal / m_Scale;
                    break;
                case type.kAngle:
                    // Typed angles are degrees; they are stored in radians unless ANGLE_IN_DEG is
                    // set.
                    val = ((m_Flags & ANGLE_IN_DEG) != 0) ? tmpVal : Main.gRad(tmpVal);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Returns the value of a type m_Type textbox.
        /// The textbox must have been created with a 
        /// type 'kINT'.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool getVal(ref int val)
        {
            if (m_Type == type.kString)
                return false;

            if (_modified == false)
            {
                // Truncates toward zero, e.g. 3.9 gives 3 and -3.9 gives -3. No scaling or angle
                // conversion is applied.
                val = (int)m_Val;
                return true;
            }
            val = (int)Main.cplAtoF(Text);
            return true;
        }

        /// <summary>
        /// Sets the value of a type m_Type textbox.
        /// The textbox must have been created with
        /// the corresponding type and no input check.
        /// </summary>
        /// <param name="d"></param>
        public void setVal(double d)
        {
            string s = "";
            switch (m_Type)
            {
                case type.kFloat:
                    // Stored to display units; m_Val keeps the unscaled value.
                    formatVal(ref s, d * m_Scale);
                    _hasUpdated = true;
                    Text = s;
                    _hasUpdated = false;
                    m_Val = d;
                    break;
                case type.kInt:
                case type.kAngle:
                    formatVal(ref s, d);
                    _hasUpdated = true;
                    Text = s;
                    _hasUpdated = false;
                    m_Val = d;
                    break;
            }
        }

        private void formatVal(ref string s, double d)
        {
            switch (m_Type)
            {
                case type.kInt:
                    // Truncates toward zero.
                    s = ((int)d).ToString();
                    break;
                case type.kFloat:
                    var prec = m_Prec;
                    var fmt = m_Format;
                    if ((m_Flags & AUTO_PREC) != 0)
                    {
                        /*
                         *	Precision depends on the actual length unit in AutoCAD
                         *	(Assumption: Calculated value is in 'mm')
                         */
                        prec = Main.precision(m_Prec, lUnit.NO_UNIT, fmt);
                    }
                    else
                    {
                        /* Precision depends on the initial length unit in AutoCAD
                         */
                        prec = Main.precision(m_Prec, lUnit.MM, fmt);
                    }

                    //
                    //	Prevent too long strings. In architectural and
                    //	fractional mode we'll use engineering or decimal
                    //	format if the abs(val) is too small.
                    //
                    switch (m_Format)
                    {
                        case lFormat.kArchitectural:
                            // Capping at 8 keeps 1 << prec at 256 or less.
                            prec = Math.Min(8, prec); // No more than 8 digits
                            // Nonzero values under one smallest fraction step switch format, e.g.
                            // with prec 3 the value 0.1 is under 1/8. Zero keeps its format.
                            if (Math.Abs(d) > 0.0 && Math.Abs(d) < 1.0 / (1 << prec))
                                fmt = lFormat.kEngineering;
                            break;
                        case lFormat.kFractional:
                            prec = Math.Min(8, prec); // No more than 8 digits
                            if (Math.Abs(d) > 0.0 && Math.Abs(d) < 1.0 / (1 << prec))
                                fmt = lFormat.kDecimal;
                            break;
                    }

                    Main.cplRtoS(ref s, d, fmt, prec);
                    break;
                case type.kAngle:
                    // Angles are always decimal with a degree sign.
                    Main.cplRtoS(ref s, ((m_Flags & ANGLE_IN_DEG) != 0) ? d : Main.gDeg(d), lFormat.kDecimal, m_Prec);
                    s += "°";
                    break;
            }
        }
        #endregion // End of Get and set values

        #region Validation

        /// <summary>
        /// Represents the invalidation process. If the
        /// textbox has been left without change we don't
        /// have to check the values again. The mouse control
        /// decides about the state of the m_Modified flag.
        /// </summary>
        private void Focus(object sender, EventArgs e)
        {
            // Caches the value shown on entry so a leave without changes needs no new check.
            _modified = false;
            string s = ((WpfTextBox)sender).Text;
            if (s.Length > 0)
                m_Val = toStored(Main.cplAtoF(s));
        }

        public bool isEmpty() => Text.Trim().Length == 0;

        /// <summary>
        /// Represents the input validation.
        /// Here we can check if the input value or
        /// text has a positive or negative sign,
        /// if the value is empty, is an zero value
        /// and for numerical values the precision
        /// value.
        /// </summary>
        public void validateMe(object sender, RoutedEventArgs e)
        {
            string s = ((WpfTextBox)sender).Text;
            double value = Main.cplAtoF(Text);
            formatVal(ref s, value);
            // Counts as changed when the re-formatted entry differs from the cached value's plain
            // string.
            _modified = s != m_Val.ToString();
            //
            // Only validate if user has changed something
            //
            if (!_modified) 
                return;

            // default
            this.valid = true;

            if (m_Type == type.kString)
            {
                if (((m_Flags & NO_EMPTY) != 0) && Text.Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show(
                        Main.msgGet("CPL022", "Eintragung notwendig"),
                        Main.msgGet("CPL001", "Fehler"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    valid = false;
                }
            }
            else
            {
                double val = 0.0;
                // val is in stored units, scaled or converted to radians, and all checks compare
                // that.
                getVal(ref val);

                if (((m_Flags & NO_EMPTY) != 0) && isEmpty())
                {
                    System.Windows.Forms.MessageBox.Show(
                        Main.msgGet("CPL022", "Eintragung notwendig"),
                        Main.msgGet("CPL001", "Fehler"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    valid = false;
                }
                else if (((m_Flags & NO_ZERO) != 0) && val == 0.0)
                {
                    System.Windows.Forms.MessageBox.Show(
                        Main.msgGet("CPL023", "Wert darf nicht Null sein"),
                        Main.msgGet("CPL001", "Fehler"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    valid = false;
                }
                else if (((m_Flags & NO_NEG) != 0) && val < 0.0)
                {
                    System.Windows.Forms.MessageBox.Show(
                        Main.msgGet("CPL024", "Wert darf nicht negativ sein"),
                        Main.msgGet("CPL001", "Fehler"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    valid = false;
                }
                else if (((m_Flags & MIN_MAX) != 0) && val < _min)
                {
                  string msg = "";
                  formatVal(ref msg, _min);
                  System.Windows.Forms.MessageBox.Show(
                    Main.msgGet("CPL_MFC_0001", "Wert darf nicht kleiner sein als") + " " + msg,
                    Main.msgGet("CPL001", "Fehler"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                  valid = false;
                }
                else if (((m_Flags & MIN_MAX) != 0) && val > _max)
                {
                  string msg = "";
                  formatVal(ref msg, _max);
                  System.Windows.Forms.MessageBox.Show(
                    Main.msgGet("CPL_MFC_0002", "Wert darf nicht größer sein als") + " " + msg,
                    Main.msgGet("CPL001", "Fehler"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                  valid = false;
                }

                if (valid)
                {
                    // An optional field left empty stays empty instead of being rewritten as zero.
                    if (((m_Flags & NO_EMPTY) != 0) || !isEmpty())
                        setVal(val);
                    Tag = val;
                }
                else
                {
                    // A rejected entry is replaced by the previous value.
                    setVal(m_Val);
                    Tag = m_Val;
                }
            }

            if (!valid)
            {
                // Prevent other handlers from execution. We still are in
                // the LOST_FOCUS event for this control!
                if (e != null)
                    e.Handled = true;

                // Cleared so getVal returns the restored m_Val.
                _modified = false;
                return;
            }

            // Kept set so getVal reads the accepted text.
            _modified = true;
        }
        private void keyPress(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) 
            {
                e.Handled = true;
                //
                // Mark the event as HANDLED. In theory this is not necessary
                // because a simulated TAB key is used here which generates
                // the LOST_FOCUS event in which the text is validated. In
                // practice the event handler for the ENTER key still gets
                // executed probably because the the keyboard focus has
                // been gone before the validation was done.
                //
                SendKeys.Send("\t");
            } 
            else if (e.Key == Key.Escape)
            {
                // Escape is swallowed so it does not reach other handlers.
                e.Handled = true;
            }
        }
        public enum type { kString, kInt, kFloat, kAngle } /* Value type			 */
        #endregion
    }
}
