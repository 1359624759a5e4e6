/*
 * Checks length input text against the document's current unit. For Millimeter and Inch, the text
 * passes if it parses as a number or in feet-inch form. Every other unit uses only the number
 * check.
 */
using System.Windows.Controls;
using System.Globalization;

using NetBase.VMs;
using NetBase.Views.ValidationRules;

namespace QuavaNorSharp.CPL.Views.ValidationRules
{
    class StringToLengthValidationRule : ValidationRule
    {
        private readonly StringToFloatValidationRule _FloatValidator = new StringToFloatValidationRule();
        private readonly StringToFeetInchValidationRule _FeetInchValidator = new StringToFeetInchValidationRule();

        public NumberValidationRules NumberRule { get; set; } = NumberValidationRules.NotNegative;

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Copied on every call, so a NumberRule changed after construction still reaches both
            // validators.
            _FloatValidator.Rule = NumberRule;
            _FeetInchValidator.Rule = NumberRule;

            switch (DocumentSettingsVM.Instance.Unit)
            {
                case Cpl_Net.lUnit.Millimeter:
                case Cpl_Net.lUnit.Inch:
                    ValidationResult r1 = ((ValidationRule)_FloatValidator).Validate(value, cultureInfo);
                    ValidationResult r2 = ((ValidationRule)_FeetInchValidator).Validate(value, cultureInfo);

                    // Both results are computed first; when neither passes, the feet-inch result
                    // and its error are returned.
                    if (r1.IsValid)
                        return r1;
                    else
                        return r2;

                default:
                    return ((ValidationRule)_FloatValidator).Validate(value, cultureInfo);
            }
        }
    }
}
