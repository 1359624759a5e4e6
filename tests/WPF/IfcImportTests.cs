using System.Collections.Generic;
using System.IO;
using System.Threading;
using PRIBEREN.GeometryModel.Geometry;
using PRIBEREN.GeometryModel.ObjectGenerator;
using PRIBEREN.GeometryModel.Reader;
using PRIBEREN.ViewModels.CommandVMs;
using Xunit;

namespace QuavaNor.Tests.WPF
{
	// ath_ifc_import: IfcImportCmd opens the import's view model with the IFC reader and the
	// entity generator (recorded here); OK reads the file and writes the drawing.
	[Collection("HostShell")]
	public class IfcImportTests : System.IDisposable
	{
		/// <summary>
		/// GetTempFileName creates the file, so the path names an existing IFC file as CanApply
		/// requires. Dispose deletes it.
		/// </summary>
		private readonly string _Ifc = Path.GetTempFileName();

		public void Dispose() => File.Delete(_Ifc);

		private class Import : IfcImportVM
		{
			public Import(IIfcReader reader, IEntityGenerator generator) : base(reader, generator) { }
		}

		/// <summary>
		/// One object serves as both reader and generator, so a single instance records what OK
		/// reads and what it writes. ReadObjects returns null surface data, and the mesh counts
		/// stay zero.
		/// </summary>
		private class Recorder : IIfcReader, IEntityGenerator
		{
			public string Read, Drawing, Template;
			public int Types;
			public int CurrentMeshCount => 0;
			public int MaximumMeshCount => 0;
			public SurfaceData ReadObjects(string inputFile, ICollection<IfcObjectType> objectTypes, IfcProgress progress)
			{
				Read = inputFile;
				Types = objectTypes.Count;
				return null;
			}
			public void GenerateEntities(SurfaceData surfaceData, string drawingFileName, string templateFileName, bool tryCreateSolid, CancellationToken cancellationToken)
			{
				Drawing = drawingFileName;
				Template = templateFileName;
			}
		}

		[Fact]
		public void IfcImport_Ok_ReadsTheFileAndWritesTheDrawing()
		{
			var recorder = new Recorder();
			var vm = new Import(recorder, recorder) { ImportFullFileName = _Ifc, ExportFullFileName = "/tmp/out.dwg" };
			// Starts at -1 so that the assert on 1 proves CompleteAction ran.
			int code = -1;
			vm.CompleteAction = c => code = c;

			vm.CmdOk.Execute(null);

			Assert.Equal(1, code);
			Assert.Equal(_Ifc, recorder.Read);
			// The import asks for every IfcObjectType the enum defines.
			Assert.Equal(System.Enum.GetValues(typeof(IfcObjectType)).Length, recorder.Types);
			Assert.Equal("/tmp/out.dwg", recorder.Drawing);
		}

		// CanApply: the IFC file must exist, a drawing be named, a named template exist.
		[Fact]
		public void IfcImport_MissingFileOrTemplate_CannotApply()
		{
			var recorder = new Recorder();
			// The ".none" suffix turns the existing temp path into a file that is not there.
			var vm = new Import(recorder, recorder) { ImportFullFileName = _Ifc + ".none", ExportFullFileName = "/tmp/out.dwg" };
			Assert.False(vm.CmdOk.CanExecute(null));
			Assert.NotEmpty(vm.ErrorMessage);
			vm.ImportFullFileName = _Ifc;
			// A template that is named but does not exist also blocks OK.
			vm.ExportTemplateFullFileName = _Ifc + ".dwt";
			Assert.False(vm.CmdOk.CanExecute(null));
			// An empty template name counts as no template, so OK is allowed again.
			vm.ExportTemplateFullFileName = "";
			Assert.True(vm.CmdOk.CanExecute(null));
		}
	}
}
