/*
 * Sort by display name or object type; None is the default value.
 */
namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs {

    public enum SortingCriterias {
        None,
        DisplayName,
        ObjectType
    }
}
