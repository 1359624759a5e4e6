/*
 * Writes every mesh of a SurfaceData into a side database and saves it as a drawing file. The
 * database starts from a template DWG if that file exists, otherwise from default contents. Each
 * mesh becomes a solid, falling back to a SubDMesh, or an anonymous block of 3D faces placed in
 * model space. CurrentMeshCount and MaximumMeshCount report progress while the loop runs. A
 * cancellation request aborts the transaction and disposes the database without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using PRIBEREN.GeometryModel;
using PRIBEREN.GeometryModel.Geometry;
using PRIBEREN.GeometryModel.ObjectGenerator;
using MyAutoCADApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using tmp3dFace = Autodesk.AutoCAD.DatabaseServices.Face;
using Face = PRIBEREN.GeometryModel.Geometry.Face;
using Point3D = PRIBEREN.NetMath.Point3D;

namespace RalvoNor.Helpers
{
	internal class EntityGenerator : IEntityGenerator
	{
		#region Public Properties

		/// <summary>
		/// Meshes finished in the current run, reset to 0 at the start of each run that gets past
		/// the argument checks.
		/// </summary>
		public int CurrentMeshCount { get; private set; } = 0;


		public int MaximumMeshCount { get; private set; } = 0;

		#endregion

		#region Public Methods

		public void GenerateEntities(SurfaceData surfaceData, string drawingFileName, string templateFileName, bool tryCreateSolid, CancellationToken cancellationToken)
		{
			if (surfaceData == null)
				throw new ArgumentNullException(nameof(surfaceData));
			// Empty data returns before the file name is checked, so no file is written.
			if (surfaceData.Empty) return;
			if (string.IsNullOrWhiteSpace(drawingFileName))
				throw new ArgumentException(nameof(drawingFileName) + " cannot be null or empty.");
			// The check is an exact string compare against each open document's Name.
			if (IsDocumentOpen(drawingFileName))
				throw new ArgumentException(drawingFileName + " is currently open. An opened document cannot be overwritten.");

			Database database;
			if (System.IO.File.Exists(templateFileName))
			{
				// The database is created without default contents so ReadDwgFile can fill it, and
				// CloseInput(true) loads everything and closes the template file.
				database = new Database(false, true);
				database.ReadDwgFile(templateFileName, FileOpenMode.OpenForReadAndAllShare, true, string.Empty);
				database.CloseInput(true);
			}
			else
			{
				database = new Database(true, true);
			}

			using (Transaction transaction = database.TransactionManager.StartTransaction())
			using (var blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
			using (var modelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
			{
				CurrentMeshCount = 0;
				MaximumMeshCount = surfaceData.Meshes.Count;
				foreach (Mesh mesh in surfaceData.Meshes)
				{
					// Cancellation is checked before each mesh; aborting discards all meshes added
					// so far and the file is never saved.
					if (cancellationToken.IsCancellationRequested)
					{
						transaction.Abort();
						database.Dispose();
						return;
					}

					if (tryCreateSolid)
						TryCreateSolid(transaction, modelSpace, mesh);
					else
						TryCreateFacesInBlock(transaction, blockTable, modelSpace, mesh);

					CurrentMeshCount++;
				}

				transaction.Commit();
			}

			// SaveAs runs only after a commit, writing the drawing in the current DWG format.
			database.SaveAs(drawingFileName, DwgVersion.Current);
			database.Dispose();
		}

		#endregion

		#region Private methods

		private bool IsDocumentOpen(string drawingFileName)
		{
			DocumentCollection documentManager = MyAutoCADApplication.DocumentManager;
			foreach (Document openDocument in documentManager)
			{
				if (openDocument.Name == drawingFileName)
					return true;
			}
			return false;
		}

		private void TryCreateSolid(Transaction transaction, BlockTableRecord modelSpace, Mesh mesh)
		{
			using (var vertexArray = new Point3dCollection())
			{
				var faceArray = new Int32Collection();
				for (int i = 0; i < mesh.Faces.Count; i++)
				{
					Face meshFace = mesh.Faces[i];
					// The face list is a count followed by vertex indices, e.g. a triangle on
					// shared points 0, 4, 7 adds 3, 0, 4, 7.
					faceArray.Add(meshFace.Indices.Count);
					for (int j = 0; j < meshFace.Indices.Count; j++)
					{
						Point3D point3d = mesh.Vertices[meshFace.Indices[j]];
						Point3d autocadPoint = new Point3d(point3d.X, point3d.Y, point3d.Z);
						// Shared vertices collapse to one index, so a mesh whose faces repeat
						// corners stores each distinct point once.
						int pIndx = CheckPointForDuplicate(vertexArray, autocadPoint);
						faceArray.Add(pIndx);
					}
				}

				using (var mesh64 = new SubDMesh())
				{
					// Smoothing level 0 keeps the mesh unsmoothed.
					mesh64.SetSubDMesh(vertexArray, faceArray, 0);
					// The whole mesh takes the first face's colour, or white if it has no faces,
					// and that colour's alpha sets the transparency.
					var meshColor = mesh.Faces.Any() ? mesh.Faces.First().Color : System.Drawing.Color.White;
					mesh64.Color = Color.FromColor(meshColor);
					mesh64.Transparency = new Transparency(meshColor.A);
					try
					{
						// If ConvertToSolid throws, the catch appends the unconverted SubDMesh
						// instead, so every mesh still adds one entity.
						using (var resultantSolid = mesh64.ConvertToSolid(false, true))
						{
							resultantSolid.Transparency = new Transparency(meshColor.A);
							modelSpace.AppendEntity(resultantSolid);
							transaction.AddNewlyCreatedDBObject(resultantSolid, true);
						}
					}
					catch
					{
						modelSpace.AppendEntity(mesh64);
						transaction.AddNewlyCreatedDBObject(mesh64, true);
					}
				}
			}
		}

		/// <summary>
		/// Linear search with a distance tolerance of 0.000001: (0,0,0) then (0,0,0.0000005) both
		/// map to index 0. Otherwise the point is appended and its new index, the old count, is
		/// returned.
		/// </summary>
		private int CheckPointForDuplicate(Point3dCollection vertexArray, Point3d point)
		{
			int vArrCount = vertexArray.Count;
			for (int i = 0; i < vArrCount; i++)
			{
				if (vertexArray[i].DistanceTo(point) < 0.000001)
					return i;
			}
			vertexArray.Add(point);
			return vArrCount;
		}

		private void TryCreateFacesInBlock(Transaction transaction, BlockTable blockTable, BlockTableRecord modelSpace, Mesh mesh)
		{
			// One anonymous block per mesh, holding all of that mesh's faces.
			var newBlockTableRecord = new BlockTableRecord();
			newBlockTableRecord.Name = "*U";

			// The caller opened the block table for read, so it has to be upgraded before Add.
			blockTable.UpgradeOpen();
			ObjectId blkRecId = blockTable.Add(newBlockTableRecord);
			transaction.AddNewlyCreatedDBObject(newBlockTableRecord, true);

			foreach (Face face in mesh.Faces)
			{
				var facePoints = new List<Point3d>();

				for (int j = 0; j < face.Indices.Count; j++)
				{
					Point3D point3d = mesh.Vertices[face.Indices[j]];
					Point3d point1 = new Point3d(point3d.X, point3d.Y, point3d.Z);
					facePoints.Add(point1);
				}

				//A dwg face can have 3 or 4 points
				Entity entity3Dface;
				// Polygons with any other point count become a single-face SubDMesh instead.
				if (facePoints.Count == 3 || facePoints.Count == 4)
					entity3Dface = CreateFace(facePoints);
				else
					entity3Dface = CreateSubMesh(facePoints);

				entity3Dface.Color = Color.FromColor(face.Color);
				// ByBlock makes every face take the transparency set on the block reference below.
				entity3Dface.Transparency = new Transparency(TransparencyMethod.ByBlock);
				newBlockTableRecord.AppendEntity(entity3Dface);
				transaction.AddNewlyCreatedDBObject(entity3Dface, true);
				entity3Dface.Dispose();
			}
			// The reference is placed at the origin with default scale, so the faces keep their
			// original coordinates.
			var blockRef = new BlockReference(Point3d.Origin, blkRecId);
			if (mesh.Faces.Any())
				blockRef.Transparency = new Transparency(mesh.Faces.First().Color.A);
			modelSpace.AppendEntity(blockRef);
			transaction.AddNewlyCreatedDBObject(blockRef, true);

		}

		/// <summary>
		/// All four edge flags are true, so every edge of the face is drawn.
		/// </summary>
		private Entity CreateFace(IList<Point3d> points)
		{
			if (points.Count == 3)
			{
				return new tmp3dFace(points[0], points[1], points[2], true, true, true, true);
			}
			if (points.Count == 4)
			{
				return new tmp3dFace(points[0], points[1], points[2], points[3], true, true, true, true);
			}

			throw new NotSupportedException();
		}

		/// <summary>
		/// An n-point polygon becomes one SubDMesh face: 5 points give the face list 5, 0, 1, 2, 3,
		/// 4.
		/// </summary>
		private SubDMesh CreateSubMesh(ICollection<Point3d> points)
		{
			using (var vertexArray = new Point3dCollection(points.ToArray()))
			{
				int vertexCount = vertexArray.Count;
				var faceArray = new Int32Collection(vertexCount + 1) { vertexCount };
				for (int i = 0; i < vertexCount; i++)
					faceArray.Add(i);

				var subDMesh = new SubDMesh();
				subDMesh.SetSubDMesh(vertexArray, faceArray, 0);
				return subDMesh;
			}
		}
		#endregion
	}
}
