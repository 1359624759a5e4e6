namespace QuavaNorSharp.Models.BarBgr
{
    /// <summary>
    ///  Enum for the different generating types
    /// </summary>
    public enum GeneratingType
    {
        /// <summary>
        /// Whether positions are generated automatically or placed manually.
        /// </summary>
        Automatic,
        Manual
    }
}
