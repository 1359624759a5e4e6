/*
 * Copy or cut in the project browser; None is the default value.
 */
namespace QuavaNorSharp.VMs {

    internal enum ProjectBrowserCommand {
        None,
        Copy,
        Cut
    }
}
