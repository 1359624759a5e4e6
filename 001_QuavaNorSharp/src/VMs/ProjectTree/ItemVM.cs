/*
 * Wraps a project tree item with validation errors, an icon that follows the attachment state,
 * lazily built data properties and a preview image. The constructor subscribes weakly to document
 * settings, decides whether the count can be edited, runs Validate and picks the icon. After that,
 * model notifications drive the updates. Attachment or validity changes reset the errors and
 * revalidate. A model update rebuilds data properties and preview only for the active item and
 * clears them on the others, so their getters rebuild them on the next read.
 */
namespace QuavaNorSharp.VMs.ProjectTree
{
    using Cpl_Net;
    using Models.AthProject;
    using Models.AthProject.Interfaces;
    using static Models.AthProject.Model;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;
    using Ath_Net;
    using QuavaNorSharp.ERP;
    using NetBase.VMs;
    using NetBase.VMs;

    /// <summary>
    /// Stellt die Basis-Daten der Elemente eines Baumes
    /// <see cref="Item"/>; Basiert auf TreeItemVM
    /// <see cref="TreeItemVM"/>.
    /// </summary>
    public class ItemVM : TreeItemVM
    {
        public const string NameOfDataProps = "DataProps";
        public const string NameOfItemErrors = "ItemErrors";
        public const string NameOfCurrentPreview = "CurrentPreview";

        private Item _Item;
        private ObservableCollection<ItemDataProp> _DataProps;
        private BitmapImage _CurrentPreview;
        /// <summary>
        /// Created once and then cleared and refilled in place by the ItemErrors setter; any entry
        /// makes IsValid false.
        /// </summary>
        private List<Tuple<string, ResultStatus>> _ItemErrors = new List<Tuple<string, ResultStatus>>();
        /// <summary>
        /// Starts true and is cleared in the constructor for elevations and for solid-bound items
        /// that are not blocks; being protected, subclasses can change it too.
        /// </summary>
        protected bool _IsCountEditable = true;

        public ItemVM(Item model, NodeVM Parent) : base(model, Parent)
        {
            this._Item = model;
            // A null model is rejected before any other setup, so later members read Model without
            // null checks.
            if (this._Item == null)
            {
                throw new Exception("ItemVM::ItemVM: Given model is either no Item or is null.");
            }
            // Only the yes-or-no answer is stored; the command type returned alongside is
            // discarded.
            IsWorkshopItem = Requester.IsWorkshopItem(this._Item, out WorkshopCmdType cmdType);

            // Register for settings changes
            PropertyChangedEventManager.AddHandler(
                DocumentSettingsVM.Instance, DocumentSettings_PropertyChanged, string.Empty);

            // If item is type of elevation or solid bound we cannot change the count, because we delete new created elevations and copied bars
            // if necessary by ourself
            if (Model is Elevation || (Model.SolidBinding && !(Model is Block)))
            {
                _IsCountEditable = false;
            }

            // NOTE This cant be run after most setup because we neccesarily have to call virtual Validate to setup the validation
            //      We could instead only run it for lowest level classes but that would clutter the class structure on these classes more than it would here
            Validate();

            UpdateCurrentIcon();
        }

        ~ItemVM()
        {
            // Removes the settings subscription taken in the constructor when the object is
            // finalized.
            PropertyChangedEventManager.RemoveHandler(
                DocumentSettingsVM.Instance, DocumentSettings_PropertyChanged, string.Empty);
        }

        protected override void OnModelPropertyChanged(
            object sender, PropertyChangedEventArgs e)
        {
            base.OnModelPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                // The attributes of the item changed, so update the icon
                case "HasAttachment":
                case "IsValid":
                    UpdateCurrentIcon();
                    // Notify Data Errors
                    ItemErrors = null;
                    // Setting ItemErrors to null empties the list and already validates once
                    // through the setter; validation then runs again after the owner refresh.
                    Owner.Refresh();
                    Validate();
                    break;

                case "ModelUpdated":
                    // Errors are cleared only when some exist, which avoids an owner refresh on
                    // every model update.
                    if (ItemErrors.Count > 0)
                    {
                        ItemErrors = null;
                        Owner.Refresh();
                    }
                    // Only the active item rebuilds data properties and preview at once; the
                    // others drop theirs, and the lazy getters rebuild them when first read.
                    if (Owner.ActiveItem == this)
                    {
                        UpdateDataProps();
                        UpdatePreview();
                        NotifyPropertyChanged(NameOfDataProps);
                    }
                    else
                    {
                        DataProps = null;
                        CurrentPreview = null;
                    }
                    break;
            }
        }

        protected override void OnApplicationLanguageChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnApplicationLanguageChanged(sender, e);
            // A language change is handled like a model update, but for data properties only.
            if (Owner.ActiveItem == this)
            {
                UpdateDataProps();
            }
            else
            {
                DataProps = null;
            }
        }

        private void DocumentSettings_PropertyChanged(
            object sender, PropertyChangedEventArgs e)
        {
            // The handler is registered only on DocumentSettingsVM.Instance, so any other sender
            // throws.
            if (sender != DocumentSettingsVM.Instance)
            {
                throw new Exception("Wrong sender");
            }

            if (e.PropertyName == "BackgroundColor")
            {
                if (Owner.ActiveItem == this)
                {
                    UpdatePreview();
                }
                else
                {
                    CurrentPreview = null;
                }
            }
        }

        private void UpdateCurrentIcon()
        {
            // Three outcomes: attached and not solid-bound gives PositionDwg, attached and
            // solid-bound gives PositionDwgNotDetachable, and no attachment gives Position.
            if (HasAttachment)
            {
                if (IsDetachable)
                {
                    CurrentIcon = TreeItemIcon.PositionDwg;
                }
                else
                {
                    CurrentIcon = TreeItemIcon.PositionDwgNotDetachable;
                }
            }
            else
            {
                CurrentIcon = TreeItemIcon.Position;
            }
        }

        public override bool IsValid()
        {
            // Valid only when the model reports itself valid and no item errors are recorded;
            // either failure alone gives false.
            if (!Model.IsValid)
            {
                return false;
            }
            if (_ItemErrors.Count != 0)
            {
                return false;
            }
            return true;
        }

        public Item Model
        {
            get
            {
                return _Item;
            }
        }

        public bool IsWorkshopItem { get; }

        public IList<Tuple<string, ResultStatus>> ItemErrors
        {
            get
            {
                return _ItemErrors;
            }
            set
            {
                // Null empties the list, and any other list has its entries copied into the
                // existing list, so the getter keeps returning the same instance; each change
                // notifies, revalidates and refreshes the icon.
                if (_ItemErrors != value)
                {
                    ItemErrors.Clear();
                    if (value != null)
                    {
                        _ItemErrors.AddRange(value);
                    }

                    NotifyPropertyChanged(NameOfItemErrors);
                    Validate();
                    UpdateCurrentIcon();
                }
            }
        }

        public string PosNumber
        {
            get
            {
                return Model.PosNumber;
            }
        }

        public string ItemNumber
        {
            get
            {
                return Model.ItemNumber;
            }
            set
            {
                Model.ItemNumber = value;
            }
        }

        public string Weight
        {
            get
            {
                return Model.Weight.ToString();
            }
            set
            {
            }
        }

        public string Count
        {
            get
            {
                return Model.Count.ToString();
            }
            set
            {
                // Text that is not an unsigned integer is ignored, and an unchanged value is not
                // written to the model.
                if (uint.TryParse(value, out uint parsedValue))
                {
                    if (Model.Count != parsedValue)
                    {
                        Model.Count = parsedValue;
                    }
                }
            }
        }

        public override string StatusText
        {
            get
            {
                // For a reference to a positionable item the text names that item's position
                // number; otherwise it counts references, for example two references give "2"
                // followed by the localized word for references.
                if (Model.IsReference && Model.ReferencedItem is Models.AthProject.Interfaces.IPositionable)
                {
                    return $"{Main.msgGet("PB_080", "Referenzierte Position")}: {(Model.ReferencedItem as Models.AthProject.Interfaces.IPositionable).PosNumber}";
                }
                return $"{Model.References.Count} {Main.msgGet("PB_043", "Referenzen")}";
            }
        }

        public bool IsCountEditable
        {
            get
            {
                return _IsCountEditable;
            }
        }

        public bool IsDetachable
        {
            get
            {
                // Solid-bound items cannot be detached; IsEditable additionally requires that the
                // item is not a reference.
                return !Model.SolidBinding;
            }
        }

        public bool IsEditable
        {
            get
            {
                return !Model.SolidBinding && !Model.IsReference;
            }
        }

        public ObservableCollection<ItemDataProp> DataProps
        {
            get
            {
                // A null field means the properties were cleared or never built, so reading
                // rebuilds them; the setter notifies only when the reference changes.
                if (_DataProps == null)
                {
                    UpdateDataProps();
                }
                return _DataProps;
            }
            private set
            {
                if (_DataProps != value)
                {
                    _DataProps = value;
                    NotifyPropertyChanged(NameOfDataProps);
                }
            }
        }

        public BitmapImage CurrentPreview
        {
            get
            {
                // If the owner returns no bitmap the field stays null, and every later read
                // requests a preview again.
                if (_CurrentPreview == null)
                {
                    UpdatePreview();
                }
                return _CurrentPreview;
            }
            private set
            {
                if (_CurrentPreview != value)
                {
                    _CurrentPreview = value;
                    NotifyPropertyChanged(NameOfCurrentPreview);
                }
            }
        }

        private void UpdateDataProps()
        {
            // We temporarily switch on FastMode because since this is only part of the gui, errors would be wasted time
            bool oldValue = this.Model.FastMode;
            // The update runs with FastMode forced on, and the earlier value is put back
            // afterwards so the model's own setting is kept.
            this.Model.FastMode = true;
            this.Model.Update(true);
            this.Model.FastMode = oldValue;

            // The model's DataProps are copied into a new collection on each rebuild, so later
            // changes to the model's list show only after the next rebuild.
            DataProps = new ObservableCollection<ItemDataProp>(Model.DataProps);
        }

        private void UpdatePreview()
        {
            Bitmap bitmap = Owner.GetPreview(Model, new Size(200, 200));
            if (bitmap != null)
            {
                MemoryStream stream = new MemoryStream();

                // The bitmap is written as BMP into memory and the stream is rewound, so
                // BitmapImage reads it from the start.
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);

                stream.Position = 0;

                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = stream;
                // OnLoad makes the image decode fully during EndInit, so it no longer depends on
                // the stream afterwards.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();

                CurrentPreview = bitmapImage;
            }
        }

        #region --Commands--

        /// <summary>
        /// These commands are the owner's shared instances, exposed on each item for binding.
        /// </summary>
        public virtual ICommand CmdAttach
        {
            get
            {
                return Owner.CmdAttach;
            }
        }

        public virtual ICommand CmdInsert
        {
            get
            {
                return Owner.CmdInsert;
            }
        }

        #endregion --Commands--
    }
}
