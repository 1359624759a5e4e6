/*
 * Accepts feet-inch text for a WPF binding in two stages. The text must first match
 * FeetInchRegexPattern, and then Main.cplAtoF turns it into a double that Rule checks for sign or
 * zero. Null passes, while empty or unmatched text fails.
 */
using Cpl_Net;
using System.Globalization;
using System.Windows.Controls;

namespace QuavaNorSharp.CPL.Views.ValidationRules
{
    internal class StringToFeetInchValidationRule : ValidationRule
    {
        /// <summary>
        /// The ^ and $ anchors hold for the whole string: feet with an optional inch part, as the
        /// kernel writes them (1'-6", 1'-6 1/2", 1'-6.00"), or inches alone (6", 6 1/2", 1/2").
        /// </summary>
        private const string FeetInchRegexPattern = @"^-?(\d+'([-\s]?(\d+(\.\d+)?|(\d+\s)?\d+\/\d+)"")?|(\d+(\.\d+)?|(\d+\s)?\d+\/\d+)"")$";

        public NumberValidationRules Rule { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value == null) return new ValidationResult(true, null);

            var stringValue = value.ToString();

            // Example: 1'-6 1/2" matches the feet branch as 1', the separator -, the mixed
            // fraction 6 1/2 and the closing quote. Leading or trailing spaces make the match
            // fail, and so does a bare number with no foot or inch mark.
            if (System.Text.RegularExpressions.Regex.IsMatch(stringValue, FeetInchRegexPattern))
            {
                var doubleValue = Main.cplAtoF(stringValue);
                switch (Rule)
                {
                    case NumberValidationRules.GreaterThanZero:
                        if (doubleValue > 0)
                            return new ValidationResult(true, null);
                        break;
                    case NumberValidationRules.NotNegative:
                        if (doubleValue >= 0)
                            return new ValidationResult(true, null);
                        break;
                    case NumberValidationRules.NotZero:
                        if (doubleValue != 0)
                            return new ValidationResult(true, null);
                        break;
                    case NumberValidationRules.None:
                    default:
                        return new ValidationResult(true, null);
                }
            }

            // Text that fails the pattern and matched text that fails Rule both end here with the
            // same message.
            return new ValidationResult(false, @"Can not validate " + value + "!");
        }
    }
}
