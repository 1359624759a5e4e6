/*
 * Names number checks; None is zero, so default(NumberValidationRules) is None.
 */
namespace QuavaNorSharp.CPL.Views.ValidationRules
{
    public enum NumberValidationRules
    {
        None,
        GreaterThanZero,
        NotNegative,
        NotZero,
    }
}
