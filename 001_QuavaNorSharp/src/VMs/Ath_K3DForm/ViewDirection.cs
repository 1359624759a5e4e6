/*
 * Nine view directions, named by their short codes as they stand.
 */
namespace QuavaNorSharp.VMs.Ath_K3DForm {

    public enum ViewDirection {
        SW,
        SO,
        NO,
        NW,
        N,
        S,
        O,
        W,
        P
    }
}
