namespace  QuavaNorSharp.CPL.Views.Behaviors
{
    /// <summary>
    /// State of an edit behavior
    /// </summary>
    public enum EditState
    {
        /// <summary>
        /// Marks the step an edit behavior is in; None means idle.
        /// </summary>
        First,
        Second,
        None,
    }
}
