/*
 * Formats a number for a text box and validates typed text, both driven by a binding parameter
 * such as "TYPE Float|FLAG 4|PREC 3". validate parses the parameter into _type, _flag and _prec
 * and also checks the text; formatVal and ConvertBack read those fields afterwards, so validate
 * must run first in each call. Convert remembers the shown value so that ConvertBack can fall back
 * to it when typed text fails a check. Because of this, one instance carries state from call to
 * call.
 */
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace QuavaNorSharp.CPL.Views.Converters
{
    public class TextboxConverter : IValueConverter
    {
        // Possible flags
        public const int NO_EMPTY      = 1;
        /// <summary>
        /// Flags are bits summed into the number after FLAG; for example, FLAG 6 sets NO_ZERO and
        /// NO_NEG.
        /// </summary>
        public const int NO_ZERO       = 2;
        public const int NO_NEG        = 4;
        public const int MIN_MAX       = 8;  // currently not supported
        public const int KEYWORD       = 16; // currently not supported
        public const int NO_ZERO_TRAIL = 32; // currently not supported
        /// <summary>
        /// validate ORs AUTO_PREC in whenever a FLAG entry is present.
        /// </summary>
        public const int AUTO_PREC     = 64;
        public const int ANGLE_IN_DEG  = 128;

        /// <summary>
        /// Text of the last value given to Convert; ConvertBack parses this instead of the user's
        /// input when validation fails.
        /// </summary>
        private object _oldValue = "";

        private string _type = "Float";
        private int    _prec = 2;
        private int    _flag = 0;

        /// <summary>
        /// Read once, when the converter is created.
        /// </summary>
        private lFormat _format    = Main.lunits();
        private lUnit   _baseUnits = (lUnit)(-1);
        private lUnit   _dispUnits = (lUnit)(-1);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                _oldValue = string.Empty;
                return null;
            }

            _oldValue = value.ToString();

            string s      = "";
            bool   isOkay = validate("1", parameter);   // reads the parameter settings; shown values are not rejected

            // When validation fails, s stays empty, so an empty string is shown.
            if (!isOkay)
                value = _oldValue;
            else
                formatVal(ref s, System.Convert.ToDouble(value));


            return s;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isOkay = validate(value, parameter);
            // Rejected input falls back to the last shown value. The degree-to-radian step applies
            // only to accepted Angle input, so 90 becomes 90·π/180 ≈ 1.5708.
            if (!isOkay)
                value = _oldValue;
            else if (_type == "Angle" && (_flag & ANGLE_IN_DEG) == 0)
                return System.Convert.ToDouble(Main.cplAtoF(value.ToString())) * Math.PI / 180.0;

            return Main.cplAtoF(value.ToString());
        }

        private bool validate(Object value, object parameter)
        {
            // The parameter must be a string. Entries are split on '|' and trimmed, so "TYPE
            // Float|FLAG 4|PREC 3" gives Float, 4 | 64 = 68, and 3.
            string[] strArr = ((string)parameter).Split('|');

            // Defaults are reset on every call so that an earlier parameter's settings don't
            // linger. Without a FLAG entry, _flag stays 0 and AUTO_PREC is off.
            _type = "Float";
            _flag = 0;
            _prec = 2;

            foreach (string str in strArr)
            {
                string s = str.Trim();

                if (s.StartsWith("TYPE"))
                {
                    _type = s.Replace("TYPE", "").Trim();
                }
                else if (s.StartsWith("FLAG"))
                {
                    _flag = System.Convert.ToInt32( s.Replace("FLAG", "").Trim());

                    // AUTO_PREC as Default 
                    _flag |= AUTO_PREC;
                }
                else if (s.StartsWith("PREC"))
                {
                    _prec = System.Convert.ToInt32( s.Replace("PREC", "").Trim());
                }
            }

            bool    isOkay = true;
            double? number = null;

            // Only FormatException is caught; in that case number stays null and a modal message
            // box is shown.
            try
            {
                number = Main.cplAtoF(value.ToString());
            }
            catch (FormatException)
            {
                System.Windows.Forms.MessageBox.Show("Die Eingabezeichenfolge hat das falsche Format", "Fehler",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                isOkay = false;
            }

            // These three checks form an else-if chain, so at most one of them reports. A null
            // number makes number == 0 and number < 0 false, so NO_ZERO and NO_NEG can't fire
            // after a failed parse.
            if ((_flag & NO_EMPTY) != 0 && value.ToString().Trim().Length == 0)
            {
                System.Windows.Forms.MessageBox.Show(Main.msgGet("CPL022", "Eintragung notwendig"), Main.msgGet("CPL001", "Fehler"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                isOkay = false;
            }
            else if ((_flag & NO_ZERO) != 0 && number == 0)
            {
                System.Windows.Forms.MessageBox.Show(Main.msgGet("CPL023", "Wert darf nicht Null sein"), Main.msgGet("CPL001", "Fehler"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                isOkay = false;
            }
            else if ((_flag & NO_NEG) != 0 && number < 0)
            {
                System.Windows.Forms.MessageBox.Show(Main.msgGet("CPL024", "Wert darf nicht negativ sein"), Main.msgGet("CPL001", "Fehler"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                isOkay = false;
            }

            return isOkay;
        }

        private void formatVal(ref string s, double d)
        {
            // Any other _type leaves s empty.
            switch (_type)
            {
                case "Int":
                    // The cast truncates toward zero: 2.9 gives "2" and -2.9 gives "-2".
                    s = ((int)d).ToString();
                    break;
                case "Float":
                {
                    int     prec = _prec;
                    lFormat form = _format;

                    if ((_flag & AUTO_PREC) != 0)
                        prec = Main.precision(_prec, (lUnit)(-1), form);
                    else
                        prec = Main.precision(_prec, lUnit.U_MILLIMETER, form);

                    switch (_format)
                    {
                        // do not use scientific units for imperial models (at least for now)
                        // 8 is the higest precision fo feet
                        case lFormat.LF_ARCHITECTURAL:
                            // Values below 1/2^prec switch format: with prec 4 the limit is 1/16 =
                            // 0.0625, so 0.03 is written in engineering form.
                            prec = Math.Min(8, prec);   // Limit to 8
                            if (Math.Abs(d) > 0 && Math.Abs(d) < 1.0 / (1 << prec))
                                form = lFormat.LF_ENGINEERING;
                            break;
                        case lFormat.LF_FRACTIONAL:
                            prec = Math.Min(8, prec);   // Limit to 8
                            if (Math.Abs(d) > 0 && Math.Abs(d) < 1.0 / (1 << prec))
                                form = lFormat.LF_DECIMAL;
                            break;
                    }
                    Main.cplRtoS(ref s, d, form, prec);
                }
                    break;
                case "Angle":
                    // Angles always use decimal form and the unadjusted _prec, and a degree sign
                    // is appended.
                    Main.cplRtoS(ref s, ((_flag & ANGLE_IN_DEG) != 0) ? d : Main.gDeg(d), lFormat.LF_DECIMAL, _prec);
                    s += "°";
                    break;
            }
        }
    }
}
