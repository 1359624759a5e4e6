/*
 * Cut or copy of a definition, with None as the default value.
 */
namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs {

    public enum DefinitionCommands {
        None,
        Cut,
        Copy
    }
}
