/*
 * Ascending or descending order; None is the default value.
 */
namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs {

    public enum SortingTypes {
        None,
        Ascending,
        Descending
    }
}
