/*
 * Library toolbar buttons from New to Delete, with None as the default value.
 */
namespace QuavaNorSharp.VMs.Libraries {

    public enum ToolBarButtonType {
        None,
        New,
        Load,
        Save,
        SaveAs,
        SelectObject,
        Rename,
        Delete
    }
}
