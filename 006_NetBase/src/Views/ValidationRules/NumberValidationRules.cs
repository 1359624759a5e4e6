/*
 * Numeric checks a field can require; None = 0 is the default.
 */
namespace NetBase.Views.ValidationRules
{
    public enum NumberValidationRules
    {
        None = 0,
        GreaterThanZero = 1,
        NotNegative = 2,
        NotZero = 3
    }
}
