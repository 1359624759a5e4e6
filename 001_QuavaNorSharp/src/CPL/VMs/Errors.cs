namespace  QuavaNorSharp.CPL.VMs
{
    /// <summary>
    /// Available items for errors
    /// </summary>
    public enum Errors
    {
        /// <summary>
        /// The three members are ordered from worst to valid.
        /// </summary>
        PathIsInvalid,
        PathDoesNotExist,
        PathIsValid
    }
}
