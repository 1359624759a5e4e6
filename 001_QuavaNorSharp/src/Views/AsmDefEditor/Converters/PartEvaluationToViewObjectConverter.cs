/*
 * Turns a PartEvaluation value from the view models into a combo-box view object labelled from a
 * Message. It follows the same shape as the component-operation converter: shared Message fields,
 * one case per member, and exceptions for anything else.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace QuavaNorSharp.Views.AsmDefEditor.Converters
{
    public class PartEvaluationToViewObjectConverter : IValueConverter
    {
        private static readonly Message _MessageSolidAndList = new Message("ATH_BGR_EDIT_STD_045", "Solid und Liste");
        private static readonly Message _MessageSolid = new Message("ATH_BGR_EDIT_STD_046", "nur Solid");
        private static readonly Message _MessageList = new Message("ATH_BGR_EDIT_STD_047", "nur Liste");
        private static readonly Message _MessageNone = new Message("ATH_BGR_EDIT_STD_048", "nicht generieren");
        /// <summary>
        /// Same key and text as _MessageDifferent in ComponentOperationsToViewObject.
        /// </summary>
        private static readonly Message _MessageDifferent = new Message("ATH_BGR_EDIT_STD_044", "Unterschiedlich");

        /// <summary>
        /// The string cast on each Message gives the item label; the PartEvaluation itself is
        /// passed as the last argument.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value is VMs.AsmDefEditor.PartEvaluation)
            {
                VMs.AsmDefEditor.PartEvaluation type = (VMs.AsmDefEditor.PartEvaluation)value;

                switch (type)
                {
                    case VMs.AsmDefEditor.PartEvaluation.List:
                        return new BRAVATEC.Views.CPLComboBoxViewObject((string)_MessageList, null, true, type);

                    case VMs.AsmDefEditor.PartEvaluation.Solid:
                        return new BRAVATEC.Views.CPLComboBoxViewObject((string)_MessageSolid, null, true, type);

                    case VMs.AsmDefEditor.PartEvaluation.SolidAndList:
                        return new BRAVATEC.Views.CPLComboBoxViewObject((string)_MessageSolidAndList, null, true, type);

                    case VMs.AsmDefEditor.PartEvaluation.None:
                        return new BRAVATEC.Views.CPLComboBoxViewObject((string)_MessageNone, null, true, type);

                    // Unknown alone passes false as the third argument, matching the Unknown case
                    // of the component-operation converter.
                    case VMs.AsmDefEditor.PartEvaluation.Unknown:
                        return new BRAVATEC.Views.CPLComboBoxViewObject((string)_MessageDifferent, null, false, type);

                    // Only enum values outside the five listed members reach this throw.
                    default:
                        throw new NotImplementedException();
                }
            }
            else
                throw new ArgumentException($"{nameof(value)} has to be of type {typeof(VMs.AsmDefEditor.PartEvaluation)}");
        }

        /// <summary>
        /// Writing back through this converter throws, so bindings must not push values to the
        /// source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
