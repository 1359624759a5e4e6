/*
 * Lists view identifiers; Default is zero, and N through W are one through four.
 */
namespace QuavaNorSharp
{
    public enum GdxView
    {
        Default,
        N, E, S, W,
        SE, SW, NE, NW,
        /// <summary>
        /// Implicit numbering after the eight compass members gives U the value nine.
        /// </summary>
        U,
        NormViewLeft,
        NormViewTop,
        NormViewFront,
        NormView3D,
        NormViewRight,
        NormViewBottom,
        NormViewBack,
        NormViewUndefined,
        BarViewAxis,
        BarViewPrimitive,
        BarViewConstr,
        BarViewNorm,
        BarViewRect,
        BarViewBounds,
    }
}
