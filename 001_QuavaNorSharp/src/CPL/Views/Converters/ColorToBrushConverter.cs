using Cpl_Net;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using COLOR = System.Windows.Media.Color;
using Color = Cpl_Net.Color;

namespace QuavaNorSharp.CPL.Views.Converters
{
    public class ColorToBrushConverter : IValueConverter
    {
        /// <summary>
        /// This function translates a Cpl_Net.Color to a System.Windows.Media.SolidColorBrush to work with WPF.
        /// It is used with bindings to ColorPickers for example.
        /// </summary>
        /// <param name="value">The original color</param>
        /// <param name="targetType">Currently not in use</param>
        /// <param name="parameter">Currently not in use</param>
        /// <param name="culture">Currently not in use</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the bound value is not a Cpl_Net.Color.
            Color originalColor = (Color)value;

            // ByLayer and ByBlock carry no RGB of their own, so the colour of the layer held by a
            // new LeaderVM is used for display.
            if (originalColor.isByLayer() || originalColor.isByBlock())
            {
                VMs.LeaderVM leader = new VMs.LeaderVM();
                Main.layerColor(ref originalColor, leader.layer);
            }

            return new SolidColorBrush(COLOR.FromRgb(originalColor.Red, originalColor.Green, originalColor.Blue));
        }

        /// <summary>
        /// This function translates a System.Windows.Media.SolidColorBrush to a Cpl_Net.Color to work with CPL.
        /// It is used with bindings to ColorPickers for example.
        /// </summary>
        /// <param name="value">The original color</param>
        /// <param name="targetType">Currently not in use</param>
        /// <param name="parameter">Currently not in use</param>
        /// <param name="culture">Currently not in use</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only RGB is copied back, so ByLayer or ByBlock state and brush opacity are not
            // carried into the result.
            SolidColorBrush originalColor = (SolidColorBrush)value;

            return new Color() { Red = originalColor.Color.R, Green = originalColor.Color.G, Blue = originalColor.Color.B };
        }
    }
}
