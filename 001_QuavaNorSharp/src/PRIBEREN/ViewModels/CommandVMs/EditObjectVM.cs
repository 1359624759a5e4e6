using System;
using System.Windows.Input;
using Ath_Net;
using Cpl_Net;
using NetBase.VMs;
using PRIBEREN.Model.Data.Objects;
using PRIBEREN.Model.Data.Units;
using QuavaNorSharp.Data;

namespace PRIBEREN.ViewModels.CommandVMs
{
	/// <summary>
	/// Base of the object editors' view models (spacer, insulation, membrane, gasket, seal): the
	/// edited definition and its object type (the key it is read and written under), its
	/// preview, and the toolbar that reads it from and writes it to the object library and the
	/// type's presets. OK applies when CanApply's checks pass; the command writes the definition.
	/// Written for this part: the first commit names it but holds it nowhere; its members are
	/// those the editors' commands and view models use.
	/// </summary>
	public abstract class EditObjectVM : ApplyCommandVM
	{
		private DefinitionObject _DataObject;
		private ICommand _CmdToolBarCmd;

		protected EditObjectVM(DefinitionObject dataObject)
		{
			_DataObject = dataObject;
			ObjType = Factory.GetGenType(dataObject);
		}

		/// <summary>The object type key ("KLOTZ", "DM", …) the definition is read and written under.</summary>
		public string ObjType { get; }

		/// <summary>The edited definition; the command writes it on OK.</summary>
		public DefinitionObject DataObject
		{
			get { return _DataObject; }
			protected set
			{
				_DataObject = value;
				NotifyAll();
			}
		}

		/// <summary>Whether values may be picked in the drawing (set by the command).</summary>
		public bool AllowInteraction { get; set; }

		/// <summary>Whether an existing object is edited rather than a new one set up.</summary>
		public bool EditMode { get; set; }

		public Gdx CurrentPreview { get; } = new Gdx();

		/// <summary>The label settings of the object type, as the label settings dialog keeps them.</summary>
		public string ObjLabel
		{
			get
			{
				string label = "";
				Main.cfgGet(new object[] { "*" + ObjType + "*", "LABEL" }, ref label);
				return label;
			}
		}

		/// <summary>Tells the view that every value may have changed, and draws the preview again.</summary>
		protected virtual void NotifyAll()
		{
			NotifyPropertyChanged(string.Empty);
			UpdatePreview();
		}

		/// <summary>
		/// Draws the preview from the definition as it stands: like the leader editor, the
		/// definition is written to the type's attributes and drawn from them.
		/// </summary>
		protected void UpdatePreview()
		{
			CurrentPreview.clear();
			if (_DataObject == null)
				return;
			var gendata = Factory.WriteDefinition(_DataObject);
			if (gendata != null)
				CurrentPreview.AddDisplayList(Main.gdx_image_obj(gendata, Main.cfgGet("*" + ObjType + "*") ?? new DataItem()));
			NotifyPropertyChanged(nameof(CurrentPreview));
		}

		/// <summary>True when every length is a number above zero.</summary>
		protected static bool IsPositive(Millimeter length)
		{
			return length != null && length.Value > 0;
		}

		/// <summary>OK is possible for a definition whose values pass the editor's checks.</summary>
		protected override bool CanApply()
		{
			return _DataObject != null && IsValid();
		}

		public ICommand CmdToolBarCmd => _CmdToolBarCmd ??= new RelayCommand(o =>
		{
			if (o is ToolBarButtonType type)
				ToolBarButtonClick(type);
		});

		private void ToolBarButtonClick(ToolBarButtonType type)
		{
			switch (type)
			{
				case ToolBarButtonType.Open:
					// Any result other than 1: the library dialog was not confirmed.
					if (LspDlg.ObjRestore(ObjType, 1, WindowHandle.ToInt64()) == 1)
						Reread();
					break;
				case ToolBarButtonType.Save:
					Factory.WriteDefinition(_DataObject);
					LspDlg.ObjSave(ObjType, WindowHandle.ToInt64());
					break;
				case ToolBarButtonType.SaveAs:
					Factory.WriteDefinition(_DataObject);
					LspDlg.ObjSaveAs(ObjType, WindowHandle.ToInt64());
					break;
				case ToolBarButtonType.EditPresetFile:
					// The type's attributes are set back to the preset file's values and read again.
					using (var mgr = new AttributeMgr(ObjType))
					{
						mgr.init();
						mgr.att_reset();
					}
					Reread();
					break;
				case ToolBarButtonType.StoreAsPreset:
					Factory.WriteDefinition(_DataObject);
					Ath.ObjPresetSave(ObjType, Factory.GetGendata(_DataObject));
					break;
				case ToolBarButtonType.RestoreAsPreset:
					Ath.ObjPresetRem(ObjType);
					break;
			}
		}

		private void Reread()
		{
			var definition = Factory.ReadDefinition(ObjType);
			if (definition != null)
				DataObject = definition;
		}
	}
}
