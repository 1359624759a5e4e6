namespace  QuavaNorSharp.CPL.Views.Converters
{
    /// <summary>
    /// Units in which an angle can be displayed
    /// </summary>
    public enum AngleUnit
    {
        /// <summary>
        /// The unit applied when an angle value is converted for display.
        /// </summary>
        Degrees,
        Radians,
        Gradient,
    }
}
