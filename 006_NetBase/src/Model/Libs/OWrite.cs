namespace NetBase.Model.Libs
{
    /// <summary>
    /// options to overwrite objects in an existing library when loading
    /// </summary>
    public enum OWrite
    {
        /// <summary>
        /// The values are fixed for when they are stored. None is 3 and is not the default.
        /// </summary>
        No = 0,
        Yes = 1,
        All = 2,
        None = 3,
        Undefined = 4,
        // The names 002's library readers and BarDefEditorCmd give (missing here): the kernel asks
        // (allLib, as nothing stored), the drawing's definitions overwrite (onlyDwg, forceOverwrite),
        // the existing ones are kept (useExisting).
        allLib = Undefined,
        onlyDwg = All,
        forceOverwrite = All,
        useExisting = None,
    }
}
