/*
 * Named or unnamed save, with None as the default value.
 */
namespace QuavaNorSharp.VMs.Libraries {

    public enum LibSaveType {
        None,
        Named,
        Unnamed
    }
}
