/*
 * Wraps Entity.IntersectWith so that the intersection points of two entities come back as a new
 * collection, using the given Intersect mode.
 */
using frmsExtensions;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;

namespace AcObjectExtensions
{
    static class _Curve
    {
        internal static Point3dCollection dtIntersectWith(this Entity _Entity1, Entity _Entity2, Intersect _Wie)
        {
            Point3dCollection _p3dli = new Point3dCollection();
            // The two zeros are the graphics system markers for the two entities.
            _Entity1.IntersectWith(_Entity2, _Wie, _p3dli, 0, 0);
            return _p3dli;
        }//dt:intersectWith
    }//cls
}//ns
