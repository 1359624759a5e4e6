/*
 * Maps a GlazingSide value to display text for a WPF binding, calling Main.msgGet with a message
 * key and German wording for each named member; anything else yields an empty string, and
 * ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Globalization;
using Cpl_Net;
using NetBase.Model.Bar;

namespace QuavaNorSharp.Views.BarDefEditor.Converters
{
    /// <summary>
    /// Konvertiert den NS "GlazingSide" in eine <see cref="string"/> Wert.
    /// </summary>
    internal class GlazingSideTypeToString : IValueConverter
    {
        /// <summary>
        /// Only value is read; GlazingSide.Left, for example, returns Main.msgGet's result for
        /// ATH_BAR_EDIT_STD_122 with "Links".
        /// </summary>
        public object Convert(
            object value
            , Type targetType
            , object parameter
            , CultureInfo culture)
        { 
            // Null, or an object that is not a boxed GlazingSide, returns an empty string before
            // the cast.
            if (!(value is GlazingSide))
                return string
                    .Empty;

            switch ((GlazingSide)value)
            {
                // None shares key STD_115 with MachiningState.None in the machining converter.
                case GlazingSide.None:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_115"
                        , "Nein");

                case GlazingSide.Left:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_122"
                        , "Links");

                case GlazingSide.Right:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_123"
                        , "Rechts");

                case GlazingSide.Undefined:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_016"
                        , "Unterschiedlich");
                // Numeric values that match no named case fall through to an empty string.
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(
            object value
            , Type targetType
            , object parameter
            , CultureInfo culture)
            => throw new NotImplementedException();
        }
}
