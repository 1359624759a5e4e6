using QuavaNorSharp.Models.BarBgr;
using NetBase.VMs;
using PRIBEREN.Model.Data.Units;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.BarBgr
{
    /// <summary>
    /// View model for using offsets between bars and using an 
    /// alignment point
    /// </summary>
    public class FreeOffsetPositionVM : BaseVM, IElementPositionVM
    {
        /// <summary>
        /// Owner whose changed flag is raised on every alignment or offset change; assumed
        /// non-null, as it is dereferenced without a check.
        /// </summary>
        private BarRasterEditVM _ParentVM;
        /// <summary>
        /// Pairs each alignment with its localized caption for the selection list; the second
        /// argument is the fallback text when no message is found.
        /// </summary>
        public List<System.Tuple<AlignmentType, string>> AlignmentList { get; } = new List<System.Tuple<AlignmentType, string>>()
        {
            new System.Tuple<AlignmentType, string>(AlignmentType.Start, Cpl_Net.Main.msgGet("ATH_BAR_BGR_023", "Stabanfang")),
            new System.Tuple<AlignmentType, string>(AlignmentType.End, Cpl_Net.Main.msgGet("ATH_BAR_BGR_024", "Stabende")),
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="FreeOffsetPositionVM"/> class.
        /// </summary>
        /// <param name="model">
        /// - contains the view definition for using 
        /// offsetts between bars and using an alignment point
        /// </param>
        /// <param name="previewUpdate">
        /// - call back for updateing the preview
        /// </param>
        /// <param name="parentVM">
        /// - parent view model
        /// </param>
        public FreeOffsetPositionVM(RasterDefinition model, PreviewCallBack previewUpdate, BarRasterEditVM parentVM)
        {
            this.Model = model;
            this.UpdatePreview = previewUpdate;
            this._ParentVM = parentVM;
            // The collection is a copy of the model's distances, so the model only sees changes
            // through the CollectionChanged handler below.
            this.Offsets = new ObservableCollection<PRIBEREN.Model.Data.Units.Millimeter>(model.Distances);
            this.Offsets.CollectionChanged += Offsets_CollectionChanged;
            // The backing field is set directly so that constructing the view model does not
            // trigger a preview update or mark the parent as changed.
            this._SelectedOffset = Offsets.FirstOrDefault();
            this.SelectedPhysicalOffset = this._SelectedOffset;
        }

        /// <summary>
        /// Listen to updates of the offset definitions.
        /// If new offsets are added or removed, then all offsets are sorted.
        /// </summary>
        private void Offsets_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // sort offsets
            var del = Offsets.ToList();
            // The model always receives a sorted copy, while the bound collection keeps insertion
            // order; e.g. adding 50 to {100, 200} shows 100, 200, 50 but stores 50, 100, 200.
            del.Sort();
            // Runs on add and on remove alike, so the model list is replaced after every
            // collection change.
            this.Model.Distances = del;
        }

        /// <summary>
        /// Get the view definition for using offsetts between bars 
        /// and using an alignment point
        /// </summary>
        public RasterDefinition Model { get; }

        /// <summary>
        /// Call back for updateing the preview
        /// </summary>
        public PreviewCallBack UpdatePreview { get; }

        /// <summary>
        /// Get the offsetts between bars
        /// </summary>
        public ObservableCollection<Millimeter> Offsets { get; }

        /// <summary>
        /// Get or set the alignment type for bars (front or end)
        /// </summary>
        public AlignmentType SelectedAlignment
        {
            get
            {
                return Model.Alignment;
            }
            set
            {
                if (Model.Alignment != value)
                {
                    Model.Alignment = value;
                    NotifyPropertyChanged("SelectedAlignment");
                    // Preview and changed flag are only touched when the alignment really differs,
                    // so rebinding the same value is free.
                    UpdatePreview?.Invoke(true, false);
                    this._ParentVM.SetChangedFlag(true);
                }
            }
        }

        private Millimeter _SelectedOffset;
        /// <summary>
        /// Get or set the selected offset
        /// </summary>
        public Millimeter SelectedOffset
        {
            get
            {
                return this._SelectedOffset;
            }
            set
            {
                if (this._SelectedOffset != value)
                {
                    this._SelectedOffset = value;
                    this.NotifyPropertyChanged("SelectedOffset");
                    this.UpdatePreview?.Invoke(true, false);
                    _ParentVM.SetChangedFlag(true);

                    // Only promotes the value to the physical selection when it is already in the
                    // list; a typed value that is not yet added stays unselected.
                    SelectOffsetAndUpdateView();
                }
            }
        }

        private ICommand _CmdAddOffset;
        /// <summary>
        /// Add the selected offset
        /// </summary>
        public ICommand CmdAddOffset
        {
            get
            {
                if (_CmdAddOffset == null)
                    _CmdAddOffset = new RelayCommand((o) =>
                    {
                        // Nothing to add when no offset is entered.
                        if (this.SelectedOffset == null)
                        {                          
                            return;
                        }

                        // Duplicates are skipped, so each distance appears at most once in the
                        // list and in the model.
                        if (!this.Offsets.Contains(this.SelectedOffset))
                        {
                            this.Offsets.Add(this.SelectedOffset);
                        }

                        // Also runs for an existing value, so re-adding an offset just reselects
                        // it and refreshes the preview.
                        SelectOffsetAndUpdateView();
                        return;                        
                    });

                return _CmdAddOffset;
            }
        }

        /// <summary>
        /// Keeps SelectedPhysicalOffset pointing only at offsets that are in the list; otherwise it
        /// keeps its previous value.
        /// </summary>
        private void SelectOffsetAndUpdateView()
        {            
            // select new added offset
            if (this.SelectedOffset != null && this.Offsets.Contains(this.SelectedOffset))
            {
                SelectedPhysicalOffset = this.SelectedOffset;
                // The setter is private and auto-implemented, so the change must be announced
                // here.
                NotifyPropertyChanged("SelectedPhysicalOffset");
                UpdatePreview?.Invoke(true, false);
                _ParentVM.SetChangedFlag(true);
            }
        }

        /// <summary>
        /// Get the selected physical offset
        /// </summary>
        public Millimeter SelectedPhysicalOffset
        {
            get;
            private set;
        }

        private ICommand _CmdDeleteOffset;
        /// <summary>
        /// Delete the selected offset from the list
        /// </summary>
        public ICommand CmdDeleteOffset
        {
            get
            {
                if (_CmdDeleteOffset == null)
                    _CmdDeleteOffset = new RelayCommand((o) =>
                    {
                        // Ends early when the selection is not in the list, so Remove below always
                        // finds an element.
                        if (!this.Offsets.Any((item) => item == this.SelectedOffset))
                        {
                            return;
                        }

                        this.Offsets.Remove(this.SelectedOffset);

                        // After deletion the first remaining offset is selected, or null when the
                        // list becomes empty.
                        var newOffset = this.Offsets.FirstOrDefault();
                        this.SelectedOffset = newOffset;                        
                    });

                return _CmdDeleteOffset;
            }
        }
    }
}
