/*
 * WPF validation rule that accepts a value only when Library.IsNameValid approves it; a value that
 * is not a string is passed on as null.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

using NetBase.Model.Libs;

namespace QuavaNorSharp.Views.ValidationRules
{
    public class StringValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (!Library.IsNameValid(value as string))
            {
                return new ValidationResult(false, "Invalid name entry");
            }
            return new ValidationResult(true, "Valid entry");
        }
    }
}
