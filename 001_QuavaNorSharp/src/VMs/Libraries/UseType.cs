/*
 * Object kinds that can be used, with None as the default value.
 */
namespace QuavaNorSharp.VMs.Libraries { // Use-Mode

    public enum UseType {
        None,
        BarUse,
        PanelUse,
        ElemUse,
        WallUse,
        RegionUse,
        BgrUse
    }
}
