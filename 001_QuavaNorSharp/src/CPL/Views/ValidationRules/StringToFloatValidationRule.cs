/*
 * Checks that a binding's text parses as a double and that the number meets Rule. Null is
 * accepted, and any parse or rule failure returns an error that names the rule.
 */
using System.Globalization;
using System.Windows.Controls;

namespace QuavaNorSharp.CPL.Views.ValidationRules
{
    internal class StringToFloatValidationRule : ValidationRule
    {
        public NumberValidationRules Rule { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if ((value == null)) return new ValidationResult(true, null);

            // This overload parses with the thread's current culture, so "1,5" reads as 1.5 under
            // a German culture. Empty text fails the parse.
            if (double.TryParse(value.ToString(), out var doubleValue))
            {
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
                    // NaN, entered as the culture's NaN symbol, passes this case because NaN != 0
                    // is true, while it fails both comparisons above.
                    case NumberValidationRules.NotZero:
                        if (doubleValue != 0)
                            return new ValidationResult(true, null);
                        break;
                    case NumberValidationRules.None:
                    default:
                        return new ValidationResult(true, null);
                }
            }

            return new ValidationResult(false, @"Can not validate " + value + " with the specified rule " + Rule + "!");
        }
    }
}
