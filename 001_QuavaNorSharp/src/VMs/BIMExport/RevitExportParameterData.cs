using QuavaNorSharp.Models.BimExport;

namespace QuavaNorSharp.VMs.BIMExport
{
    /// <summary>
    /// Data to use by Revit BIM.
    /// </summary>
    public class RevitExportParameterData
    {
        /// <summary>
        /// Gets or sets the Revit parameter DB XML filename.
        /// </summary>
        public string XmlFilename { get; set; }

        /// <summary>
        /// Gets or sets the Revit parameter DB XML Folder path.
        /// </summary>
        public string Folder { get; set; }

        /// <summary>
        /// Gets the current Revit Xml contents as an object.
        /// </summary>
        /// <param name="xmlFilename">The current Filename.</param>
        /// <returns>Returns the Revit XML content as an object.</returns>
        public RevitXmlData GetXMLParams(string xmlFilename)
        {
            RevitXmlData revitParams = new RevitXmlData(this.Folder, xmlFilename);
            // Reading happens when the passed filename and either the folder or this object's
            // XmlFilename are non-empty.
            if ((!string.IsNullOrEmpty(this.Folder) || !string.IsNullOrEmpty(this.XmlFilename)) && !string.IsNullOrEmpty(xmlFilename))
            {
                revitParams.ReadXML();
            }

            return revitParams;
        }
    }
}
