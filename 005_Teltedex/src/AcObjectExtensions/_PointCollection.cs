/*
 * Builds a new 2D polyline, not yet added to any database, from a Point3dCollection. It uses
 * elevation 0, zero widths and one zero bulge per vertex, so every segment is straight, and
 * _Closing decides whether the last vertex joins the first.
 */
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;

namespace AcObjectExtensions
{
    internal static class _PointCollection
    {
        internal static Polyline2d dtCreatePolyline2dBy(this Point3dCollection _PointCollection, Boolean _Closing)
        {
            DoubleCollection bulgeCollection = new DoubleCollection();

            foreach (Object val in _PointCollection)
            {
                Point3d p = (Point3d)val;
                bulgeCollection.Add(0);
            }

            return new Polyline2d(Poly2dType.SimplePoly, _PointCollection, 0, _Closing, 0, 0, bulgeCollection);
        }
    }
}
