namespace  QuavaNorSharp.CPL.VMs
{
    /// <summary>
    /// Type of the Toolbar Correlation ids
    /// </summary>
    public enum ToolBarButtonType
    {
        /// <summary>
        /// Identifies which toolbar command a button triggers.
        /// </summary>
        New,
        Load,
        Save,
        SaveAs,
        SelectObject,
        FavoriteSave,
        FavoriteLoad,
        Forward,
        Backward,
    }
}
