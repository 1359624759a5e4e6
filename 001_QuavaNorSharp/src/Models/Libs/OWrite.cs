namespace QuavaNorSharp.Models.Libs {

    /// <summary>
    /// Answer to an overwrite prompt; All and None apply the answer to every later item.
    /// </summary>
    public enum OWrite {
        /// <summary>
        /// Override: No
        /// </summary>
        No = 0,

        /// <summary>
        /// Override: Yes
        /// </summary>
        Yes = 1,

        /// <summary>
        /// Override: All
        /// </summary>
        All = 2,

        /// <summary>
        /// Override: None
        /// </summary>
        None = 3,

        /// <summary>
        /// variable ist nicht an Override gebunden, Methodenparameter wählen
        /// </summary>
        Undefined = 4
    }
}
