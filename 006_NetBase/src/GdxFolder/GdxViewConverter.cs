/*
 * Enumerations for a preview's view direction, its fixed named views, and its view or editor
 * display mode.
 */
namespace NetBase.GdxFolder
{
    public enum ViewDirection
    {
        /// <summary>
        /// Later members count up from 0 in declaration order, so reordering them changes their
        /// stored or cast integer values.
        /// </summary>
        SouthWest = 0,
        SouthEast,
        NorthEast,
        NorthWest,
        FrontView,
        RearView,
        SideViewLeft,
        SideViewRight,
        TopView,
        BottomView
    }

    public enum GdxView
    {
        Default = 0,
        N,
        E,
        S,
        W,
        SE,
        SW,
        NE,
        NW,
        U,
        NormViewLeft,
        NormViewTop,
        NormViewFront,
        NormView3D,
        NormViewRight,
        NormViewBottom,
        NormViewBack,
        NormViewUndefined,
        BarViewAxis,
        BarViewPrimitive,
        BarViewConstr,
        BarViewNorm,
        BarViewRect,
        BarViewBounds
    }

    public enum ViewType
    {
        None = 0,
        Standard,
        HiddenView,
        Raster,
        JoinLeft,
        JoinRight,
        Unwind,
        // The editors' view modes (shaded or wire preview, the editor's additional view).
        Shaded,
        Wire,
        AdditionalView
    }
}
