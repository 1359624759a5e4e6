/*
 * Holds one polygon as a list of indices into a mesh's vertex list, plus one colour for the whole
 * face.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PRIBEREN.GeometryModel.Geometry;

public class Face
{
	public Face(IEnumerable<int> indices, Color color)
	{
		Indices = indices.ToList();
		Color = color;
	}

	public IReadOnlyList<int> Indices { get; }
    public Color Color { get; }
}
