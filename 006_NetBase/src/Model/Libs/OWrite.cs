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
    }
}
