/*
 * Use, edit, load or save modes, with None as the default value.
 */
namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs {

    public enum MainVMTypes {
        None,
        Use,
        Edit,
        Load,
        Save
    }
}
