// Stand-in for xBIM's geometry engine (Xbim.ModelGeometry.Scene.Xbim3DModelContext): for each product
// with a body of faceted breps, triangulates the breps' faces (outer bounds, by ear clipping in the
// face's plane) in the product's local coordinates and places them by the product's local placement
// chain. Other solid kinds (extrusions, mapped items …) give no shape here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xbim.Common.Geometry;
using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;

namespace Xbim.ModelGeometry.Scene
{
    public class Xbim3DModelContext
    {
        private readonly IfcStore model;
        private readonly List<XbimShapeInstance> instances = new List<XbimShapeInstance>();
        private readonly Dictionary<int, XbimShapeGeometry> geometries = new Dictionary<int, XbimShapeGeometry>();

        public Xbim3DModelContext(IfcStore model)
        {
            this.model = model;
        }

        /// <summary>
        /// Shapes are held only in this object's lists and are lost with it; xBIM's context writes
        /// them to the model's geometry store.
        /// </summary>
        public bool CreateContext()
        {
            instances.Clear();
            geometries.Clear();
            foreach (var product in model.Instances.OfType<IIfcProduct>())
            {
                var representation = product.Representation;
                if (representation == null)
                    continue;
                XbimMatrix3D placement = PlacementOf(product.ObjectPlacement);
                foreach (var rep in representation.Representations)
                {
                    // No openings are cut from a product's shape here; xBIM's context subtracts
                    // the openings that void an element.
                    foreach (var brep in rep.Items.OfType<IIfcFacetedBrep>())
                    {
                        if (!geometries.ContainsKey(brep.EntityLabel))
                            geometries[brep.EntityLabel] = new XbimShapeGeometry { ShapeData = Triangulate(brep), IfcShapeLabel = brep.EntityLabel };
                        instances.Add(new XbimShapeInstance
                        {
                            IfcProductLabel = product.EntityLabel,
                            IfcTypeId = product.ExpressType.TypeId,
                            ShapeGeometryLabel = brep.EntityLabel,
                            Transformation = placement
                        });
                    }
                }
            }
            return true;
        }

        public IEnumerable<XbimShapeInstance> ShapeInstancesOf(IIfcProduct product) =>
            instances.Where(i => i.IfcProductLabel == product.EntityLabel);

        public IXbimShapeGeometryData ShapeGeometry(XbimShapeInstance shapeInstance) => geometries[shapeInstance.ShapeGeometryLabel];

        private static XbimMatrix3D PlacementOf(IIfcObjectPlacement placement)
        {
            var result = XbimMatrix3D.Identity;
            var seen = new HashSet<int>();
            while (placement is IIfcLocalPlacement local && seen.Add(local.EntityLabel))
            {
                result = XbimMatrix3D.Multiply(result, AxisPlacement(local.RelativePlacement));
                placement = local.PlacementRelTo;
            }
            return result;
        }

        private static XbimMatrix3D AxisPlacement(IIfcAxis2Placement3D p)
        {
            if (p == null)
                return XbimMatrix3D.Identity;
            var z = p.Axis == null ? new XbimVector3D(0, 0, 1) : new XbimVector3D(p.Axis.X, p.Axis.Y, p.Axis.Z).Normalized();
            var xRef = p.RefDirection == null ? new XbimVector3D(1, 0, 0) : new XbimVector3D(p.RefDirection.X, p.RefDirection.Y, p.RefDirection.Z);
            // The x axis is the reference direction made perpendicular to z.
            var y = z.CrossProduct(xRef).Normalized();
            var x = y.CrossProduct(z).Normalized();
            var loc = p.Location;
            var origin = loc == null ? new XbimPoint3D(0, 0, 0) : new XbimPoint3D(loc.X, loc.Y, loc.Z);
            return XbimMatrix3D.FromAxes(x, y, z, origin);
        }

        private static byte[] Triangulate(IIfcFacetedBrep brep)
        {
            var vertices = new List<XbimPoint3D>();
            var faces = new List<XbimFaceTriangulation>();
            foreach (var face in brep.Outer?.CfsFaces ?? Enumerable.Empty<IIfcFace>())
            {
                var bound = face.Bounds.OfType<IIfcFaceOuterBound>().FirstOrDefault() ?? face.Bounds.FirstOrDefault();
                if (!(bound?.Bound is IIfcPolyLoop loop))
                    continue;
                var points = loop.Polygon.Select(pt => new XbimPoint3D(pt.X, pt.Y, pt.Z)).ToList();
                if (!bound.Orientation)
                    points.Reverse();
                if (points.Count < 3)
                    continue;
                int first = vertices.Count;
                vertices.AddRange(points);
                faces.Add(new XbimFaceTriangulation(EarClip(points).Select(i => first + i)));
            }
            using var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream))
                new XbimShapeTriangulation(vertices, faces).Write(writer);
            return stream.ToArray();
        }

        /// <summary>Triangle indices (three each) of a planar polygon, keeping the loop's winding.</summary>
        private static List<int> EarClip(List<XbimPoint3D> points)
        {
            // Newell's normal picks the plane to project on: drop its largest component.
            double nx = 0, ny = 0, nz = 0;
            for (int i = 0; i < points.Count; i++)
            {
                var a = points[i];
                var b = points[(i + 1) % points.Count];
                nx += (a.Y - b.Y) * (a.Z + b.Z);
                ny += (a.Z - b.Z) * (a.X + b.X);
                nz += (a.X - b.X) * (a.Y + b.Y);
            }
            Func<XbimPoint3D, (double u, double v)> project;
            double ax = Math.Abs(nx), ay = Math.Abs(ny), az = Math.Abs(nz);
            if (az >= ax && az >= ay)
                project = nz >= 0 ? p => (p.X, p.Y) : p => (p.Y, p.X);
            else if (ax >= ay)
                project = nx >= 0 ? p => (p.Y, p.Z) : p => (p.Z, p.Y);
            else
                project = ny >= 0 ? p => (p.Z, p.X) : p => (p.X, p.Z);
            var uv = points.Select(project).ToList();

            var result = new List<int>();
            var remaining = Enumerable.Range(0, points.Count).ToList();
            while (remaining.Count > 3)
            {
                bool clipped = false;
                for (int i = 0; i < remaining.Count; i++)
                {
                    int prev = remaining[(i + remaining.Count - 1) % remaining.Count];
                    int cur = remaining[i];
                    int next = remaining[(i + 1) % remaining.Count];
                    if (Cross(uv[prev], uv[cur], uv[next]) <= 0)
                        continue;
                    bool inside = remaining.Any(k => k != prev && k != cur && k != next && InTriangle(uv[k], uv[prev], uv[cur], uv[next]));
                    if (inside)
                        continue;
                    result.AddRange(new[] { prev, cur, next });
                    remaining.RemoveAt(i);
                    clipped = true;
                    break;
                }
                if (!clipped)
                {
                    // Degenerate (collinear or self-touching) rest: close it as a fan.
                    for (int i = 1; i + 1 < remaining.Count; i++)
                        result.AddRange(new[] { remaining[0], remaining[i], remaining[i + 1] });
                    return result;
                }
            }
            result.AddRange(remaining);
            return result;
        }

        private static double Cross((double u, double v) a, (double u, double v) b, (double u, double v) c) =>
            (b.u - a.u) * (c.v - a.v) - (b.v - a.v) * (c.u - a.u);

        private static bool InTriangle((double u, double v) p, (double u, double v) a, (double u, double v) b, (double u, double v) c) =>
            Cross(a, b, p) >= 0 && Cross(b, c, p) >= 0 && Cross(c, a, p) >= 0;
    }
}
