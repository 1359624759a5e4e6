/*
 * Options for the library tree: view-model kinds, sort key, sort direction, and cut or copy of
 * definitions. Each starts with None = 0, the default.
 */
namespace NetBase.VMs.Libs.LibTreeVMs
{
    public enum MainVMTypes
    {
        None = 0,
        Use = 1,
        Edit = 2,
        Load = 3,
        Save = 4
    }

    public enum SortingCriterias
    {
        None = 0,
        DisplayName = 1,
        ObjectType = 2
    }

    public enum SortingTypes
    {
        None = 0,
        Ascending = 1,
        Descending = 2
    }
    public enum DefinitionCommands
    {
        None = 0,
        Cut = 1,
        Copy = 2
    }
}
