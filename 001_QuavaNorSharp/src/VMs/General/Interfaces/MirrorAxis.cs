/*
 * None, X, Y or XY mirroring, with Undefined first as the default value.
 */
namespace QuavaNorSharp.VMs.General.Interfaces {

    public enum MirrorAxis {
        Undefined,
        None,
        X,
        Y,
        XY
    }
}
