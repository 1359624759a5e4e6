namespace  QuavaNorSharp.CPL.Views
{
    /// <summary>
    /// Enum to specify TreeView creation mode ( Single Node or Multiple Node selection )
    /// </summary>
    public enum TreeViewSelectionMode { Multiple, Single }
}
