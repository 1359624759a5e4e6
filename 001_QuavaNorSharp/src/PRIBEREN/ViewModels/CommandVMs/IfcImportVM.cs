using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Cpl_Net;
using NetBase.VMs;
using PRIBEREN.GeometryModel.ObjectGenerator;
using PRIBEREN.GeometryModel.Reader;

namespace PRIBEREN.ViewModels.CommandVMs
{
	/// <summary>
	/// The IFC import (ath_ifc_import): an IFC file is read for its building elements and their
	/// meshes are written as entities into a new drawing made from a template. The file names and
	/// the solid option can be kept as the import's preset. OK needs an existing IFC file, a
	/// drawing to write and, where one is named, an existing template; it then imports.
	/// The platform part says where presets are kept, which template is the default, and shows the
	/// progress.
	/// Written for this part: the first commit names it but holds it nowhere; its members are
	/// those the platform's view model and the view use.
	/// </summary>
	public abstract class IfcImportVM : ApplyCommandVM
	{
		/// <summary>The files the dialog asks for.</summary>
		public enum FileType
		{
			Import,
			Export,
			ExportTemplate,
		}

		private const string _KeyImport = "IMPORT";
		private const string _KeyExport = "EXPORT";
		private const string _KeyTemplate = "TEMPLATE";
		private const string _KeySolid = "SOLID";

		private readonly IIfcReader _Reader;
		private readonly IEntityGenerator _Generator;
		private string _ImportFullFileName = "";
		private string _ExportFullFileName = "";
		private string _ExportTemplateFullFileName = "";
		private bool _TryCreateSolid;
		private string _ErrorMessage;
		private ICommand _CmdOpenImportFile, _CmdOpenExportFile, _CmdOpenTemplateFile, _CmdSaveTemplate, _CmdDeleteTemplate;

		protected IfcImportVM(IIfcReader ifcReader, IEntityGenerator generator)
		{
			_Reader = ifcReader;
			_Generator = generator;
			WindowTitle = Main.msgGet("ATH_IFC_IMPORT_001", "IFC-Import");
			HelpTopic = "~_IFC_IMPORT";
			ReadPreset(UseTemplate());
		}

		public string ImportFullFileName
		{
			get => _ImportFullFileName;
			set { _ImportFullFileName = value ?? ""; NotifyPropertyChanged(nameof(ImportFullFileName)); }
		}

		/// <summary>The drawing the entities are written to.</summary>
		public string ExportFullFileName
		{
			get => _ExportFullFileName;
			set { _ExportFullFileName = value ?? ""; NotifyPropertyChanged(nameof(ExportFullFileName)); }
		}

		/// <summary>The template the new drawing is made from.</summary>
		public string ExportTemplateFullFileName
		{
			get => _ExportTemplateFullFileName;
			set { _ExportTemplateFullFileName = value ?? ""; NotifyPropertyChanged(nameof(ExportTemplateFullFileName)); }
		}

		/// <summary>Whether closed meshes become solids.</summary>
		public bool TryCreateSolid
		{
			get => _TryCreateSolid;
			set { _TryCreateSolid = value; NotifyPropertyChanged(nameof(TryCreateSolid)); }
		}

		/// <summary>The element kinds read from the file: all of them.</summary>
		public ICollection<IfcObjectType> ObjectTypes { get; } = Enum.GetValues(typeof(IfcObjectType)).Cast<IfcObjectType>().ToList();

		/// <summary>Why OK is not possible; empty when it is.</summary>
		public string ErrorMessage
		{
			get => _ErrorMessage;
			private set
			{
				if (_ErrorMessage != value)
				{
					_ErrorMessage = value;
					NotifyPropertyChanged(nameof(ErrorMessage));
				}
			}
		}

		/// <summary>What the progress shows: reading the file or making the entities.</summary>
		public string ProgressState { get; private set; } = "";

		/// <summary>The preset the import starts from; null for none.</summary>
		protected virtual DataItem UseTemplate() => null;

		protected virtual void SaveTemplate(DataItem data) { }

		protected virtual void DeleteTemplate() { }

		protected virtual void ShowProgress(int percentProgress, object userState) { }

		protected virtual void ShowProgress(int value, int maximum) { }

		protected virtual void StopProgress() { }

		/// <summary>Asks for a file of the kind; null when the user cancelled.</summary>
		protected virtual string OpenFile(string initFileName, FileType fileType, bool checkFileExists = true)
		{
			System.Windows.Forms.FileDialog dialog;
			if (fileType == FileType.Export)
				dialog = new System.Windows.Forms.SaveFileDialog();
			else
				dialog = new System.Windows.Forms.OpenFileDialog();
			using (dialog)
			{
				dialog.CheckFileExists = checkFileExists && fileType != FileType.Export;
				dialog.FileName = initFileName ?? "";
				dialog.Filter = fileType == FileType.Import ? "IFC (*.ifc)|*.ifc" : fileType == FileType.Export ? "DWG (*.dwg)|*.dwg" : "DWT (*.dwt)|*.dwt";
				return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.FileName : null;
			}
		}

		public ICommand CmdOpenImportFile => _CmdOpenImportFile ??= new RelayCommand(o =>
		{
			var file = OpenFile(ImportFullFileName, FileType.Import);
			if (file != null)
			{
				ImportFullFileName = file;
				if (string.IsNullOrEmpty(ExportFullFileName))
					ExportFullFileName = Path.ChangeExtension(file, ".dwg");
			}
		});

		public ICommand CmdOpenExportFile => _CmdOpenExportFile ??= new RelayCommand(o =>
		{
			var file = OpenFile(ExportFullFileName, FileType.Export, false);
			if (file != null)
				ExportFullFileName = file;
		});

		public ICommand CmdOpenTemplateFile => _CmdOpenTemplateFile ??= new RelayCommand(o =>
		{
			var file = OpenFile(ExportTemplateFullFileName, FileType.ExportTemplate);
			if (file != null)
				ExportTemplateFullFileName = file;
		});

		/// <summary>Keeps the file names and the solid option as the import's preset.</summary>
		public ICommand CmdSaveTemplate => _CmdSaveTemplate ??= new RelayCommand(o => SaveTemplate(WritePreset()));

		public ICommand CmdDeleteTemplate => _CmdDeleteTemplate ??= new RelayCommand(o => DeleteTemplate());

		private DataItem WritePreset()
		{
			var data = new DataItem();
			data.set(_KeyImport, ImportFullFileName);
			data.set(_KeyExport, ExportFullFileName);
			data.set(_KeyTemplate, ExportTemplateFullFileName);
			data.set(_KeySolid, TryCreateSolid);
			return data;
		}

		private void ReadPreset(DataItem data)
		{
			if (data == null)
				return;
			string text = "";
			if (data.get(_KeyImport, ref text)) ImportFullFileName = text;
			text = "";
			if (data.get(_KeyExport, ref text)) ExportFullFileName = text;
			text = "";
			if (data.get(_KeyTemplate, ref text)) ExportTemplateFullFileName = text;
			bool solid = false;
			if (data.get(_KeySolid, ref solid)) TryCreateSolid = solid;
		}

		/// <summary>The import's checks; errorMessage says what is missing.</summary>
		protected virtual bool CanApply(out string errorMessage)
		{
			errorMessage = "";
			if (string.IsNullOrEmpty(ImportFullFileName) || !File.Exists(ImportFullFileName))
				errorMessage = Main.msgGet("ATH_IFC_IMPORT_002", "IFC-Datei nicht gefunden");
			else if (string.IsNullOrEmpty(ExportFullFileName))
				errorMessage = Main.msgGet("ATH_IFC_IMPORT_003", "Keine Zeichnung angegeben");
			else if (!string.IsNullOrEmpty(ExportTemplateFullFileName) && !File.Exists(ExportTemplateFullFileName))
				errorMessage = Main.msgGet("ATH_IFC_IMPORT_004", "Vorlage nicht gefunden");
			return errorMessage.Length == 0;
		}

		protected override bool CanApply()
		{
			var ok = CanApply(out var errorMessage);
			ErrorMessage = errorMessage;
			return ok;
		}

		/// <summary>Reads the IFC file and writes its elements' meshes into the drawing.</summary>
		protected override bool OnApply()
		{
			try
			{
				ProgressState = Main.msgGet("ATH_IFC_IMPORT_005", "IFC-Datei wird gelesen");
				var surfaceData = _Reader.ReadObjects(ImportFullFileName, ObjectTypes, ShowProgress);
				ProgressState = Main.msgGet("ATH_IFC_IMPORT_006", "Objekte werden erzeugt");
				_Generator.GenerateEntities(surfaceData, ExportFullFileName, ExportTemplateFullFileName, TryCreateSolid, CancellationToken.None);
				if (_Generator.MaximumMeshCount > 0)
					ShowProgress(_Generator.MaximumMeshCount, _Generator.MaximumMeshCount);
				return true;
			}
			catch (Exception ex)
			{
				ErrorMessage = ex.Message;
				return false;
			}
		}
	}
}
