/*
 * Wraps the meshes read from a file in a read-only collection; Empty is true when no mesh was
 * read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace PRIBEREN.GeometryModel.Geometry;

public class SurfaceData
{
    public SurfaceData(IEnumerable<Mesh> meshes)
	{
		Meshes = new ReadOnlyCollection<Mesh>(meshes.ToList());
	}

    public ReadOnlyCollection<Mesh> Meshes { get; }

	public bool Empty => !Meshes.Any();
}
