/*
 * No save, Save or SaveAs; None is the default value.
 */
namespace QuavaNorSharp.VMs.BarBgr {

    public enum SaveOptions {
        None,
        Save,
        SaveAs
    }
}
