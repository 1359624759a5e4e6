/*
 * Maps a length unit to its fixed abbreviation, such as "mm" or "ft". It accepts either an lUnit
 * value or anything whose text parses as one, and anything else yields "is not defined". The
 * abbreviations are literal strings and are not looked up through Main.msgGet.
 */
namespace QuavaNorSharp.CPL.Views.Converters
{
    using Cpl_Net;
    using System;
    using System.Globalization;
    using System.Windows.Data;

    internal class UnitLengthToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Stays as the result for null input, text that does not parse, and parsed values that
            // match no case below.
            string Result = "is not defined";

            // Parsing ignores case, so "clmm" becomes cLMM and gives "mm". Enum.TryParse also
            // accepts numeric text, so a boxed number converts as well, but a number that matches
            // none of the cases below still returns "is not defined".
            if (Enum.TryParse(value?.ToString(), true, out lUnit Unit))
            {
                switch (Unit)
                {
                    case lUnit.cLIN: Result = "in"; break;
                    case lUnit.cLFT: Result = "ft"; break;
                    case lUnit.cLMI: Result = "mi"; break;
                    case lUnit.cLMM: Result = "mm"; break;
                    case lUnit.cLCM: Result = "cm"; break;
                    case lUnit.cLME: Result = "m"; break;
                    case lUnit.cLKM: Result = "km"; break;
                    case lUnit.cLUIN: Result = "µin"; break;
                    case lUnit.cLMIL: Result = "mil"; break;
                    case lUnit.cLYA: Result = "yd"; break;
                    case lUnit.cLANG: Result = "Å"; break;
                    case lUnit.cLNM: Result = "nm"; break;
                    case lUnit.cLUM: Result = "µm"; break;
                    case lUnit.cLDM: Result = "dm"; break;
                    case lUnit.cLDAM: Result = "dam"; break;
                    case lUnit.cLHM: Result = "hm"; break;
                    case lUnit.cLGM: Result = "Gm"; break;
                    case lUnit.cLAE: Result = "AE"; break;
                    case lUnit.cLLJ: Result = "Lj"; break;
                    case lUnit.cLPC: Result = "pc"; break;
                    default: break;
                }
            }

            return Result;
        }

        /// <summary>
        /// Throws, so the converter can only be used for one-way display bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
