/*
 * Holds a fixed list of part view models and tracks which one is current. The UI selects a part by
 * index, and view-direction changes go only to the current part. Parts call back into the abstract
 * GetDistance, GetAngle and GetBaseline, which a subclass implements.
 */
using Cpl_Net;
using NetBase.VMs;
using NetBase.GdxFolder;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Ath_K3DForm
{
    #region VM
    public abstract class AuxiliaryConstrVM : CommandVM
    {
        private List<AuxiliaryConstrPartVM> _PartVMs = new List<AuxiliaryConstrPartVM>();

        private int _CurrentIndex;

        /// <summary>
        /// Each part receives this instance while the constructor is still running; the base part
        /// constructor only stores it. The order here sets the indices CurrentIndex selects and the
        /// order of AuxiliaryConstrTypes.
        /// </summary>
        public AuxiliaryConstrVM()
            : base(null)
        {
            _PartVMs.Add(new PultdachVM(this));
            _PartVMs.Add(new SatteldachVM(this));
            _PartVMs.Add(new WalmdachVM(this));
            _PartVMs.Add(new TonnendachVM(this));
            _PartVMs.Add(new PyramidendachVM(this));
            _PartVMs.Add(new KuppeldachVM(this));
            _PartVMs.Add(new FassadeVM(this));
            _PartVMs.Add(new SheddachVM(this));
            _PartVMs.Add(new GaubePultdachVM(this));
            _PartVMs.Add(new GaubeSatteldachVM(this));
            _PartVMs.Add(new GaubeWalmdachVM(this));
            _PartVMs.Add(new GaubeTonnendachVM(this));
        }

        public int CurrentIndex
        {
            get { return this._CurrentIndex; }
            set
            {
                if (this._CurrentIndex != value)
                {
                    this._CurrentIndex = value;
                    // Marks the newly selected part's preview stale without raising its
                    // notification, so the next CurrentPreview read rebuilds it for that part.
                    this.CurrentPartVM.InvalidatePreview(false);
                    this.NotifyPropertyChanged("CurrentIndex");
                    this.NotifyPropertyChanged("CurrentPartVM");
                }
            }
        }

        public AuxiliaryConstrPartVM CurrentPartVM
        {
            // There is no range check: an index outside 0 to 11 throws when this is read,
            // including from the CurrentIndex setter.
            get { return this._PartVMs[this._CurrentIndex]; }
        }

        public List<string> AuxiliaryConstrTypes
        {
            get
            {
                List<String> names = new List<string>();
                // Names come out in list order, so position i here matches CurrentIndex i.
                foreach (var item in this._PartVMs)
                {
                    names.Add(item.DisplayName);
                }
                return names;
            }
        }

        protected override void OnApply()
        {
        }

        protected override bool CanApply()
        {
            return !base.HasValidationErrors && this.IsValid();
        }


        public abstract double GetDistance(string promptText);
        public abstract Radians GetAngle(string promptText);
        public abstract Tuple<VertexArray, Orientation> GetBaseline();

        private ICommand _CmdViewDirection;
        public ICommand CmdViewDirection
        {
            get
            {
                if (this._CmdViewDirection == null)
                {
                    this._CmdViewDirection = new RelayCommand(o =>
                    {
                        // Parameters that are not a ViewDirection are ignored. Each part keeps its
                        // own direction, so switching parts brings back that part's last view.
                        if (o is ViewDirection)
                        {
                            this.CurrentPartVM.ViewDirection = (ViewDirection)o;
                        }
                    });
                }

                return this._CmdViewDirection;
            }
        }
    }
    #endregion
}
