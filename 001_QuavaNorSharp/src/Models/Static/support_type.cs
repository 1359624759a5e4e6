namespace QuavaNorSharp.Models.Static {
    /// <summary>
    /// specifies a support type when used in Load Snapshot
    /// </summary>
    public enum support_type {
        /// <summary>
        /// The values are fixed at 0 and 1; keep them stable.
        /// </summary>
        gelenkig = 0,                          
        fest = 1                           
    }
}
