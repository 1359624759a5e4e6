using Cpl_Net;

namespace QuavaNorSharp.Models.Bar
{
    /// <summary>
    /// Side of a bar planar angle.
    /// </summary>
    public enum PlanarAngleSide
    {
        /// <summary>
        /// Bit flags, so Both equals 3 and a side can be tested with a bitwise AND.
        /// </summary>
        Left = 1,
        Right = 2,
        Both = Left | Right
    }
}
