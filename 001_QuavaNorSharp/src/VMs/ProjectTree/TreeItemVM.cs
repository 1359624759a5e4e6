/*
 * Base view model for a node of the project tree, wrapping one TreeItem model and its parent
 * NodeVM. It keeps a cached Label in step with the model and the application language through weak
 * PropertyChanged subscriptions made in the constructor and removed in the finalizer. It also
 * relays every model property change to its own listeners. Owner and the context menu commands are
 * delegated to Parent, so an item without a parent has no owner. Selection, drop target, enabled,
 * label, icon and validity properties raise change notifications only when their value actually
 * changes.
 */
namespace QuavaNorSharp.VMs.ProjectTree {
    using NetBase.VMs;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Input;

    //============================================================
    public class TreeItemVM : BaseVM {  
        /// <summary>
        /// Property names used in change notifications, so derived classes and the view can refer
        /// to them without literal strings.
        /// </summary>
        public const string NameOfLabel = "Label";
        public const string NameOfParent = "Parent";
        public const string NameOfCurrentIcon = "CurrentIcon";
        public const string NameOfStatusText = "StatusText";
        public const string NameOfCanEdit = "CanEdit";
        public const string NameOfIsEnabled = "IsEnabled";
        public const string NameOfIsSelected = "IsSelected";
        public const string NameOfIsDropTarget = "IsDropTarget";
        private Models.AthProject.TreeItem _Model;
        private bool _isSelected;
        private bool _IsDropTarget;
        private bool _IsEnabled = true;
        private bool _IsDataValid = true;

        protected NodeVM _Parent;
        private TreeItemIcon _CurrentIcon;
        private string _Label = "";
        /// <summary>
        /// Reused by the ReferenceVMs getter, which clears and refills it on each read.
        /// </summary>
        private IList<TreeItemVM> _ReferenceVMs = new List<TreeItemVM>();

        //============================================================
        public TreeItemVM(Models.AthProject.TreeItem model, NodeVM Parent) {
            _Model = model;
            _Parent = Parent;
            // Copied once here so that Label notifies only on real changes; later updates come
            // from the model and language handlers.
            _Label = model.Label;

            //----------
            PropertyChangedEventManager.AddHandler(Model, OnModelPropertyChanged, string.Empty);
            PropertyChangedEventManager.AddHandler(ApplicationSettingsVM.Instance, OnApplicationLanguageChanged, nameof(ApplicationSettingsVM.Instance.CountryCode));
        }

        /// <summary>
        /// Removes both subscriptions when the item is finalized. _Model is set to null so the
        /// model handler is removed only once.
        /// </summary>
        ~TreeItemVM() {
            if (_Model != null) {
                PropertyChangedEventManager.RemoveHandler(Model, OnModelPropertyChanged, string.Empty);
                _Model = null;
            }
            PropertyChangedEventManager.RemoveHandler(ApplicationSettingsVM.Instance, OnApplicationLanguageChanged, nameof(ApplicationSettingsVM.Instance.CountryCode));
        }

        protected virtual void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only the wrapped model may raise this; any other sender throws.
            if (sender != _Model) { throw new Exception("Wrong sender"); }

            switch (e.PropertyName) {
                // A change of HasAttachment also announces CanEdit. ModelUpdated re-reads the
                // model's label, which raises Label only if the text differs.
                case nameof(_Model.HasAttachment): NotifyPropertyChanged(NameOfCanEdit); break;
                case nameof(_Model.ModelUpdated): Label = Model.Label; break;
            }

            // Every model property change is re-raised under the same name, so bindings to
            // same-named properties of this view model refresh.
            NotifyPropertyChanged(e.PropertyName);
        }

        protected virtual void OnApplicationLanguageChanged(object sender, PropertyChangedEventArgs e) {
            if (sender != ApplicationSettingsVM.Instance) { throw new Exception("Wrong sender"); }
            // Re-reads the label whenever the country code changes, so the text is taken again
            // after a language switch.
            Label = Model.Label;
        }

        //============================================================
        public virtual AthProjectBrowserVM Owner {
            get {
                // An item without a parent throws here. So do the context menu commands and
                // setting IsDropTarget to true, since they all go through Owner.
                if (Parent == null) { throw new Exception("No Owner assigned!"); }
                return Parent.Owner;
            }
        }

        public virtual DataSource Source {
            get {
                // Without a parent the source defaults to ATHENA; otherwise it comes from the
                // parent.
                if (Parent == null) { return DataSource.ATHENA; }
                return Parent.Source;
            }
        }

        public bool IsEnabled {
            get => _IsEnabled;
            set {
                if (_IsEnabled != value) {
                    _IsEnabled = value;
                    NotifyPropertyChanged(NameOfIsEnabled);
                }
            }
        }

        public Models.AthProject.TreeItem Model {
            get {
                return _Model;
            }
        }

        public bool IsDataValid {
            get { return _IsDataValid; }
            protected set {
                if (_IsDataValid != value) {
                    _IsDataValid = value;
                    NotifyPropertyChanged("IsDataValid");
                }
            }
        }

        protected void Validate() {
            IsDataValid = IsValid();
        }

        public bool IsReference {
            get { return Model.IsReference; }
        }


        public bool IsSelected {
            get => _isSelected;
            set {
                if (_isSelected != value) {
                    _isSelected = value;
                    NotifyPropertyChanged(NameOfIsSelected);
                }
            }
        }


        public bool IsDropTarget {
            get => _IsDropTarget;
            set {
                if (_IsDropTarget != value) {
                    _IsDropTarget = value;

                    // Only a change to true reports this item to Owner as the drop target; a
                    // change to false leaves Owner.DropTarget as it is.
                    if (_IsDropTarget) {
                        Owner.DropTarget = this;
                    }
                    NotifyPropertyChanged(NameOfIsDropTarget);
                }
            }
        }

        public bool HasAttachment {
            get {
                // Throws once the finalizer has cleared _Model.
                if (_Model == null) { throw new Exception("No _Model"); }
                return _Model.HasAttachment;
            }
        }


        public NodeVM Parent {
            get => _Parent;
            // Notifies on every assignment, even when the same parent is set again.
            set {
                _Parent = value;
                NotifyPropertyChanged(NameOfParent);
            }
        }


        //============================================================
        public bool HasParent {
            get { return (_Parent != null); }
        }

        public string Label {
            get => _Label;
            private set {
                // The setter is private, so the label changes only through the model and language
                // handlers.
                if (_Label != value) {
                    _Label = value;
                    NotifyPropertyChanged(NameOfLabel);
                }
            }
        }

        public TreeItemIcon CurrentIcon {
            get => _CurrentIcon;
            protected set {
                if (_CurrentIcon != value) {
                    _CurrentIcon = value;
                    NotifyPropertyChanged(NameOfCurrentIcon);
                }
            }
        }


        // Summary:
        //   Determins wether the editing of this item is allowed or not
        // Inputs:
        //   None
        // Output:
        //   bool: True if editing allowed, elese false
        public bool CanEdit {
            get {
                // References are never editable. Otherwise only the listed model types are,
                // checked with "is", so types derived from them qualify too.
                if (Model.IsReference) { return false; }
                if (Model is Models.AthProject.Solid) { return true; }
                if (Model is Models.AthProject.Extrusion) { return true; }
                if (Model is Models.AthProject.FreePosition) { return true; }
                if (Model is Models.AthProject.Group) { return true; }
                if (Model is Models.AthProject.Project) { return true; }
                if (Model is Models.AthProject.Item) { return true; }
                return false;
            }
        }


        public IList<TreeItemVM> ReferenceVMs {
            get {
                // Rebuilt on every read: each model reference is looked up under the root project,
                // and references without a matching view model are skipped. The same list instance
                // is returned each time, so a list kept by a caller changes on the next read.
                _ReferenceVMs.Clear();
                ProjectVM rootProjectVM = AthProjectBrowserVM.GetRootProjectVM(this);
                foreach (var eachReference in Model.References) {
                    var refVM = AthProjectBrowserVM.Find(eachReference, rootProjectVM);
                    if (refVM != null) { _ReferenceVMs.Add(refVM); }
                }

                return _ReferenceVMs;
            }
        }


        public virtual string StatusText {
            get { return this.Model.Label; }
        }

        #region Context-Menu Commands
        public virtual ICommand CmdDetach {
            get { return Owner.CmdDetach; }
        }
        /// <summary>
        /// Brings view of library to element selectable
        /// </summary>
        public virtual ICommand CmdNavigate {
            get { return Owner.CmdNavigate; }
        }

        /// <summary>
        /// Removes an element from Project tree
        /// </summary>
        public virtual ICommand CmdRemove {
            get { return Owner.CmdRemove; }
        }

        public virtual ICommand CmdEdit {
            // CmdEdit maps to the owner's palette command, not to CmdEditObject.
            get { return Owner.CmdPalette; }
        }

        public virtual ICommand CmdCopy {
            get { return Owner.CmdCopy; }
        }

        public virtual ICommand CmdCut {
            get { return Owner.CmdCut; }
        }

        public virtual ICommand CmdPaste {
            get { return Owner.CmdPaste; }
        }

        /// <summary>
        /// Creates References for all Elements in the Clipboard and adds the to the project tree
        /// </summary>
        public virtual ICommand CmdReference {
            get { return Owner.CmdReference; }
        }

        /// <summary>
        /// Starts the entering of values
        /// </summary>
        public virtual ICommand CmdEditObject {
            get { return Owner.CmdEditObject; }
        }

        public virtual ICommand CmdNavigateToItem {
            get { return Owner.CmdNavigateToItem; }
        }
        #endregion Context-Menu Commands
    }
}
