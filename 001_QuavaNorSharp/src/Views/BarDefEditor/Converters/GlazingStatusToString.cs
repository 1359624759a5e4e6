/*
 * Turns a GlazingStatus into a message for a WPF binding: Enabled and Disabled each get a status
 * sentence, and the three Contains members each get their own sentence. Every text is fetched
 * through Main.msgGet with a key and German wording, and any other input gives an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Cpl_Net;
using NetBase.Model.Bar;

namespace QuavaNorSharp.Views.BarDefEditor.Converters
{
    /// <summary>
    /// Konvertiert den NS "GlazingStatus" in eine <see cref="string"/> Wert.
    /// </summary>
    public class GlazingStatusToString : IValueConverter
    {
        /// <summary>
        /// Only value is read; ContainsNoInfill, for example, returns Main.msgGet's result for
        /// ATH_BAR_EDIT_STD_124.
        /// </summary>
        public object Convert(
            object value
            , Type targetType
            , object parameter
            , CultureInfo culture)
        { 
            // Null, or any object that is not a boxed GlazingStatus, gets an empty string and
            // never reaches the cast.
            if (!(value is GlazingStatus))
                return string
                    .Empty;

            switch ((GlazingStatus)value)
            {
                case GlazingStatus.Disabled:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_127"
                        , "Verglasung ist nicht eingerichtet");
                        
                case GlazingStatus.Enabled:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_006"
                        , "Verglasung ist eingerichtet");

                case GlazingStatus.ContainsNoInfill:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_124"
                        , "Keine Füllungsposition vorhanden");

                // The German wording is split into two literals joined with +, which together form
                // one constant string argument.
                case GlazingStatus.ContainsWrongPartType:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_126"
                        , "Die Baugruppe darf nur aus Referenzbauteilen " +
                          "oder Füllungspositionen bestehen");

                case GlazingStatus.ContainsNullVariant:
                    return Main
                        .msgGet(
                        "ATH_BAR_EDIT_STD_125"
                        , "Varianten dürfen nicht entfallen");
                // This switch has no Undefined case; any value not matched above returns an empty
                // string.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Writing back through this converter throws NotImplementedException.
        /// </summary>
        public object ConvertBack(
            object value
            , Type targetType
            , object parameter
            , CultureInfo culture)
            => throw new NotImplementedException();
        }
}
