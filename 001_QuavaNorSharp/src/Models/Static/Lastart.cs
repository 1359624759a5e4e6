namespace QuavaNorSharp.Models.Static {
    /// <summary>
    /// specifies the type of a "Belastung" when used in Load Snapshot
    /// </summary>
    public enum Lastart {
        /// <summary>
        /// Values are set explicitly; keep them stable if they are stored or exchanged.
        /// </summary>
        Nutzlast = 0,                       // live load
        Dauerlast = 1                     // permanent load
    }
}
