namespace QuavaNorSharp.Models.BarBgr
{
    //Public Enum for Different Type of Positioning ie start , end , interval
    public enum PositioningType
    {
        /// <summary>
        /// Where a generated element is positioned along the bar.
        /// </summary>
        Start,
        End,
        Node,
        Raster,
        FreeDistance,
        UserDefined,
        // The names the bar editor's ACAD view model gives: line start and end, the raster spread along
        // the bar, free distances from the line's middle and a point given directly.
        LineStart = Start,
        LineEnd = End,
        Distributed = Raster,
        LineMiddle = FreeDistance,
        DirectInsertionPoint = UserDefined
    }
}
