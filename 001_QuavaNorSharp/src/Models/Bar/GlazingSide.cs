namespace QuavaNorSharp.Models.Bar
{
    /// <summary>
    /// Enum for defining the glazing side
    /// </summary>
    public enum GlazingSide
    {
        /// <summary>
        /// Undefined differs from None, which states that there is no glazing side.
        /// </summary>
        None, Left, Right, Undefined
    }
}
