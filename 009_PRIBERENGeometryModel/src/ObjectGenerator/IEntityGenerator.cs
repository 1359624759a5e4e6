/*
 * Contract for turning surface data into entities in a drawing file, with current and maximum mesh
 * counts and cancellation.
 */
using System.Threading;
using PRIBEREN.GeometryModel.Geometry;

namespace PRIBEREN.GeometryModel.ObjectGenerator;

public interface IEntityGenerator
{
	int CurrentMeshCount { get; }

	int MaximumMeshCount { get; }

	void GenerateEntities(SurfaceData surfaceData, string drawingFileName, string templateFileName, bool tryCreateSolid,
		CancellationToken cancellationToken);
}
