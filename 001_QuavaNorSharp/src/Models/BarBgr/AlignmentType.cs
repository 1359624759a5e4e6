/*
 * Placement modes along a line, where Start is zero and so the default.
 */
namespace QuavaNorSharp.Models.BarBgr
{
    public enum AlignmentType
    {
        Start,
        End,
        Middle,
        Centered,
        EqualSegments,
        DistanceLessThanNominalDistance,
        StartEndDistanceVariable
    }
}
