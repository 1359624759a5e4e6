/*
 * Contract for reading the chosen IFC object types from a file into surface data.
 */
using System.Collections.Generic;
using PRIBEREN.GeometryModel.Geometry;

namespace PRIBEREN.GeometryModel.Reader;

public interface IIfcReader
{
	SurfaceData ReadObjects(string inputFile, ICollection<IfcObjectType> objectTypes, IfcProgress progress);
}
