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
        UserDefined
    }
}
