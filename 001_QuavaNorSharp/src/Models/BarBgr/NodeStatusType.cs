namespace QuavaNorSharp.Models.BarBgr
{
    /// <summary>
    /// Public Enum for Different Kind of status for each Item moved , deleted , changed segments
    /// </summary>
    public enum NodeStatusType
    {
        /// <summary>
        /// What to do with a node after a segment change.
        /// </summary>
        Ignore,
        Move,
        Remove,
        Segments
    }
}
