/*
 * Export targets; None is set to -1, so IFC is 0 and RevitApp is 3.
 */
namespace QuavaNorSharp.VMs.BIMExport {
    public enum BimExportType {
        None = -1,
        IFC,
        DWG,
        RevitFamily,
        RevitApp
    }
}
