/*
 * Left or right orientation, with Undefined as an explicit extra value.
 */
namespace QuavaNorSharp.VMs.Ath_K3DForm {
    public enum Orientation {
        Left,
        Right,
        Undefined
    }
}
