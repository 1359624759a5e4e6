/*
 * Lists ten view directions; SouthWest is zero and so the default value.
 */
namespace QuavaNorSharp.CPL.VMs
{
    public enum ViewDirection
    {
        SouthWest,
        SouthEast,
        NorthEast,
        NorthWest,
        FrontView,
        RearView,
        SideViewLeft,
        SideViewRight,
        TopView,
        BottomView,
    }
}
