/*
 * Use-mode actions from New to Projection, with None as the default value.
 */
namespace QuavaNorSharp.VMs.Libraries {

    public enum UseModeType {
        None,
        New,
        Assign,
        Detach,
        Refresh,
        InsertPart, // for io-elements
        Solid,
        Projection
    }
}
