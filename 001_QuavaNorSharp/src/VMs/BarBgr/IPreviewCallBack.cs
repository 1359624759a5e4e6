/*
 * Preview callback; both flags default to false, so a bare call passes false twice.
 */
namespace QuavaNorSharp.VMs.BarBgr {

    public delegate void PreviewCallBack(bool updateRaster = false, bool updateBar = false);
}
