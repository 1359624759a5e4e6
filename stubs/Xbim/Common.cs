// Stand-in for xBIM's Xbim.Common: the entity base, its type metadata, the progress delegate,
// geometry value types, the shape triangulation read back from shape data, and the colour map.
// Only the members PRIBEREN.GeometryModel calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xbim.Common.Geometry;
using Xbim.Common.Metadata;

namespace Xbim.Common
{
    public delegate void ReportProgressDelegate(int percentProgress, object userState);

    public interface IPersistEntity
    {
        int EntityLabel { get; }

        ExpressType ExpressType { get; }
    }
}

namespace Xbim.Common.Exceptions
{
    public class XbimException : Exception
    {
    }
}

namespace Xbim.Common.Metadata
{
    /// <summary>An entity type of the schema: its IFC name, the class that stands for it, its id.</summary>
    public class ExpressType
    {
        public ExpressType(string name, Type type, short typeId)
        {
            Name = name;
            Type = type;
            TypeId = typeId;
        }

        public string Name { get; }

        public Type Type { get; }

        public short TypeId { get; }

        public override string ToString() => Name;
    }

    /// <summary>Type metadata of the schema, looked up by id.</summary>
    public class ExpressMetaData
    {
        private readonly Dictionary<short, ExpressType> byId;

        public ExpressMetaData(IEnumerable<ExpressType> types)
        {
            byId = types.ToDictionary(t => t.TypeId);
        }

        public ExpressType ExpressType(short typeId) => byId.TryGetValue(typeId, out var type) ? type : null;
    }
}

namespace Xbim.Common.Geometry
{
    public struct XbimPoint3D
    {
        public XbimPoint3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X;
        public double Y;
        public double Z;

        public override string ToString() => $"{X},{Y},{Z}";
    }

    public struct XbimVector3D
    {
        public XbimVector3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X;
        public double Y;
        public double Z;

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        public XbimVector3D Normalized()
        {
            double l = Length;
            return l == 0 ? this : new XbimVector3D(X / l, Y / l, Z / l);
        }

        public XbimVector3D CrossProduct(XbimVector3D v) =>
            new XbimVector3D(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
    }

    /// <summary>
    /// An affine 3D transform, rows are the images of the x, y, z axes and the offset
    /// (points are row vectors, as in xBIM: p' = p * M).
    /// </summary>
    public struct XbimMatrix3D
    {
        /// <summary>
        /// Unlike xBIM's 4x4 matrix, this stub has no M14, M24, M34 or M44 terms, so it holds only
        /// affine transforms. The offset row is added as if the fourth column were 0, 0, 0, 1.
        /// </summary>
        public double M11, M12, M13, M21, M22, M23, M31, M32, M33, OffsetX, OffsetY, OffsetZ;

        public static XbimMatrix3D Identity => new XbimMatrix3D { M11 = 1, M22 = 1, M33 = 1 };

        public static XbimMatrix3D FromAxes(XbimVector3D x, XbimVector3D y, XbimVector3D z, XbimPoint3D origin) =>
            new XbimMatrix3D
            {
                M11 = x.X, M12 = x.Y, M13 = x.Z,
                M21 = y.X, M22 = y.Y, M23 = y.Z,
                M31 = z.X, M32 = z.Y, M33 = z.Z,
                OffsetX = origin.X, OffsetY = origin.Y, OffsetZ = origin.Z
            };

        public XbimPoint3D Transform(XbimPoint3D p) =>
            new XbimPoint3D(
                p.X * M11 + p.Y * M21 + p.Z * M31 + OffsetX,
                p.X * M12 + p.Y * M22 + p.Z * M32 + OffsetY,
                p.X * M13 + p.Y * M23 + p.Z * M33 + OffsetZ);

        /// <summary>Applies a first, then b.</summary>
        public static XbimMatrix3D Multiply(XbimMatrix3D a, XbimMatrix3D b)
        {
            XbimPoint3D x = b.TransformVector(a.M11, a.M12, a.M13);
            XbimPoint3D y = b.TransformVector(a.M21, a.M22, a.M23);
            XbimPoint3D z = b.TransformVector(a.M31, a.M32, a.M33);
            XbimPoint3D o = b.Transform(new XbimPoint3D(a.OffsetX, a.OffsetY, a.OffsetZ));
            return FromAxes(new XbimVector3D(x.X, x.Y, x.Z), new XbimVector3D(y.X, y.Y, y.Z), new XbimVector3D(z.X, z.Y, z.Z), o);
        }

        private XbimPoint3D TransformVector(double x, double y, double z) =>
            new XbimPoint3D(x * M11 + y * M21 + z * M31, x * M12 + y * M22 + z * M32, x * M13 + y * M23 + z * M33);
    }

    public class XbimFaceTriangulation
    {
        public XbimFaceTriangulation(IEnumerable<int> indices) { Indices = indices.ToList(); }

        /// <summary>Vertex indices, three per triangle.</summary>
        public List<int> Indices { get; }
    }

    public class XbimShapeTriangulation
    {
        public XbimShapeTriangulation(IEnumerable<XbimPoint3D> vertices, IEnumerable<XbimFaceTriangulation> faces)
        {
            Vertices = vertices.ToList();
            Faces = faces.ToList();
        }

        public List<XbimPoint3D> Vertices { get; }

        public List<XbimFaceTriangulation> Faces { get; }

        public XbimShapeTriangulation Transform(XbimMatrix3D matrix) =>
            new XbimShapeTriangulation(Vertices.Select(matrix.Transform), Faces);

        /// <summary>Writes the form that ReadShapeTriangulation reads back.</summary>
        public void Write(BinaryWriter writer)
        {
            // This layout is this stub's own: int counts, double coordinates, and bare index lists
            // with no version byte or normals. It round-trips only with ReadShapeTriangulation
            // below. It does not match the shape data that xBIM writes, which also packs normals.
            writer.Write(Vertices.Count);
            foreach (var v in Vertices)
            {
                writer.Write(v.X);
                writer.Write(v.Y);
                writer.Write(v.Z);
            }
            writer.Write(Faces.Count);
            foreach (var f in Faces)
            {
                writer.Write(f.Indices.Count);
                foreach (int i in f.Indices)
                    writer.Write(i);
            }
        }
    }

    /// <summary>One placed occurrence of a shape geometry for a product.</summary>
    public class XbimShapeInstance
    {
        public int IfcProductLabel { get; set; }

        public short IfcTypeId { get; set; }

        public int ShapeGeometryLabel { get; set; }

        public XbimMatrix3D Transformation { get; set; }
    }

    public interface IXbimShapeGeometryData
    {
        byte[] ShapeData { get; }
        int IfcShapeLabel { get; }
    }

    public class XbimShapeGeometry : IXbimShapeGeometryData
    {
        public byte[] ShapeData { get; set; }
        public int IfcShapeLabel { get; set; }
    }

    public struct XbimColour
    {
        public XbimColour(string name, float red, float green, float blue, float alpha = 1f)
        {
            Name = name;
            Red = red;
            Green = green;
            Blue = blue;
            Alpha = alpha;
        }

        public string Name;
        public float Red;
        public float Green;
        public float Blue;
        public float Alpha;
    }

    public enum StandardColourMaps
    {
        IfcProductTypeMap
    }

    /// <summary>Colours by IFC type name; a name not in the map gets the default colour.</summary>
    public class XbimColourMap
    {
        private readonly Dictionary<string, XbimColour> colours = new Dictionary<string, XbimColour>(StringComparer.OrdinalIgnoreCase);

        public XbimColourMap(StandardColourMaps map = StandardColourMaps.IfcProductTypeMap)
        {
            Add("IfcWall", 0.98f, 0.92f, 0.74f);
            Add("IfcWallStandardCase", 0.98f, 0.92f, 0.74f);
            Add("IfcRoof", 0.28f, 0.24f, 0.55f);
            Add("IfcBeam", 0.0f, 0.0f, 0.55f);
            Add("IfcColumn", 0.0f, 0.0f, 0.55f);
            Add("IfcSlab", 0.47f, 0.53f, 0.60f);
            Add("IfcWindow", 0.68f, 0.85f, 0.90f, 0.2f);
            Add("IfcCurtainWall", 0.68f, 0.85f, 0.90f, 0.4f);
            Add("IfcPlate", 0.47f, 0.53f, 0.60f, 0.4f);
            Add("IfcDoor", 0.97f, 0.19f, 0f);
            Add("IfcSpace", 0.68f, 0.85f, 0.90f, 0.4f);
            Add("IfcMember", 0.34f, 0.34f, 0.34f);
            Add("IfcDistributionElement", 0.0f, 0.0f, 0.55f);
            Add("IfcElectricalElement", 0.0f, 0.9f, 0.1f);
            Add("IfcFurnishingElement", 1f, 0f, 0f);
            Add("IfcOpeningElement", 0.2f, 0.2f, 0.8f, 0.4f);
            Add("IfcFeatureElementSubtraction", 1.0f, 1.0f, 1.0f);
            Add("IfcFlowTerminal", 0.95f, 0.94f, 0.74f);
            Add("IfcFlowSegment", 0.95f, 0.94f, 0.74f);
            Add("IfcDistributionFlowElement", 0.95f, 0.94f, 0.74f);
            Add("IfcFlowFitting", 0.95f, 0.94f, 0.74f);
            Add("IfcRailing", 0.95f, 0.94f, 0.74f);
        }

        public XbimColour DefaultColour { get; set; } = new XbimColour("Default", 0.98f, 0.92f, 0.74f);

        public XbimColour this[string name] => colours.TryGetValue(name ?? "", out var colour) ? colour : DefaultColour;

        private void Add(string name, float red, float green, float blue, float alpha = 1f) =>
            colours[name] = new XbimColour(name, red, green, blue, alpha);
    }
}

namespace Xbim.Common.XbimExtensions
{
    public static class BinaryReaderExtensions
    {
        /// <summary>Reads a triangulation written by XbimShapeTriangulation.Write.</summary>
        public static XbimShapeTriangulation ReadShapeTriangulation(this BinaryReader reader)
        {
            // This reads only the layout that the stub's Write produces. Real xBIM shape data,
            // with its version and normals, would be misread. A negative count makes the list
            // constructor throw.
            int vertexCount = reader.ReadInt32();
            var vertices = new List<XbimPoint3D>(vertexCount);
            for (int i = 0; i < vertexCount; i++)
                vertices.Add(new XbimPoint3D(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble()));
            int faceCount = reader.ReadInt32();
            var faces = new List<XbimFaceTriangulation>(faceCount);
            for (int i = 0; i < faceCount; i++)
            {
                int count = reader.ReadInt32();
                var indices = new int[count];
                for (int j = 0; j < count; j++)
                    indices[j] = reader.ReadInt32();
                faces.Add(new XbimFaceTriangulation(indices));
            }
            return new XbimShapeTriangulation(vertices, faces);
        }
    }
}
