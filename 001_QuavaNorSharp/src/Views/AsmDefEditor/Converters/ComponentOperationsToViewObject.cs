/*
 * Turns a ComponentOperation value into a combo-box view object labelled from a Message, for
 * one-way display only. Each known member picks one of five shared Message fields, and any other
 * input throws instead of falling back.
 */
using Cpl_Net;
using System;
using System.Windows.Data;

namespace QuavaNorSharp.Views.AsmDefEditor.Converters
{
    public class ComponentOperationsToViewObject : IValueConverter
    {
        /// <summary>
        /// Built once and shared by every Convert call; each holds a message key and a text.
        /// </summary>
        private static readonly Message _MessageNone = new Message("ATH_BGR_EDIT_STD_040", "Keine");
        private static readonly Message _MessageSubtraction = new Message("ATH_BGR_EDIT_STD_042", "Differenz");
        private static readonly Message _MessageIntersection = new Message("ATH_BGR_EDIT_STD_043", "Schnittmenge");
        private static readonly Message _MessageUnion = new Message("ATH_BGR_EDIT_STD_041", "Vereinigung");
        private static readonly Message _MessageDifferent = new Message("ATH_BGR_EDIT_STD_044", "Unterschiedlich");

        /// <summary>
        /// Each case casts its Message to string for the label and passes the operation itself as
        /// the last argument.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is NetBase.Model.Assembly.Interfaces.ComponentOperation)
            {
                NetBase.Model.Assembly.Interfaces.ComponentOperation operation = (NetBase.Model.Assembly.Interfaces.ComponentOperation)value;

                switch (operation)
                {
                    case NetBase.Model.Assembly.Interfaces.ComponentOperation.None:
                        return new BRAVATEC.Views.CPLComboBoxViewObject((string)_MessageNone, null, true, operation);

                    // Difference is labelled with the message stored in _MessageSubtraction.
                    case NetBase.Model.Assembly.Interfaces.ComponentOperation.Difference:
                        return new BRAVATEC.Views.CPLComboBoxViewObject((string)_MessageSubtraction, null, true, operation);

                    case NetBase.Model.Assembly.Interfaces.ComponentOperation.Intersection:
                        return new BRAVATEC.Views.CPLComboBoxViewObject((string)_MessageIntersection, null, true, operation);

                    case NetBase.Model.Assembly.Interfaces.ComponentOperation.Union:
                        return new BRAVATEC.Views.CPLComboBoxViewObject((string)_MessageUnion, null, true, operation);

                    // Unknown is the only case passing false as the third argument.
                    case NetBase.Model.Assembly.Interfaces.ComponentOperation.Unknown:
                        return new BRAVATEC.Views.CPLComboBoxViewObject((string)_MessageDifferent, null, false, operation);

                    // Reached only by enum values outside these five members.
                    default:
                        throw new NotImplementedException();
                }
            }
            else
                throw new ArgumentException($"{nameof(value)} has to be of type {typeof(NetBase.Model.Assembly.Interfaces.ComponentOperation)}");
        }

        /// <summary>
        /// Any binding that writes back through this converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
