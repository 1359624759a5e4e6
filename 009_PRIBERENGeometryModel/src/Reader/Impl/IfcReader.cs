/*
 * Reads an IFC file with Xbim and turns element geometry into SurfaceData meshes. ReadObjects
 * checks its arguments, opens the store with an optional progress callback, filters elements by
 * the requested types and builds the 3D context. It then passes the store, elements and context to
 * GetMeshes. GetMeshes rebuilds faceted breps from their polygon loops for files with one
 * authorization name. For all other files it decodes each element's triangulated shape instances,
 * making one mesh per instance, coloured by IFC type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PRIBEREN.GeometryModel.Geometry;
using PRIBEREN.NetMath;
using Xbim.Common;
using Xbim.Common.Exceptions;
using Xbim.Common.Geometry;
using Xbim.Common.XbimExtensions;
using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;
using Xbim.ModelGeometry.Scene;

namespace PRIBEREN.GeometryModel.Reader.Impl;

public class IfcReader : IIfcReader
{
	public SurfaceData ReadObjects(string inputFile, ICollection<IfcObjectType> objectTypes, IfcProgress progress)
	{
		// A null path fails here as well, since File.Exists returns false for null.
		if (!File.Exists(inputFile))
		{
			throw new ArgumentException(@"inputFile does not exist.");
		}

		if (objectTypes == null)
		{
			throw new ArgumentNullException(nameof(objectTypes));
		}

		// Adapts the optional IfcProgress to Xbim's delegate type; without a callback, null is
		// passed and opening reports nothing.
		ReportProgressDelegate del = null;

		if (progress != null)
		{
			del = progress.Invoke;
		}

		IList<Mesh> meshes = new List<Mesh>();

		// The store is disposed when ReadObjects returns; Mesh's constructor materializes the lazy
		// vertex query first, so no mesh reads from the store afterwards.
		using var model = IfcStore.Open(inputFile, null, null, del);
		// Both queries are deferred: types is run again for every element tested, and an empty
		// objectTypes lets no element through.
		var types = objectTypes.Select(obj => IfcHelper.IfcObjectTypeToType(obj));
		var instances = model.Instances.OfType<IIfcElement>();

		instances = instances.Where(item => types.Any(type => type.IsAssignableFrom(item.GetType())));

		// CreateContext triangulates the model, which must happen before GetMeshes asks for shape
		// instances or shape data.
		var context = new Xbim3DModelContext(model);
		context.CreateContext();

		meshes = GetMeshes(model, instances, context);

		return new SurfaceData(meshes);
	}

	private IList<Mesh> GetMeshes(IfcStore model, IEnumerable<IIfcElement> instances, Xbim3DModelContext context)
    {
        List<Mesh> meshes = new();

        // Files from this authorization name are read from their faceted solids, not from the
        // triangulated context. On this path the requested object types are ignored and every
        // IIfcFacetedBrep in the file is taken, placed as the first product that holds it (as it
        // is, when no product holds it).
        if (model.Header.FileName.AuthorizationName == "CAD-PLAN GmbH")
        {
            // Maps each shape's IFC label to the transformations of the products using it, so a
            // brep's EntityLabel finds its placements.
            var placements = model.Instances.OfType<IIfcProduct>().SelectMany(product => context.ShapeInstancesOf(product)).ToLookup(item => context.ShapeGeometry(item).IfcShapeLabel, item => item.Transformation);
            foreach (IIfcFacetedBrep brep in model.Instances.OfType<IIfcFacetedBrep>())
            {
                XbimMatrix3D placement = placements[brep.EntityLabel].DefaultIfEmpty(XbimMatrix3D.Identity).First();
                List<Point3D> brepVertices = new();
                List<Face> brepFaces = new();
                // Counts across every loop of the brep, so each loop gets its own copies of its
                // points; a cube of six quad faces yields 24 vertices.
                int vertexIndex = 0;
                Color brepColor = Color.White;

                // Only the first entry at each style level is read; if anything is missing, the
                // colour stays white.
                var surfaceStyle = brep.StyledByItem.FirstOrDefault()?.Styles.FirstOrDefault()?.SurfaceStyles.FirstOrDefault();
                var shading = surfaceStyle?.Styles.FirstOrDefault() as IIfcSurfaceStyleShading;
                if (shading?.SurfaceColour != null)
                {
                    // Components in 0..1 are scaled and truncated, so 0.5 becomes 127.
                    brepColor = Color.FromArgb(255, (int)((double)shading.SurfaceColour.Red * 255), (int)((double)shading.SurfaceColour.Green * 255), (int)((double)shading.SurfaceColour.Blue * 255));
                }

                foreach (IIfcFace face in brep.Outer.CfsFaces)
                {
                    // Each bound, outer or inner, becomes a separate face with no link to the
                    // others.
                    foreach (IIfcFaceBound bound in face.Bounds)
                    {
                        var loop = bound.Bound as IIfcPolyLoop;
                        List<int> indices = new();

                        foreach (IIfcCartesianPoint point in loop.Polygon)
                        {
                            XbimPoint3D placed = placement.Transform(new XbimPoint3D(point.X, point.Y, point.Z));
                            brepVertices.Add(new Point3D(placed.X, placed.Y, placed.Z));
                            indices.Add(vertexIndex);
                            vertexIndex++;
                        }

                        brepFaces.Add(new Face(indices, brepColor));
                    }
                }

                meshes.Add(new Mesh(brepVertices, brepFaces));
            }

            return meshes;
        }

        foreach (IIfcElement element in instances)
        {
            foreach (XbimShapeInstance shapeInstance in context.ShapeInstancesOf(element))
            {
                XbimShapeTriangulation mesh;
                using (MemoryStream stream = new(context.ShapeGeometry(shapeInstance).ShapeData))
                {
                    using BinaryReader reader = new(stream);
                    mesh = reader.ReadShapeTriangulation();
                }
                // Moves the triangulation from shape coordinates to the placement given by the
                // instance transformation.
                mesh = mesh.Transform(shapeInstance.Transformation);
                IEnumerable<Point3D> vertices = mesh.Vertices.Select(item => new Point3D(item.X, item.Y, item.Z));
                List<Face> faces = new();

                // The colour depends only on the instance's IFC type, so all its faces share it.
                var expressType = model.Metadata.ExpressType(shapeInstance.IfcTypeId);
                Color color = RetrieveTypeColor(expressType);

                foreach (XbimFaceTriangulation face in mesh.Faces)
                {
                    // Indices come in runs of three; six indices give the triangles (0,1,2) and
                    // (3,4,5).
                    for (int i = 0; i < face.Indices.Count; i += 3)
                    {
                        List<int> indices = new() { face.Indices[i], face.Indices[i + 1], face.Indices[i + 2] };
                        faces.Add(new Face(indices, color));
                    }
                }

                meshes.Add(new Mesh(vertices, faces));
            }
        }

        return meshes;
    }

	/// <summary>
	/// Builds the standard product-type colour map on each call, looks it up by type name and
	/// scales each 0..1 channel to 0..255.
	/// </summary>
	private Color RetrieveTypeColor(Xbim.Common.Metadata.ExpressType expressType)
	{
		var colorMap = new XbimColourMap(StandardColourMaps.IfcProductTypeMap);
		var colour = colorMap[expressType.Name];

		int alpha = (int)(colour.Alpha * 255);
		int red = (int)(colour.Red * 255);
		int green = (int)(colour.Green * 255);
		int blue = (int)(colour.Blue * 255);

		return Color.FromArgb(alpha, red, green, blue);
	}
}
