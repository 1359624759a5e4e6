/*
 * Whether projects are sorted before or after the other items.
 */
namespace QuavaNorSharp.VMs {

    public enum SortStrategyType {

        ProjectsFirst,

        ProjectsLast
    }
}
