/*
 * Maps a ContourType value to display text for a WPF binding, taking each named member's text from
 * Main.msgGet with a message key and German wording; any other input yields an empty string, and
 * conversion back throws.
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
    /// Konvertiert den NS "ContourType" in eine <see cref="string"/> Wert.
    /// </summary>
    internal class ContourTypeToStringConverter : IValueConverter
    {
        /// <summary>
        /// Only value is read. Example: ContourType.Rectangle returns whatever Main.msgGet gives
        /// for ATH_BAR_EDIT_STD_119 with "Rechteck".
        /// </summary>
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        { 
            // Null, or anything that is not a boxed ContourType, stops here with an empty string
            // before it can reach the cast below.
            if (!(value is ContourType))
                return string
                    .Empty;
                
            switch ((ContourType)value)
            {
                case ContourType.Edit:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_116"
                        , "Bearbeiten...");

                case ContourType.None :
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_117"
                        , "Keine");
                
                case ContourType.Part:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_118"
                        , "Bauteil");

                case ContourType.Rectangle:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_119"
                        , "Rechteck");

                case ContourType.Select:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_120"
                        , "Auswählen...");

                // Undefined uses key STD_016, the same key the GlazingSide and MachiningState
                // converters use for their Undefined member.
                case ContourType.Undefined:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_016"
                        , "Unterschiedlich");

                case ContourType.UserDefined:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_121"
                        , "Benutzerdefiniert");
                // An integer cast to ContourType that matches no case above ends here with an
                // empty string.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Any binding that writes back through this converter gets a NotImplementedException.
        /// </summary>
        public object ConvertBack(
            object value
            , Type targetType
            , object parameter
            , CultureInfo culture)
            => throw new NotImplementedException();
    }
}
