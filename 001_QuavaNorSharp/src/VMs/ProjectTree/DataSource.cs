/*
 * The two sources that project tree data can come from.
 */
namespace QuavaNorSharp.VMs.ProjectTree {

    public enum DataSource {
        ATHENA,
        LogiKal
    }
}
