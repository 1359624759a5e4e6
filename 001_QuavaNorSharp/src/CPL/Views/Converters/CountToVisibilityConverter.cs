using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace QuavaNorSharp.CPL.Views.Converters
{
    internal class CountToVisibilityConverter : IValueConverter
    {
        #region Properties

        /// <summary>
        /// Gets or sets the value that is returned by the <see cref="Convert"/> method
        /// when the specified integer value is equal to 1.
        /// </summary>
        /// <value>The specified integer value is equal to 1.</value>
        public Visibility EqualToOneValue { get; set; }

        /// <summary>
        /// Gets or sets the value that is returned by the <see cref="Convert"/> method
        /// when the specified integer value is greater than 1.
        /// </summary>
        /// <value>The specified integer value is greater than 1.</value>
        public Visibility GreaterThanOneValue { get; set; }

        /// <summary>
        /// Gets or sets the value that is returned by the <see cref="Convert"/> method
        /// when the specified value doesn't match any other case.
        /// This property is primarly used to provide the default <see cref="Visibility"/>.
        /// </summary>
        public Visibility ElseValue { get; set; }

        #endregion

        public CountToVisibilityConverter()
        {
            this.EqualToOneValue = Visibility.Visible;
            this.ElseValue = Visibility.Collapsed;
            this.GreaterThanOneValue = Visibility.Visible;
        }

        #region Implementation of IValueConverter

        /// <summary>
        /// Converts a specified integer value into a <see cref="Visibility"/>.
        /// </summary>
        /// <param name="value">The value, intended to be converted into a <see cref="Visibility"/>.</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-integer input parses to 0 and gives ElseValue, as do zero and negative counts; a
            // null value throws.
            int selectedItemCount = 0;

            int.TryParse(value.ToString(), out selectedItemCount);

            if (selectedItemCount == 1) { return this.EqualToOneValue; }

            else if (selectedItemCount > 1) { return this.GreaterThanOneValue; }

            else { return this.ElseValue; }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
