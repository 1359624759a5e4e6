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
            // The argument is not tested here. Reading happens when either the folder or this
            // object's XmlFilename is non-empty, and is skipped only when both are empty.
            if (!string.IsNullOrEmpty(this.Folder) || !string.IsNullOrEmpty(this.XmlFilename))
            {
                revitParams.ReadXML();
            }

            return revitParams;
        }
    }
}
