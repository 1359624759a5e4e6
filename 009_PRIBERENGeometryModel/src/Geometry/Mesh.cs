/*
 * Pairs a vertex list with faces whose indices point into it; both inputs are copied into lists
 * when constructed.
 */
using System.Collections.Generic;
using System.Linq;
using PRIBEREN.NetMath;

namespace PRIBEREN.GeometryModel.Geometry;

public class Mesh
{
	public Mesh(IEnumerable<Point3D> vertices, IEnumerable<Face> faces)
	{
		Vertices = vertices.ToList();
		Faces = faces.ToList();
	}

	public IReadOnlyList<Point3D> Vertices { get; }

    public IReadOnlyList<Face> Faces { get; }
}
