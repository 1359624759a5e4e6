/*
 * Shows the parameters of a Revit parameter XML file as a list of RevitItem rows. The constructor
 * takes the folder and filename holder and makes its XmlFilename the active element. It then reads
 * the parsed parameters through CurrentXMLParams and wraps each one with its name, type, value and
 * unit. CurrentXMLParams is built again from the active filename on every read.
 */
using System.Collections.ObjectModel;
using QuavaNorSharp.Models.BimExport;
using NetBase.VMs;

namespace QuavaNorSharp.VMs.BIMExport
{
    /// <inheritdoc />
    public class RevitFamilyExportVM : BaseVM
    {
        #region Fields

        private RevitExportParameterData _RevitExportParameterData;
        private string _ActiveElement = string.Empty;

        #endregion

        #region Properties


        /// <inheritdoc />
        public ObservableCollection<RevitItem> RevitDataItems { get; set; } = new ObservableCollection<RevitItem>();

        #endregion


        /// <inheritdoc />
        public RevitFamilyExportVM(RevitExportParameterData revitExportParameterData)
        {
            _RevitExportParameterData = revitExportParameterData;
            // True only with a holder whose XmlFilename is non-empty; the property has no setter,
            // so this stays fixed after construction.
            IsRevitImportable = (revitExportParameterData != null && !string.IsNullOrEmpty(revitExportParameterData.XmlFilename)) ? true : false;

            if (revitExportParameterData != null)
            {
                // Must come before the loop: CurrentXMLParams reads the file named by
                // _ActiveElement, which starts empty, and GetXMLParams skips reading for an empty
                // name.
                this.ActiveElement = revitExportParameterData.XmlFilename;
                // Each access to CurrentXMLParams builds and reads a fresh RevitXmlData, so the
                // parameter list is taken once here; the rows are filled only in the constructor.
                foreach (var item in this.CurrentXMLParams.parameterRevit)
                {
                    this.RevitDataItems.Add(new RevitItem(item, item.Name, item.Parametertype, item.revValue, item.revUnit));
                }

            }
        }

        /// <summary>
        /// Gets or sets the XML filename of the active element.
        /// </summary>
        public string ActiveElement
        {
            get
            {
                return _ActiveElement;
            }
            set
            {
                if (_ActiveElement != value)
                {
                    _ActiveElement = value;
                    NotifyPropertyChanged(nameof(ActiveElement));
                    // CurrentXMLParams has no field of its own and is derived from _ActiveElement,
                    // so bindings are told to fetch it again.
                    NotifyPropertyChanged(nameof(CurrentXMLParams));
                }
            }
        }

        /// <inheritdoc />
        public bool IsRevitImportable { get; }


        /// <summary>
        /// Gets the Revit XML data of the active element.
        /// </summary>
        public RevitXmlData CurrentXMLParams
        {
            get
            {
                return _RevitExportParameterData.GetXMLParams(_ActiveElement);
            }
        }
    }
}
