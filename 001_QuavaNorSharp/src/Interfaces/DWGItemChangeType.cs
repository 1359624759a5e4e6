namespace  QuavaNorSharp.Interfaces
{
    /// <summary>
    /// Available types of changes for PB Items in the DWG document.
    /// </summary>
    public enum DWGItemChangeType
    {
        /// <summary>
        /// Item has been changed
        /// </summary>
        ctChanged,
        /// <summary>
        /// Item has been deleted
        /// </summary>        
        ctDeleted,
        /// <summary>
        /// Item has been restored
        /// </summary>
        ctRestored
    }
}
