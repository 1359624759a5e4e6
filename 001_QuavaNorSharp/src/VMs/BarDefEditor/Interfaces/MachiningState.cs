/*
 * Machining state of a part; Undefined comes first, so it is the default value.
 */
namespace QuavaNorSharp.VMs.BarDefEditor.Interfaces {

    public enum MachiningState {
        Undefined,
        None,
        IsMachining,
        IsNotch
    }
}
