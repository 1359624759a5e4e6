/*
 * A change-notice delegate for a BIM attribute, and the export formats; None is -1, so the default
 * value is IFC.
 */
namespace NetBase.VMs.BIMExport
{
    public delegate void AttributeChangingHandler(BimAttributeVM sender, string propertyName, object newValue);
    public enum BimExportType
    {
        None = -1,
        IFC = 0,
        DWG = 1,
        RevitFamily = 2,
        RevitApp = 3
    }
}
