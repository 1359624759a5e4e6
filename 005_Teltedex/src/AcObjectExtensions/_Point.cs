/*
 * Projects a 3D point onto the XY plane by dropping its Z value.
 */
using Autodesk.AutoCAD.Geometry;

namespace AcObjectExtensions
{
    internal static class _Point
    {
        internal static Point2d dtToPoint2d(this Point3d _p)
        {
            return new Point2d(_p.X, _p.Y);
        }  
    }
}
