using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Cpl_Net;

using NetBase.Model.Bar;
using NetBase.VMs;

using QuavaNorSharp.VMs.BarDefEditor.Interfaces;
using QuavaNorSharp.VMs.GdxFolder;

namespace QuavaNorSharp.VMs.BarDefEditor
{
	/// <summary>
	/// Base of the bar definition editor's view model (BarDefEditorView): the edited definition,
	/// one view model per part, the selected part and a preview of the cross-section. Edits of
	/// the parts change the definition in memory; OK writes it back through the derived class,
	/// which knows where the definition lives. The dialog closes with a ReturnCode.
	/// Written for this part: the first commit names it (BarDefEditorCmd, ExtendedDialogueBox)
	/// but holds it nowhere; its members are those its view and callers use.
	/// </summary>
	public abstract class BarDefEditorVM : CommandVM
	{
		/// <summary>
		/// The codes the editor closes with. OK and Cancel give CommandVM's codes; the other
		/// names are those the message box of an incompatible definition answers with.
		/// </summary>
		public enum ReturnCode
		{
			cancel = 0,
			saveChanges = 1,
			classicEditor = 2,
			newBar = 3,
			Cancel = cancel,
			OpenExtendedDialog = classicEditor,
			Reset = newBar
		}

		private IBarPartDefVM _SelectedPart;
		private ICommand _CmdClassicEditor;

		protected BarDefEditorVM(BarDef model, bool allowInteraction)
		{
			Model = model;
			AllowInteraction = allowInteraction;
			BarDef = new BarDefVM(model);
			BarParts = new ObservableCollection<BarPartDefVM>(
				model.Parts.Values.Select(part => new BarPartDefVM(part, allowInteraction, OnPartChanged, OnPartRefresh)));
			_SelectedPart = BarParts.FirstOrDefault();
			UpdatePreview();
		}

		public BarDef Model { get; }

		/// <summary>
		/// False when the editor is shown over another modal dialog: then nothing may be picked in
		/// the drawing.
		/// </summary>
		public bool AllowInteraction { get; }

		public BarDefVM BarDef { get; }

		public ObservableCollection<BarPartDefVM> BarParts { get; }

		public IBarPartDefVM SelectedPart
		{
			get { return _SelectedPart; }
			set
			{
				if (_SelectedPart != value)
				{
					_SelectedPart = value;
					NotifyPropertyChanged(nameof(SelectedPart));
					UpdatePreview();
				}
			}
		}

		/// <summary>
		/// True once a part was edited since the editor opened or last wrote the definition.
		/// </summary>
		public bool ModelWasChanged { get; private set; }

		/// <summary>
		/// The cross-section: every part's regions placed by the part's own transformation, the
		/// selected part in the selection colour.
		/// </summary>
		public Gdx Preview { get; } = new Gdx();

		/// <summary>
		/// Leaves the editor so the caller opens the classic bar editor instead.
		/// </summary>
		public ICommand CmdClassicEditor => _CmdClassicEditor ??= new RelayCommand(o => CompleteAction?.Invoke((int)ReturnCode.classicEditor));

		/// <summary>
		/// Writes the definition to where it was read from.
		/// </summary>
		protected abstract void WriteDefinition(BarDef definition);

		/// <summary>
		/// A bar definition is written only while it has a part of its own; extensions alone
		/// make no bar.
		/// </summary>
		protected override bool CanApply()
		{
			return Model.MainParts.Any();
		}

		protected override void OnApply()
		{
			WriteDefinition(Model);
			ModelWasChanged = false;
		}

		private void OnPartChanged()
		{
			ModelWasChanged = true;
			UpdatePreview();
		}

		/// <summary>
		/// A part's material or label can change what the definition shows for itself.
		/// </summary>
		private void OnPartRefresh()
		{
			NotifyPropertyChanged(nameof(BarDef));
			UpdatePreview();
		}

		private void UpdatePreview()
		{
			Preview.clear();
			foreach (var partVM in BarParts)
			{
				var regions = partVM.Model.Contour;
				if (regions == null)
					continue;
				var flag = AthGdxBasics.flag_make(ReferenceEquals(partVM, SelectedPart) ? Gdx.color.SEL : Gdx.color.STD);
				for (int i = 0; i < regions.len(); i++)
				{
					Preview.imageReg(null, flag, regions.getVertex2Array(i), null, partVM.Model.Matrix);
				}
			}
			NotifyPropertyChanged(nameof(Preview));
		}
	}
}
