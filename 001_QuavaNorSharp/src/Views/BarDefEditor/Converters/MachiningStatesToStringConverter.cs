/*
 * Maps a MachiningState value to display text for a WPF binding, each named member getting the
 * string Main.msgGet returns for its key and German wording; any other input gives an empty
 * string, and ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Cpl_Net;
using NetBase.Model.Bar;
using QuavaNorSharp.VMs.BarDefEditor.Interfaces;

namespace QuavaNorSharp.Views.BarDefEditor.Converters
{
    /// <summary>
    /// Konvertiert den NS "MachiningStates" in eine <see cref="string"/> Wert.
    /// </summary>
    internal class MachiningStatesToStringConverter : IValueConverter
    {
        /// <summary>
        /// Only value is read; MachiningState.IsNotch, for example, returns Main.msgGet's result
        /// for ATH_BAR_EDIT_STD_129 with "Klinkung".
        /// </summary>
        public object Convert(
            object value
            , Type targetType
            , object parameter
            , CultureInfo culture)
        { 
            // Null, or an object that is not a boxed MachiningState, returns an empty string here,
            // so the cast below cannot fail.
            if (!(value is MachiningState))
                return string
                    .Empty;
                
            switch ((MachiningState)value)
            {
                case MachiningState.None :
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_115"
                        , "Nein");

                case MachiningState.IsMachining:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_128"
                        , "Durchlaufend");

                case MachiningState.IsNotch:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_129"
                        , "Klinkung");

                // Undefined reuses key STD_016, as the ContourType and GlazingSide converters do.
                case MachiningState.Undefined:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_016"
                        , "Unterschiedlich");

                // Numeric values that match no named case return an empty string.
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
