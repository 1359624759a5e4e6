/*
 * Snapshots a bar record and edits a list of raster definitions for it. BarSelection.Create reads
 * the record once into a read-only object. BarBgrVM wraps each definition in a BarRasterEditVM,
 * and every add, remove and save keeps DefinitionList and SelectedRasterVM in step, with each
 * selection change refreshing the preview and the label. Commands are built on first access and
 * cached, and derived classes supply loading, applying and the move or rotate step reached through
 * GetTransformation.
 */
namespace QuavaNorSharp.VMs.BarBgr {
  using QuavaNorSharp.Models.BarBgr;
  using Ath_Net;
  using Cpl_Net;
  using NetBase.Model.General;
  using NetBase.VMs;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Windows.Input;

  public class BarSelection {
    /// <summary>
    /// Returns null for a null or empty id without opening the record. Otherwise the record is
    /// opened read-only, and the private constructor leaves Create as the only way to build one.
    /// </summary>
    public static BarSelection Create(Ename barId) {
      if (Ename.isNullOrEmpty(barId)) {
        return null;
      }

      var isNormBar = Main.normBarType(barId);

      using (var barData = DtaFilePointer.open(DtaType.TSLAB_DATA_BASE, DtaFilePointer.kRead, barId)) {
        // The found flag is discarded, so a missing key does not stop creation.
        _ = DataHelper.TryGetValue(barData, DataKeys.GenName, out Ename definitionId);

        var related = new Ename[] { };

        barData.get(DataKeys.Project, ref related);

        var genData = barData.@get(DataKeys.Gen);

        // View is set to 0 for a normal bar and to 3 otherwise.
        DataHelper.SetValue(genData, DataKeys.View, isNormBar ? 0 : 3);

        return new BarSelection {
          BarId = barId,
          BarDefinitionId = definitionId,
          GenData = genData,
          IsNormBar = isNormBar,
          RelatedEntities = related
        };
      }
    }

    private BarSelection() {
    }

    public Ename BarId { get; private set; }
    public Ename BarDefinitionId { get; private set; }
    public DataItem GenData { get; private set; }
    public bool IsNormBar { get; private set; }
    public Ename[] RelatedEntities { get; private set; }
  }

  public abstract class BarBgrVM: CommandVM {
    public enum ReturnCode {
      Cancel,
      Ok,
      OpenExtendedDialog,
      Reset,
      EditMove,
      EditRotate,
      EditMirror,
      InsertAssembly,
      // The names BarBgrCmd (002) reads: the edit modes under its names, and its save and
      // interactive-step codes.
      translateFirst = EditMove,
      rotateFirst = EditRotate,
      /// <summary>
      /// save is InsertAssembly + 1, that is 8, and step is 9, so neither collides with a code
      /// above, while translateFirst and rotateFirst share 4 and 5.
      /// </summary>
      save = InsertAssembly + 1,
      step
    }

    public BarBgrVM(List<RasterDefinition> rasterDefinitions, BarSelection selectedBar) : base() {
      SelectedBar = selectedBar;

      var list = rasterDefinitions.Select(def => new BarRasterEditVM(def, selectedBar, this));

      DefinitionList = new ObservableCollection<BarRasterEditVM>(list);
      SelectedRasterVM = DefinitionList.FirstOrDefault();
    }

    protected BarSelection SelectedBar { get; }

    public string CurrentAssemblyLabel {
      get { return SelectedRasterVM?.AssemblyLabel; }
    }

    public ObservableCollection<BarRasterEditVM> DefinitionList { get; }

    private BarRasterEditVM _SelectedRasterVM;
    public BarRasterEditVM SelectedRasterVM {
      get {
        return _SelectedRasterVM;
      }

      set {
        if (_SelectedRasterVM != value) {
          _SelectedRasterVM = value;
          OnRasterVMChanged();
        }
      }
    }

    protected abstract void ApplyDefinitions();

    /// <summary>
    /// The preview is refreshed before CurrentAssemblyLabel is announced, because that label is
    /// read from the new selection; a null selection skips the preview.
    /// </summary>
    private void OnRasterVMChanged() {
      NotifyPropertyChanged(nameof(SelectedRasterVM));

      SelectedRasterVM?.UpdatePreview(true, true);

      NotifyPropertyChanged(nameof(CurrentAssemblyLabel));
    }

    /// <summary>
    /// Returns false before writing anything when Main.editObj gives no RASTER id. Otherwise the
    /// selected model is written to that record before the save dialog runs, the save-as dialog
    /// when saveAs is set and the silent save when it is not.
    /// </summary>
    public bool SaveToDataBase(bool saveAs) {
      var type = "RASTER";

      Ename defId = null;
      Main.editObj(ref defId, type);

      if (Ename.isNullOrEmpty(defId)) {
        return false;
      }

      using (var rasterData = DtaFilePointer.open(DtaType.TSLAB_DATA_BASE, DtaFilePointer.kReadWrite, defId)) {
        RasterDefinition.WriteTo(rasterData, null, SelectedRasterVM.Model);
      }

      var saved = saveAs ?
                      LspDlg.ObjSaveAs(type, WindowHandle.ToInt64())
                    : LspDlg.ObjSaveMute(type, WindowHandle);

      // On success the definition is read back and its new view model replaces the old one in
      // place, or is appended when the old one was not listed, and its changed flag is then
      // cleared.
      if (saved) {
        using (var rasterData = DtaFilePointer.open(DtaType.TSLAB_DATA_BASE, DtaFilePointer.kRead, defId)) {
          var definition = QuavaNorSharp.Models.BarBgr.RasterDefinition.Read(rasterData.@get(null));

          var index = DefinitionList.IndexOf(SelectedRasterVM);

          DefinitionList.Remove(SelectedRasterVM);

          var newVM = new BarRasterEditVM(definition, SelectedBar, this);

          DefinitionList.Insert(index < 0 ? DefinitionList.Count : index, newVM);
          SelectedRasterVM = newVM;
        }

        SelectedRasterVM?.SetChangedFlag(false);
      }

      return saved;
    }

    public void AddDefinition(RasterDefinition definitionToAdd) {
      // With no selection IndexOf gives -1, so the item goes to index 0; otherwise it goes right
      // after the selection, e.g. a selection at 2 inserts at 3.
      var index = DefinitionList.IndexOf(SelectedRasterVM);

      var vm = new BarRasterEditVM(definitionToAdd, SelectedBar, this);

      DefinitionList.Insert(index + 1, vm);
      SelectedRasterVM = vm;
    }

    public void RemoveDefinition(BarRasterEditVM defToRemove) {
      if (defToRemove == null) {
        return;
      }

      var removeIndex = DefinitionList.IndexOf(defToRemove);

      DefinitionList.Remove(defToRemove);

      // Selects the item that moved into the removed slot, or the new last one when the last was
      // removed: removing index 2 of three leaves Count 2, equal to removeIndex, so index 1 is
      // selected. An emptied list leaves the selection unchanged.
      if (DefinitionList.Count > 0) {
        if (DefinitionList.Count > removeIndex) {
          SelectedRasterVM = DefinitionList[removeIndex];
        } else if (DefinitionList.Count == removeIndex) {
          SelectedRasterVM = DefinitionList[DefinitionList.Count - 1];
        }
      }
    }

    protected virtual void LoadRasterDefinition() {
    }

    protected abstract void LoadBgrDefinition();

    // Commands
    protected override bool CanApply() {
      return true;
    }

    protected override void OnApply() {
      ApplyDefinitions();
    }

    private ICommand _CmdOpenRasterDef;
    public ICommand CmdOpenRasterDef {
      get {
        if (_CmdOpenRasterDef == null) {
          _CmdOpenRasterDef = new RelayCommand(
            o => {
              LoadRasterDefinition();
            });
        }

        return _CmdOpenRasterDef;
      }
    }

    private ICommand _CmdAddRaster;
    public ICommand CmdAddRaster {
      get {
        if (_CmdAddRaster == null) {
          _CmdAddRaster = new RelayCommand(
            o => {
              // Unlike AddDefinition, this appends a default definition at the end.
              var newVM = new BarRasterEditVM(RasterDefinition.CreateDefault(), SelectedBar, this);

              DefinitionList.Add(newVM);
              SelectedRasterVM = newVM;
            });
        }

        return _CmdAddRaster;
      }
    }

    private ICommand _CmdLoadBgrDefinition;
    public ICommand CmdLoadBgrDefinition {
      get {
        if (_CmdLoadBgrDefinition == null) {
          _CmdLoadBgrDefinition = new RelayCommand(
            o => {
              LoadBgrDefinition();
            },
            o => SelectedRasterVM != null);
        }

        return _CmdLoadBgrDefinition;
      }
    }

    private ICommand _CmdEditMove;
    public ICommand CmdEditMove {
      get {
        if (_CmdEditMove == null) {
          _CmdEditMove = CreateEditModeCommand(ReturnCode.EditMove);
        }

        return _CmdEditMove;
      }
    }

    private ICommand _CmdEditRotate;
    public ICommand CmdEditRotate {
      get {
        if (_CmdEditRotate == null) {
          _CmdEditRotate = CreateEditModeCommand(ReturnCode.EditRotate);
        }

        return _CmdEditRotate;
      }
    }

    protected abstract void GetTransformation(ReturnCode code);

    private ICommand CreateEditModeCommand(ReturnCode code) {
      return new RelayCommand(
        o => {
          GetTransformation(code);
        },
        o => SelectedRasterVM?.Model.AssemblyDefinition != null);
    }
  }
}
