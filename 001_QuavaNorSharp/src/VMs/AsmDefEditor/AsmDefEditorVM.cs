/*
 * Abstract base view model for an assembly-definition editor. It holds the loaded AssemblyVM,
 * turns the selection list into the current part (one part or a multi-part wrapper), and exposes
 * lazily created commands that add, remove, copy, retype and edit parts, each guarded by a
 * can-execute check against that selection. Derived classes supply part creation, saving, dialogs
 * and loading from a definition through abstract methods. Closing goes through ConfirmClosing,
 * which may prompt to save unless an edit-mode or insert command has suspended the prompt. Cut
 * classes come from a configuration library that is reconciled with the parts' cut values whenever
 * either side changes.
 */
using QuavaNorSharp.CPL.VMs;
using QuavaNorSharp.CPL.Views;
using QuavaNorSharp.BRAVATEC.Views;
using NetBase.ExtendedData;
using NetBase.Model.Assembly;
using NetBase.Model.Assembly.Interfaces;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.VMs;
using NetBase.Extensions;
using NetBase.GdxFolder;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.AsmDefEditor
{
    public abstract class AsmDefEditorVM : EditCommandVM
    {
        /// <summary>
        /// Set as TitleGeneral in the constructor and reused as the caption of ShowMessageBox; each
        /// Message pairs a text key with a fallback text.
        /// </summary>
        private static readonly Message _WindowTitleDefault =
            new Message("ATH_BGR_EDIT_STD_049", "Baugruppen Editor");

        /// <summary>
        /// Label shown for CmdEditCutClasses in CutClassCommands.
        /// </summary>
        private static readonly Message _MessageEditCutClasses =
            new Message("ATH_BGR_EDIT_STD_023", "Bearbeiten...");
        /// <summary>
        /// Format string whose {0} ConfirmClosing fills with the assembly name it works out, or
        /// with the no-name text.
        /// </summary>
        private static readonly Message _MessageSaveChanges =
            new Message("ATH_BGR_EDIT_STD_050", "Sollen die Änderungen an \"{0}\" gespeichert werden?");
        private static readonly Message _MessageNoName =
            new Message("ATH_BGR_EDIT_STD_051", "Unbenannt");
        private static readonly Message _MessageSave =
            new Message("ATH_BGR_EDIT_STD_052", "Speichern");

        private static readonly Message _MessageConfirmRedirect =
            new Message("ATH_BGR_EDIT_STD_055", "Möchten Sie den erweiterten Editor starten, oder mit einer leeren Definition fortfahren?");
        private static readonly Message _MessageExtendedDialog =
            new Message("ATH_BGR_EDIT_STD_053", "Erweiterter Dialog");
        private static readonly Message _MessageResetDefinition =
            new Message("ATH_BGR_EDIT_STD_054", "Zurücksetzen");
        private static readonly Message _MessageCancel =
            new Message("DLG_002", "Abbrechen");


        /// <summary>
        /// Type names shared by ComponentTypes and ChangeComponentTypeCommands, so both show the
        /// same text for the same component type.
        /// </summary>
        private static readonly Message _MessageExtrusion =
            new Message("ATH_BGR_EDIT_STD_017", "Extrusion");
        private static readonly Message _MessageScrewedJoint =
            new Message("ATH_BGR_EDIT_STD_013", "Verschraubung");
        private static readonly Message _MessageDrill =
            new Message("ATH_BGR_EDIT_STD_016", "Bohrung");
        private static readonly Message _MessageStandardPart =
            new Message("ATH_BGR_EDIT_STD_015", "Normteil");
        private static readonly Message _MessageSlicePlane =
            new Message("ATH_BGR_EDIT_STD_014", "Kappebene");
        private static readonly Message _MessageCompound =
            new Message("ATH_BGR_EDIT_STD_012", "Zusammengesetztes Teil");
        private static readonly Message _MessageGroup =
            new Message("ATH_BGR_EDIT_STD_011", "Gruppe");
        private static readonly Message _MessageDifferent =
            new Message("ATH_BGR_EDIT_STD_044", "Unterschiedlich");

        /// <summary>
        /// Handed to ToolBarVisibility in the constructor; only these toolbar buttons are
        /// registered, and only the shaded and wire view modes below.
        /// </summary>
        private readonly List<ToolBarButtonType> _ToolBarButtons = new List<ToolBarButtonType>()
        {
            ToolBarButtonType.Load,
            ToolBarButtonType.New,
            ToolBarButtonType.Save,
            ToolBarButtonType.SaveAs,
            ToolBarButtonType.SelectObject,
            ToolBarButtonType.Forward,
            ToolBarButtonType.Backward,
        };
        private readonly List<ViewType> _ViewModeButtons = new List<ViewType>()
        {
            ViewType.Shaded,
            ViewType.Wire,
        };
        /// <summary>
        /// Bound to the view's selection; SelectedItems_CollectionChanged derives CurrentPartVM
        /// from it on every change. Items are expected to be AssemblyPartVM, because a selection of
        /// two or more is cast to that type.
        /// </summary>
        public RangeObservableCollection<object> SelectedItems { get; } = new RangeObservableCollection<Object>();

        /// <summary>
        /// Combo-box entries pairing each type name with its definition type. The last entry
        /// carries a null type, and CmdEditComponent refuses to run when a part's component type is
        /// null. Each instance casts the Message texts to string when it is built.
        /// </summary>
        public List<CPLComboBoxViewObject> ComponentTypes { get; } = new List<CPLComboBoxViewObject>()
        {
            new CPLComboBoxViewObject((string)_MessageExtrusion, null, false, typeof(ExtrusionDefinition)),
            new CPLComboBoxViewObject((string)_MessageDrill, null, false, typeof(DrillDefinition)),
            new CPLComboBoxViewObject((string)_MessageStandardPart, null, false, typeof(StandardPartDefinition)),
            new CPLComboBoxViewObject((string)_MessageScrewedJoint, null, false, typeof(ScrewedJointDefinition)),
            new CPLComboBoxViewObject((string)_MessageSlicePlane, null, false, typeof(SlicePlaneDefinition)),
            new CPLComboBoxViewObject((string)_MessageCompound, null, false, typeof(CompoundOccurence)),
            new CPLComboBoxViewObject((string)_MessageGroup, null, false, typeof(GroupOccurence)),
            new CPLComboBoxViewObject((string)_MessageDifferent, null, false, null),
        };

        private string _ErrorMessage;
        /// <summary>
        /// Raises PropertyChanged only when the text really changes. It is cleared when the
        /// assembly is replaced and after a successful save; derived classes set it.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
            protected set
            {
                if (_ErrorMessage != value)
                {
                    _ErrorMessage = value;
                    NotifyPropertyChanged();
                }
            }
        }

        private string _InfoMessage;
        /// <summary>
        /// Behaves like ErrorMessage, with the same reset points.
        /// </summary>
        public string InfoMessage
        {
            get
            {
                return _InfoMessage;
            }
            protected set
            {
                if (_InfoMessage != value)
                {
                    _InfoMessage = value;
                    NotifyPropertyChanged();
                }
            }
        }


        /// <summary>
        /// Holds the loaded assembly. Only the CurrentAssemblyVM setter writes it, so its
        /// property-changed handler is always moved along with the value.
        /// </summary>
        private AssemblyVM _CurrentAssemblyVM;
        /// <summary>
        /// Holds either a single AssemblyPartVM or a MultiAssemblyPartVM. It is written only
        /// through the CurrentPartVM setter, which keeps the property-changed handler and the
        /// preview in step with it.
        /// </summary>
        private IAssemblyPartVM _CurrentPartVM;
        /// <summary>
        /// While true, SelectedItems_CollectionChanged ignores changes. SetSelection uses it so
        /// that clearing before a new selection does not first push CurrentPartVM to null.
        /// </summary>
        protected bool DisableUpdate { get; set; }


        /// <summary>
        /// Builds the editor around an optional model; a null model gives an editor with no
        /// assembly loaded.
        /// </summary>
        protected AsmDefEditorVM(AssemblyDefinition model)
        {
            TitleGeneral = _WindowTitleDefault;

            ToolBarVisibility.Add(_ToolBarButtons);
            ViewModeVisibility.Add(_ViewModeButtons);
            
            // Subscribed before LoadModel, so the Clear inside LoadModel already runs through the
            // selection handler.
            SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;

            // The set is built by reading CmdEditCutClasses, whose getter creates that command on
            // first access.
            CutClassCommands = new HashSet<Tuple<Message, ICommand>>()
            {
                new Tuple<Message, ICommand>(_MessageEditCutClasses, CmdEditCutClasses),
            };
            // Assigning CutClassLib also publishes CutClasses (with None and Undefined added).
            // ValidateCutClasses returns early here because no assembly is loaded yet; LoadModel
            // triggers it again once the assembly is set.
            CutClassLib = CutClassReader.ReadFromCfg(false);
            LoadModel(model);
        }


        protected abstract void LoadFromDefinition(IAssemblyDefinition definition);

        /// <summary>
        /// Replaces the whole editing state: it drops the current part and the selection, then
        /// builds a new AssemblyVM, or none for a null model. The CurrentAssemblyVM setter resets
        /// the messages, the changed flag, the title and the cut-class check.
        /// </summary>
        protected void LoadModel(AssemblyDefinition model)
        {
            CurrentPartVM = null;
            SelectedItems.Clear();
            // The factory gets a callback that forwards the object it passes to SaveModel, so
            // edits inside the assembly reach the derived class's save logic.
            CurrentAssemblyVM = model != null ? AssemblyVMFactory.CreateAssemblyVM(model, (o) => SaveModel(o)) : null;
            InvalidatePreview();
        }

        /// <summary>
        /// Read by ConfirmClosing to decide whether to ask about saving. Reset to false whenever an
        /// assembly is assigned and after a successful SaveDefinition.
        /// </summary>
        protected bool ModelWasChanged { get; set; }
        
        /// <summary>
        /// Returns true when the editor may close or move on. It asks only when an assembly is
        /// loaded, no command has suspended the prompt, and ModelWasChanged is set. Yes saves, and
        /// the result depends on whether the save worked; No discards; Cancel keeps the editor
        /// open.
        /// </summary>
        protected bool ConfirmClosing()
        {
            if (CurrentAssemblyVM == null)
            {
                return true;
            }

            // Set only for the length of an edit-mode command or InsertAssembly, so any ConfirmOk
            // or ConfirmCancel reached during those calls passes without a prompt.
            if (SuspendClosingConfirmation)
            {
                return true;
            }

            if (ModelWasChanged)
            {
                string assemblyName;
                // The name falls back from the display name to the current label, then to the
                // no-name text. For example, an empty display name with label "B" gives "B".
                // Objects that are not library objects always use the no-name text.
                if (CurrentAssemblyVM.IsLibraryObject)
                {
                    string displayName = CurrentAssemblyVM.DisplayName;
                    string currentLabel = CurrentAssemblyVM.CurrentLabel;
                    assemblyName = !string.IsNullOrWhiteSpace(displayName) ? displayName :
                                   !string.IsNullOrWhiteSpace(currentLabel) ? currentLabel : _MessageNoName;
                }
                else
                {
                    assemblyName = _MessageNoName;
                }
                var result = MessageBox.Show(string.Format(_MessageSaveChanges, assemblyName),
                             _MessageSave, MessageBoxButton.YesNoCancel);
                switch (result)
                {
                    // Writes the model first and then stores the definition without Save As. A
                    // failed library save returns false, so the editor stays open just as with
                    // Cancel.
                    case MessageBoxResult.Yes:
                        SaveModel(false);
                        return SaveDefinition(false);
                    case MessageBoxResult.No:
                        return true;
                    case MessageBoxResult.Cancel:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// OK and Cancel of the dialog both lead to the same save prompt; neither one bypasses it.
        /// </summary>
        protected sealed override bool ConfirmOk()
        {
            return ConfirmClosing();
        }

        protected sealed override bool ConfirmCancel()
        {
            return ConfirmClosing();
        }

        /// <summary>
        /// Stores through the derived SaveToLibrary. Only on success does it clear the changed flag
        /// and both messages, refresh the model and notify the assembly; a failed save leaves every
        /// state as it was and returns false.
        /// </summary>
        protected bool SaveDefinition(bool saveAs)
        {
            var ok = SaveToLibrary(saveAs);
            if (ok)
            {
                ModelWasChanged = false;
                ErrorMessage = null;
                InfoMessage = null;
                UpdateModel();
                CurrentAssemblyVM.Notify();
            }
            return ok;
        }

        protected abstract void UpdateModel();

        protected abstract void SaveModel(bool setChangedFlag);

        protected abstract void SaveModel(IComponentDefinition model);


        protected abstract bool SaveToLibrary(bool saveAs);

        /// <summary>
        /// Builds TitleSpecial from the assembly. A library object contributes its display name if
        /// it has one; any other object contributes the upper-cased no-name text. A non-blank
        /// current label is appended after it. For example, display name "A" with label "B" gives
        /// "A - B", and no assembly gives an empty title.
        /// </summary>
        private void UpdateWindowTitle()
        {
            var title = new StringBuilder();
            if (CurrentAssemblyVM != null)
            {
                if (CurrentAssemblyVM.IsLibraryObject)
                {
                    var displayName = CurrentAssemblyVM.DisplayName;
                    if (!string.IsNullOrWhiteSpace(displayName))
                    {
                        title.Append(displayName);
                    }
                }
                else
                {
                    title.Append(_MessageNoName.get().ToUpper());
                }

                if (!string.IsNullOrWhiteSpace(CurrentAssemblyVM.CurrentLabel))
                {
                    // The separator is added only when something is already in the title, so a
                    // label alone never starts with " - ".
                    var format = (title.Length > 0) ? " - {0}" : "{0}";
                    title.AppendFormat(format, CurrentAssemblyVM.CurrentLabel);
                }
            }

            TitleSpecial = title.ToString();
        }
    
        /// <summary>
        /// Maps the selection to CurrentPartVM: none gives null, one gives that item as an
        /// AssemblyPartVM (or null for anything else), and two or more give a new
        /// MultiAssemblyPartVM over all of them.
        /// </summary>
        private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (DisableUpdate)
            {
                return;
            }

            if (SelectedItems.Count == 0)
            {
                CurrentPartVM = null;
                return;
            }

            if (SelectedItems.Count == 1)
            {
                var first = SelectedItems.First();
                CurrentPartVM = first as AssemblyPartVM;
                return;
            }

            // Cast throws if any selected item is not an AssemblyPartVM, so a multi-selection must
            // hold only parts.
            var list = SelectedItems.Cast<AssemblyPartVM>().ToList();
            CurrentPartVM = new MultiAssemblyPartVM(list);
        }

        /// <summary>
        /// Replaces the selection with a single part. The Clear is muted, so the handler runs only
        /// once, for the final state; a null part is added as an item and leaves CurrentPartVM
        /// null.
        /// </summary>
        protected void SetSelection(AssemblyPartVM partVM)
        {
            DisableUpdate = true;
            SelectedItems.Clear();
            DisableUpdate = false;
            SelectedItems.Add(partVM);
        }

        /// <summary>
        /// Replaces the selection with several parts in one AddRange, under the same muted Clear as
        /// the single-part overload.
        /// </summary>
        protected void SetSelection(ICollection<AssemblyPartVM> partVMs)
        {
            DisableUpdate = true;
            SelectedItems.Clear();
            DisableUpdate = false;
            SelectedItems.AddRange(partVMs);
        }

        public AssemblyVM CurrentAssemblyVM
        {
            get
            {
                return _CurrentAssemblyVM;
            }
            // The handler comes off the old assembly before the new one is stored, so the old one
            // no longer updates the title. Every assignment, even of the same value, resets the
            // messages and the changed flag, rebuilds the title and re-checks cut classes.
            private set
            {
                RemoveHandler(_CurrentAssemblyVM);
                _CurrentAssemblyVM = value;
                AddHandler(_CurrentAssemblyVM);
                ErrorMessage = null;
                InfoMessage = null;
                ModelWasChanged = false;
                UpdateWindowTitle();
                ValidateCutClasses();
                NotifyPropertyChanged();
            }
        }

        public IAssemblyPartVM CurrentPartVM
        {
            get
            {
                return _CurrentPartVM;
            }
            // Acts only when the reference changes. A freshly built MultiAssemblyPartVM is always
            // a new reference, so replacing it still moves the handler and refreshes the preview.
            private set
            {
                if(_CurrentPartVM != value)
                {
                    RemoveHandler(_CurrentPartVM);
                    _CurrentPartVM = value;
                    AddHandler(_CurrentPartVM);
                    InvalidatePreview();
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Exposed as a delegate for the view. It returns true when the first argument is an
        /// AssemblyPartVM strictly below the second; anything that is not an AssemblyPartVM gives
        /// false.
        /// </summary>
        public Func<object, object, bool> IsDescendantOfPredicate
        {
            get
            {
                return IsDescendantOf;
            }
        }
        
        private static bool IsDescendantOf(object descendant, object ancestor)
        {
            return IsDescendantOf(descendant as AssemblyPartVM, ancestor as AssemblyPartVM);
        }

        /// <summary>
        /// Walks up the Parent chain starting at the parent, so a part is never its own descendant.
        /// With C under B under A, (C, A) is true and (A, C) is false.
        /// </summary>
        private static bool IsDescendantOf(AssemblyPartVM descendant, AssemblyPartVM ancestor)
        {
            if (ancestor == null || descendant == null) { return false; }
            var parent = descendant.Parent;
            while (parent != null)
            {
                if (object.Equals(parent, ancestor))
                {
                    return true;
                }
                parent = parent.Parent;
            }
            return false;
        }

        private void AddHandler(AssemblyVM assemblyVM)
        {
            if (assemblyVM != null)
            {
                // PropertyChangedEventManager holds the listener weakly, and string.Empty
                // subscribes to changes of every property, not just one.
                PropertyChangedEventManager.AddHandler(assemblyVM, CurrentAssemblyVM_PropertyChanged, string.Empty);
            }
        }

        private void RemoveHandler(AssemblyVM assemblyVM)
        {
            if (assemblyVM != null)
            {
                PropertyChangedEventManager.RemoveHandler(assemblyVM, CurrentAssemblyVM_PropertyChanged, string.Empty);
            }
        }

        private void AddHandler(IAssemblyPartVM assemblyPartVM)
        {
            if(assemblyPartVM != null)
            {
                PropertyChangedEventManager.AddHandler(assemblyPartVM, CurrentAssemblyPartVM_PropertyChanged, string.Empty);
            }
        }

        private void RemoveHandler(IAssemblyPartVM assemblyPartVM)
        {
            if(assemblyPartVM != null)
            {
                PropertyChangedEventManager.RemoveHandler(assemblyPartVM, CurrentAssemblyPartVM_PropertyChanged, string.Empty);
            }
        }

        /// <summary>
        /// Only a CurrentLabel change matters here, because the window title shows the label;
        /// derived classes may react to more properties.
        /// </summary>
        protected virtual void CurrentAssemblyVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "CurrentLabel")
            {
                UpdateWindowTitle();
            }
        }

        /// <summary>
        /// Any property change of the current part, single or multi, redraws the preview.
        /// </summary>
        protected virtual void CurrentAssemblyPartVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            InvalidatePreview();
        }

        /// <summary>
        /// Returns the occurrence whose own Parts list contains the given part, found by a
        /// depth-first search through the occurrences among the assembly's parts. A part that sits
        /// directly in the assembly is not inside any occurrence, so the result for it is null.
        /// </summary>
        protected AssemblyOccurrenceVM FindOccurence(AssemblyPartVM partVM)
        {
            if (CurrentAssemblyVM == null)
            {
                return null;
            }
            foreach (var part in CurrentAssemblyVM.Parts)
            {
                var occurence = FindOccurence(part as AssemblyOccurrenceVM, partVM);
                if(occurence != null)
                {
                    return occurence;
                }
            }
            return null;
        }

        /// <summary>
        /// Parts are matched by reference. The first direct match wins before any deeper occurrence
        /// is searched, and the innermost containing occurrence is returned. Non-occurrence parts
        /// end the recursion through the null check.
        /// </summary>
        private AssemblyOccurrenceVM FindOccurence(AssemblyOccurrenceVM occurenceVM, AssemblyPartVM partVM)
        {
            if(occurenceVM == null)
            {
                return null;
            }
            foreach(var part in occurenceVM.Parts)
            {
                if(part == partVM)
                {
                    return occurenceVM;
                }

                var occurence = FindOccurence(part as AssemblyOccurrenceVM, partVM);
                if(occurence != null)
                {
                    return occurence;
                }
            }
            return null;
        }


        /// <summary>
        /// Creates a new part of type T through the derived factory with nothing to copy from, adds
        /// it to the assembly, and selects it if the assembly returned a view model. With no
        /// assembly loaded it does nothing.
        /// </summary>
        protected void AddPart<T>() where T : class, IPartDefinition
        {
            if (CurrentAssemblyVM == null)
            {
                return;
            }
            var newPart = CreatePart<T>();
            var partVM = CurrentAssemblyVM.AddPart(newPart);
            if (partVM != null)
            {
                SetSelection(partVM);
            }
        }


        /// <summary>
        /// Works like AddPart but for occurrences; the created object goes to AddOccurence, and the
        /// returned view model is selected.
        /// </summary>
        protected void AddOccurence<T>() where T : class, IAssemblyOccurence
        {
            if (CurrentAssemblyVM == null)
            {
                return;
            }
            var copyFrom = CreateOccurence<T>();
            var partVM = CurrentAssemblyVM.AddOccurence(copyFrom);
            if (partVM != null)
            {
                SetSelection(partVM);
            }
        }


        /// <summary>
        /// Numeric codes that are cast to int and passed to CompleteAction, or compared with dialog
        /// results; for example, TryEditLabel and CmdEditCutClasses treat 1 (Ok) as acceptance.
        /// </summary>
        public enum ReturnCode
        {
            Cancel = 0,
            Ok = 1,
            OpenExtendedDialog = 2,
            Reset = 3,
            EditMove = 4,
            EditRotate = 5,
            EditMirror = 6,
            InsertAssembly = 7,
            // The names AsmDefEditorCmd (002) reads: the edit modes, the opened editor and the
            // positive answer of ShowMessageBox under its names.
            NoResult = Cancel,
            Confirm = Ok,
            Yes = Ok,
            Translate = EditMove,
            Rotate = EditRotate,
            Reflection = EditMirror,
        }

        /// <summary>
        /// Shows a message of the editor with Yes and No; Yes gives ReturnCode.Yes, anything else
        /// NoResult.
        /// </summary>
        public static ReturnCode ShowMessageBox(string message)
        {
            var result = MessageBox.Show(message, _WindowTitleDefault, MessageBoxButton.YesNo);
            return result == MessageBoxResult.Yes ? ReturnCode.Yes : ReturnCode.NoResult;
        }

        /// <summary>
        /// Hooks AsmDefEditorCmd calls around a value picked in the drawing: before, with the
        /// current value of the primary edit mode; after, with the editor, that mode and the two
        /// parts of the picked value. Unset unless someone wants to follow the edit.
        /// </summary>
        public static Action<string> SetValueBefore { get; set; }
        public static Action<AsmDefEditorVM, TransformationType, string, string> SetValueAfter { get; set; }

        private ICommand _CmdEditMove;
        public ICommand CmdEditMove
        {
            get
            {
                if (_CmdEditMove == null)
                {
                    _CmdEditMove = CreateEditModeCommand(ReturnCode.EditMove);
                }
                return _CmdEditMove;
            }
        }

        private ICommand _CmdEditRotate;
        public ICommand CmdEditRotate
        {
            get
            {
                if (_CmdEditRotate == null)
                {
                    _CmdEditRotate = CreateEditModeCommand(ReturnCode.EditRotate);
                }
                return _CmdEditRotate;
            }
        }

        private ICommand _CmdEditMirror;
        public ICommand CmdEditMirror
        {
            get
            {
                if (_CmdEditMirror == null)
                {
                    _CmdEditMirror = CreateEditModeCommand(ReturnCode.EditMirror);
                }
                return _CmdEditMirror;
            }
        }

        private bool SuspendClosingConfirmation { get; set; }

        /// <summary>
        /// Builds one of the three edit-mode commands; they differ only in the code passed on
        /// through CompleteAction.
        /// </summary>
        private ICommand CreateEditModeCommand(ReturnCode code)
        {
            // The prompt is suspended while CompleteAction runs, so the closing that the code
            // triggers does not ask about saving; afterwards the flag is cleared again.
            return new RelayCommand((o) =>
            {
                SuspendClosingConfirmation = true;
                CompleteAction?.Invoke((int)code);
                SuspendClosingConfirmation = false;
            },
            (o) =>
            {
                if (CurrentAssemblyVM != null)
                {
                    var partVM = CurrentPartVM as AssemblyPartVM;
                    if (partVM != null)
                    {
                        return CurrentAssemblyVM.Parts.Contains(partVM);
                    }
                }
                return false;
            });
        }


        /// <summary>
        /// Menu entries for cut-class editing, built once in the constructor.
        /// </summary>
        public ISet<Tuple<Message, ICommand>> CutClassCommands { get; }


        /// <summary>
        /// Starts empty and is replaced as a whole by UpdateCutClasses, which raises
        /// PropertyChanged for the binding.
        /// </summary>
        private ISet<CutClass> _CutClasses = new HashSet<CutClass>();
        public ISet<CutClass> CutClasses
        {
            get
            {
                return _CutClasses;
            }
            private set
            {
                _CutClasses = value;
                NotifyPropertyChanged();
            }
        }

        private CutClassLibrary _CutClassLib = null;
        /// <summary>
        /// Every assignment first reconciles the loaded parts with the library and then republishes
        /// CutClasses, so the two stay in step.
        /// </summary>
        protected CutClassLibrary CutClassLib
        {
            get
            {
                return _CutClassLib;
            }
            private set
            {
                _CutClassLib = value;
                ValidateCutClasses();
                UpdateCutClasses();
            }
        }

        /// <summary>
        /// Adds the None and Undefined entries to the library's set before publishing it, so both
        /// can always be chosen. This needs CutClassLib to be non-null.
        /// </summary>
        private void UpdateCutClasses()
        {
            var cutClasses = CutClassLib.CutClasses;
            cutClasses.Add(CutClass.None);
            cutClasses.Add(CutClass.Undefined);
            CutClasses = cutClasses;
        }

        /// <summary>
        /// For each top-level part whose cut class is not null, not None and not in the library, it
        /// adds a context class of that name, writes the library back to the configuration, and
        /// finally republishes CutClasses once. With no library or no assembly loaded it does
        /// nothing.
        /// </summary>
        private void ValidateCutClasses()
        {
            if (CutClassLib == null || CurrentAssemblyVM == null)
            {
                return;
            }
            bool cutClassUpdateRequired = false;
            foreach (var partVM in CurrentAssemblyVM.Parts)
            {
                var cutClass = partVM.Cut.Value;
                if (cutClass != null && !CutClassLib.Contains(cutClass) && cutClass != CutClass.None)
                {
                    CutClassReader.WriteToCfg(CutClassLib.AddContextClass(cutClass.Name));
                    cutClassUpdateRequired = true;
                }
            }
            if(cutClassUpdateRequired)
            {
                UpdateCutClasses();
            }
        }

        protected abstract void EditItemNumber(AssemblyVM assemblyVM);
    

        private ICommand _CmdSetItemNumber;
        public ICommand CmdSetItemNumber
        {
            get
            {
                if (_CmdSetItemNumber == null)
                {
                    // Accepts either the assembly or a part as the parameter. The assembly is
                    // tested first, so an object that is both is handled as the assembly.
                    _CmdSetItemNumber = new RelayCommand(
                    (o) =>
                    {
                        var assemblyVM = o as AssemblyVM;
                        if (assemblyVM != null)
                        {
                            EditItemNumber(assemblyVM);
                            return;
                        }

                        var partVM = o as AssemblyPartVM;
                        if (partVM != null)
                        {
                            EditItemNumber(partVM);
                        }
                    },
                    (o) =>
                    {
                        // The assembly is always allowed; a part is allowed only while its
                        // ItemNumber entry is enabled, and null or other types give false.
                        return o is AssemblyVM || (o as AssemblyPartVM)?.ItemNumber.IsEnabled == true;
                    });
                }
                return _CmdSetItemNumber;
            }
        }

        protected abstract void EditItemNumber(AssemblyPartVM partVM);

        private ICommand _CmdSetMaterial;
        public ICommand CmdSetMaterial
        {
            get
            {
                if (_CmdSetMaterial == null)
                {
                    // Works on CurrentPartVM, not on the command parameter, and only for models
                    // that are IPhysicalPart.
                    _CmdSetMaterial = new RelayCommand(
                        (o) =>
                        {
                            var partVM = CurrentPartVM as AssemblyPartVM;
                            if (partVM == null)
                            {
                                return;
                            }
                            // helpFind fills the help file name through the ref parameter; the
                            // material-tree dialog gets that name, a help topic and the window
                            // handle as its owner.
                            var dllName = string.Empty;
                            Dlg.helpFind("~", ref dllName);
                            var env = new DlgEnvMatTree
                            {
                                bFull = false,
                                bAll = true,
                            };
                            env.helpFile = dllName;
                            env.helpTopic = "~_MAT_SELECT";
                            env.hWndParent = WindowHandle.ToInt64();

                            var physicalPart = partVM.Model as IPhysicalPart;
                            var initMaterial = physicalPart != null ? physicalPart.Material : string.Empty;
                            // The dialog receives the part's current material (empty when the
                            // model is not IPhysicalPart) and writes the choice back into the same
                            // variable; only a return of 1 applies it.
                            var ret = Dlg.MatTree(env, ref initMaterial);
                            if (ret == 1) // ok
                            {
                                partVM.SetMaterial(initMaterial);
                            }
                        },
                        (o) =>
                        {
                            var partVM = CurrentPartVM as AssemblyPartVM;
                            return partVM != null && partVM.Model is IPhysicalPart;
                        });
                }
                return _CmdSetMaterial;
            }
        }



        private ICommand _CmdEditLabel;
        public ICommand CmdEditLabel
        {
            get
            {
                if (_CmdEditLabel == null)
                {
                    // Edits the label of whatever is passed in: an assembly always, a part only if
                    // its model is ILocalizable. The label changes only when the dialog is
                    // confirmed.
                    _CmdEditLabel = new RelayCommand(
                    (o) =>
                    {
                        var assemblyVM = o as AssemblyVM;
                        if (assemblyVM != null)
                        {
                            string label;
                            if (TryEditLabel(assemblyVM.GetLabel(), out label))
                            {
                                assemblyVM.SetLabel(label);
                            }
                        }
                        else
                        {
                            var partVM = o as AssemblyPartVM;
                            if (partVM != null && partVM.Model is ILocalizable)
                            {
                                string label;
                                if (TryEditLabel(partVM.GetLabel(), out label))
                                {
                                    partVM.SetLabel(label);
                                }
                            }
                        }
                    },
                    (o) =>
                    {
                        return o is AssemblyVM || (o as AssemblyPartVM)?.Model is ILocalizable;
                    });
                }
                return _CmdEditLabel;
            }
        }
    
        /// <summary>
        /// Opens the label dialog with the initial label and reports success when the dialog
        /// returns Ok (1); result receives whatever the dialog left in label, even on cancel.
        /// </summary>
        internal static bool TryEditLabel(string initialLabel, out string result)
        {
            string label = null;
            int ret = Dlg.LabelEdit(new DlgEnv(), ref label, 0, initialLabel, "-1");
            result = label;
            return ret == (int)ReturnCode.Ok;
        }

        private ICommand _CmdEditCutClasses;
        public ICommand CmdEditCutClasses
        {
            get
            {
                if (_CmdEditCutClasses == null)
                {
                    // Opens the cut-class editor on a fresh read of the configuration. Only OK
                    // continues: the edited library is written to the configuration and to the dex
                    // file, becomes CutClassLib (which revalidates and republishes), and is
                    // checked once more against the parts.
                    _CmdEditCutClasses = new RelayCommand(
                        (o) =>
                        {
                            var partVM = CurrentPartVM as AssemblyPartVM;
                            if (partVM == null)
                            {
                                return;
                            }

                            var dlg = new CutClassEditorView();
                            var vm = new CutClassEditorVM(CutClassReader.ReadFromCfg(true), CutClassReader.GetDexFileInfo());
                            if (dlg.ShowWindow(vm, WindowHandle) != (int)ReturnCode.Ok)
                            {
                                return;
                            }

                            CutClassReader.WriteToCfg(vm.CutClassLib);
                            CutClassReader.WriteCfgToDexFile();
                            CutClassLib = vm.CutClassLib;
                            ValidateCutClasses();

                            // A class picked in the dialog is applied to the current part last,
                            // after the library already contains it.
                            CutClass cutClass = vm.SelectedCutClass;
                            if (cutClass != null)
                            {
                                partVM.Cut.Value = cutClass;
                            }
                        },
                        (o) =>
                        {
                            var partVM = CurrentPartVM as AssemblyPartVM;
                            return partVM != null && partVM.Cut.IsEnabled;
                        });
                }
                return _CmdEditCutClasses;
            }
        }

        private ICommand _CmdEditPartOfOccurrence;
        public ICommand CmdEditPartOfOccurrence
        {
            get
            {
                if (_CmdEditPartOfOccurrence == null)
                {
                    // Leaves the current assembly and opens the definition of the occurrence that
                    // directly contains the given part. ConfirmClosing runs first, so a Cancel at
                    // the save prompt stops the switch.
                    _CmdEditPartOfOccurrence = new RelayCommand(
                        (o) =>
                        {
                            var partVM = o as AssemblyPartVM;
                            if (partVM != null)
                            {
                                var occurence = FindOccurence(partVM);
                                if (occurence != null && ConfirmClosing())
                                {
                                    LoadFromDefinition(occurence.Model.AssemblyDefinition);
                                    // Reads CurrentAssemblyVM after LoadFromDefinition and matches
                                    // by model name; with duplicate names the first one is
                                    // selected. Without a match, the selection holds one null
                                    // entry and CurrentPartVM ends up null.
                                    var part = CurrentAssemblyVM.Parts.FirstOrDefault(p => p.Model.Name == partVM.Model.Name);
                                    SetSelection(part);
                                }
                            }
                        },
                        (o) =>
                        {
                            var partVM = o as AssemblyPartVM;
                            return partVM != null && FindOccurence(partVM) != null;
                        });
                }
                return _CmdEditPartOfOccurrence;
            }
        }

        private ICommand _CmdEditDefinition;
        public ICommand CmdEditDefinition
        {
            get
            {
                if (_CmdEditDefinition == null)
                {
                    // Opens the definition behind an occurrence, after the same save prompt, and
                    // selects its first part, or nothing if it has none.
                    _CmdEditDefinition = new RelayCommand(
                        (o) =>
                        {
                            var occurenceVM = o as AssemblyOccurrenceVM;
                            if (occurenceVM != null && ConfirmClosing())
                            {
                                LoadFromDefinition(occurenceVM.Model.AssemblyDefinition);
                                var partVM = CurrentAssemblyVM.Parts.FirstOrDefault();
                                SetSelection(partVM);
                            }
                        },
                        (o) =>
                        {
                            return o is AssemblyOccurrenceVM;
                        });
                }
                return _CmdEditDefinition;
            }
        }

        protected abstract ICollection<AssemblyPartVM> AddParts();

        protected abstract AssemblyPartVM CreateCopy(AssemblyPartVM partVM);

        private ICommand _CmdAddParts;
        public ICommand CmdAddParts
        {
            get
            {
                if (_CmdAddParts == null)
                {
                    // Adds parts through the derived AddParts and selects only the first one
                    // returned; a null or empty result leaves the selection unchanged.
                    _CmdAddParts = new RelayCommand(
                    (o) =>
                    {
                        var parts = AddParts();
                        if (parts != null && parts.Count > 0)
                        {
                            SetSelection(parts.First());
                        }
                    },
                    (o) =>
                    {
                        // Enabled with an assembly and no selection, or with a single part that
                        // sits directly in the assembly; a multi-selection or a nested part
                        // disables it.
                        if (CurrentAssemblyVM != null)
                        {
                            if (CurrentPartVM != null)
                            {
                                var partVM = CurrentPartVM as AssemblyPartVM;
                                return partVM != null && CurrentAssemblyVM.Parts.Contains(partVM);
                            }
                            return true;
                        }
                        return false;
                    });
                }
                return _CmdAddParts;
            }
        }


        private ICommand _CmdRemoveParts;
        public ICommand CmdRemoveParts
        {
            get
            {
                if (_CmdRemoveParts == null)
                {
                    // Removes the selected part or parts from the assembly and then clears the
                    // selection, which sets CurrentPartVM to null through the handler.
                    _CmdRemoveParts = new RelayCommand(
                        (o) =>
                        {
                            var partVM = CurrentPartVM as AssemblyPartVM;
                            if (partVM != null)
                            {
                                CurrentAssemblyVM.RemovePart(partVM);
                                SelectedItems.Clear();
                                return;
                            }

                            var multiVM = CurrentPartVM as MultiAssemblyPartVM;
                            if (multiVM != null)
                            {
                                foreach (var part in multiVM.Parts)
                                {
                                    CurrentAssemblyVM.RemovePart(part);
                                }
                                SelectedItems.Clear();
                            }
                        },
                        (o) =>
                        {
                            if (CurrentAssemblyVM == null)
                            {
                                return false;
                            }
                            var partVM = CurrentPartVM as AssemblyPartVM;
                            if (partVM != null)
                            {
                                return CurrentAssemblyVM.Parts.Contains(partVM);
                            }
                            var multiVM = CurrentPartVM as MultiAssemblyPartVM;
                            // A multi-selection may be removed only if every part in it sits
                            // directly in the assembly.
                            return multiVM != null && multiVM.Parts.All(p => CurrentAssemblyVM.Parts.Contains(p));
                        });
                }
                return _CmdRemoveParts;
            }
        }

        protected abstract void SetRegionType(ExtrusionVM extrusionVM, ExtrusionDefinition.RegionType regionType);

        protected abstract IPartDefinition CreatePart<T>(IComponentDefinition copyFrom = null) where T : class, IPartDefinition;

        protected abstract T CreateOccurence<T>(IComponentDefinition copyFrom = null) where T : class, IAssemblyOccurence;


        private ICommand _CmdAddStandardPart;
        public ICommand CmdAddStandardPart
        {
            get
            {
                if (_CmdAddStandardPart == null)
                {
                    _CmdAddStandardPart = new RelayCommand(
                        (o) =>
                        {
                            AddPart<StandardPartDefinition>();
                        });
                }
                return _CmdAddStandardPart;
            }
        }

        private ICommand _CmdAddDrill;
        public ICommand CmdAddDrill
        {
            get
            {
                if (_CmdAddDrill == null)
                {
                    _CmdAddDrill = new RelayCommand(
                        (o) =>
                        {
                            AddPart<DrillDefinition>();
                        });
                }
                return _CmdAddDrill;
            }
        }

        private ICommand _CmdAddExtrusion;
        public ICommand CmdAddExtrusion
        {
            get
            {
                if (_CmdAddExtrusion == null)
                {
                    _CmdAddExtrusion = new RelayCommand(
                        (o) =>
                        {
                            AddPart<ExtrusionDefinition>();
                        });
                }
                return _CmdAddExtrusion;
            }
        }

        private ICommand _CmdAddScrewedJoint;
        public ICommand CmdAddScrewedJoint
        {
            get
            {
                if (_CmdAddScrewedJoint == null)
                {
                    _CmdAddScrewedJoint = new RelayCommand(
                        (o) =>
                        {
                            AddPart<ScrewedJointDefinition>();
                        });
                }
                return _CmdAddScrewedJoint;
            }
        }

        private ICommand _CmdAddSlicePlane;
        public ICommand CmdAddSlicePlane
        {
            get
            {
                if (_CmdAddSlicePlane == null)
                {
                    _CmdAddSlicePlane = new RelayCommand(
                        (o) =>
                        {
                            AddPart<SlicePlaneDefinition>();
                        });
                }
                return _CmdAddSlicePlane;
            }
        }

        private ICommand _CmdAddCompound;
        public ICommand CmdAddCompound
        {
            get
            {
                if (_CmdAddCompound == null)
                {
                    _CmdAddCompound = new RelayCommand(
                        (o) =>
                        {
                            AddOccurence<CompoundOccurence>();
                        });
                }
                return _CmdAddCompound;
            }
        }

        private ICommand _CmdAddGroup;
        public ICommand CmdAddGroup
        {
            get
            {
                if (_CmdAddGroup == null)
                {
                    _CmdAddGroup = new RelayCommand(
                        (o) =>
                        {
                            AddOccurence<GroupOccurence>();
                        });
                }
                return _CmdAddGroup;
            }
        }


        private ICommand _CmdEditRegionType;
        public ICommand CmdEditRegionType
        {
            get
            {
                if (_CmdEditRegionType == null)
                {
                    // The parameter must be a boxed RegionType and the current part an
                    // ExtrusionVM; SetRegionType runs only when the region actually changes.
                    _CmdEditRegionType = new RelayCommand(
                        (o) =>
                        {
                            var extrusionVM = CurrentPartVM as ExtrusionVM;
                            if (extrusionVM != null && o is ExtrusionDefinition.RegionType)
                            {
                                var region = (ExtrusionDefinition.RegionType)o;
                                if (extrusionVM.Region != region)
                                {
                                    SetRegionType(extrusionVM, region);
                                }
                            }
                        });
                }
                return _CmdEditRegionType;
            }
        }

        protected abstract void EditComponent(IAssemblyPartVM partVM);


        private ICommand _CmdEditComponent;
        public ICommand CmdEditComponent
        {
            get
            {
                if (_CmdEditComponent == null)
                {
                    // Passes the current part, single or multi, to the derived editor. A
                    // multi-selection is rewrapped afterwards so that the new wrapper refreshes
                    // the preview and the bindings.
                    _CmdEditComponent = new RelayCommand(
                        (o) =>
                        {
                            var partVM = CurrentPartVM;
                            if (partVM != null)
                            {
                                EditComponent(partVM);
                                if (partVM is MultiAssemblyPartVM)
                                {
                                    CurrentPartVM = new MultiAssemblyPartVM(SelectedItems.Cast<AssemblyPartVM>().ToList());
                                }
                            }
                        },
                        (o) =>
                        {
                            var multiPartVM = CurrentPartVM as MultiAssemblyPartVM;
                            // A mixed-region extrusion multi-selection is disabled: GetCommonValue
                            // falls back to Unknown, and Unknown blocks the command. Otherwise the
                            // part needs a known type that is not a slice plane.
                            if (multiPartVM != null && multiPartVM.ComponentType.Value == typeof(ExtrusionDefinition))
                            {
                                return multiPartVM.GetCommonValue(p => (p.Model as ExtrusionDefinition).Region, ExtrusionDefinition.RegionType.Unknown) != ExtrusionDefinition.RegionType.Unknown;
                            }
                            var partVM = CurrentPartVM;
                            return partVM != null && partVM.ComponentType.Value != null && partVM.ComponentType.Value != typeof(SlicePlaneDefinition);
                        });
                }
                return _CmdEditComponent;
            }
        }

        private ISet<Tuple<Message, ICommand>> _ChangeComponentTypeCommands;
        public ISet<Tuple<Message, ICommand>> ChangeComponentTypeCommands
        {
            get
            {
                // Built on first access, with one entry per target type; part types and occurrence
                // types use different replace paths.
                if (_ChangeComponentTypeCommands == null)
                {
                    _ChangeComponentTypeCommands = new HashSet<Tuple<Message, ICommand>>()
                    {
                        Tuple.Create(_MessageExtrusion, CreateChangeToPartCommand<ExtrusionDefinition>()),
                        Tuple.Create(_MessageDrill, CreateChangeToPartCommand<DrillDefinition>()),
                        Tuple.Create(_MessageStandardPart, CreateChangeToPartCommand<StandardPartDefinition>()),
                        Tuple.Create(_MessageScrewedJoint, CreateChangeToPartCommand<ScrewedJointDefinition>()),
                        Tuple.Create(_MessageSlicePlane, CreateChangeToPartCommand<SlicePlaneDefinition>()),
                        Tuple.Create(_MessageCompound, CreateChangeToOccurenceCommand<CompoundOccurence>()),
                        Tuple.Create(_MessageGroup, CreateChangeToOccurenceCommand<GroupOccurence>()),
                    };
                }
                return _ChangeComponentTypeCommands;
            }
        }

        /// <summary>
        /// Allowed only for a single part directly in the assembly whose model's exact runtime type
        /// is not T. For example, an ExtrusionDefinition part disables the Extrusion entry and
        /// enables the others. A model of a type derived from T still counts as different.
        /// </summary>
        private bool CanExecuteChangeTypeCommand<T>() where T : class, IComponentDefinition
        {
            if (CurrentAssemblyVM != null)
            {
                var partVM = CurrentPartVM as AssemblyPartVM;
                if (partVM != null && CurrentAssemblyVM.Parts.Contains(partVM))
                {
                    return typeof(T) != (partVM.Model).GetType();
                }
            }
            return false;
        }

        /// <summary>
        /// Creates a T from the current part's model as the copy source, swaps it in place through
        /// ReplacePart, and selects the replacement; a null result from CreatePart changes nothing.
        /// </summary>
        private ICommand CreateChangeToPartCommand<T>() where T : class, IPartDefinition
        {
            return new RelayCommand(
            (o) =>
            {
                var partVM = CurrentPartVM as AssemblyPartVM;
                if (partVM != null)
                {
                    var part = CreatePart<T>(partVM.Model);
                    if (part != null)
                    {
                        var changedPartVM = CurrentAssemblyVM.ReplacePart(partVM, part);
                        SetSelection(changedPartVM);
                    }
                }
            },
            (o) =>
            {
                return CanExecuteChangeTypeCommand<T>();
            });
        }

        /// <summary>
        /// Same flow as CreateChangeToPartCommand, but the new occurrence goes through
        /// ReplaceOccurence.
        /// </summary>
        private ICommand CreateChangeToOccurenceCommand<T>() where T : class, IAssemblyOccurence
        {
            return new RelayCommand(
            (o) =>
            {
                var partVM = CurrentPartVM as AssemblyPartVM;
                if (partVM != null)
                {
                    var copyOf = CreateOccurence<T>(partVM.Model);
                    if (copyOf != null)
                    {
                        var occurence = CurrentAssemblyVM.ReplaceOccurence(partVM, copyOf);
                        SetSelection(occurence);
                    }
                }
            },
            (o) =>
            {
                return CanExecuteChangeTypeCommand<T>();
            });
        }


        private ICommand _CmdInsertAssembly;
        public ICommand CmdInsertAssembly
        {
            get
            {
                if (_CmdInsertAssembly == null)
                {
                    // Suspends the save prompt while the derived InsertAssembly runs, as the
                    // edit-mode commands do.
                    _CmdInsertAssembly = new RelayCommand(
                    (o) =>
                    {
                        SuspendClosingConfirmation = true;
                        InsertAssembly();
                        SuspendClosingConfirmation = false;
                    },
                    (o) =>
                    {
                        // With no assembly the lifted comparison null > 0 is false, so the command
                        // needs a loaded assembly with at least one part.
                        return CurrentAssemblyVM?.Parts.Count > 0;
                    });
                }
                return _CmdInsertAssembly;
            }
        }

        protected abstract void InsertAssembly();


        private ICommand _CmdCopy;
        public ICommand CmdCopy
        {
            get
            {
                if (_CmdCopy == null)
                {
                    // Copies the single part or each part of a multi-selection through CreateCopy
                    // and selects the copies instead of the originals.
                    _CmdCopy = new RelayCommand(
                        (o) =>
                        {
                            var partVM = CurrentPartVM as AssemblyPartVM;
                            if (partVM != null)
                            {
                                var newPartVM = CreateCopy(partVM);
                                if (newPartVM != null)
                                {
                                    SetSelection(newPartVM);
                                }
                                return;
                            }

                            var multiVM = CurrentPartVM as MultiAssemblyPartVM;
                            if (multiVM != null)
                            {
                                // Copies that come back null are skipped, so the new selection can
                                // be smaller than the original one.
                                var newList = new List<AssemblyPartVM>();
                                foreach (var part in multiVM.Parts)
                                {
                                    var newPartVM = CreateCopy(part);
                                    if (newPartVM != null)
                                    {
                                        newList.Add(newPartVM);
                                    }
                                }
                                SetSelection(newList);
                            }
                        });
                }
                return _CmdCopy;
            }
        }
    }
}
