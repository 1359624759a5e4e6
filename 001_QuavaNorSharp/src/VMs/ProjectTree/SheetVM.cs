/*
 * Extends the planar part view model with read-only data about a sheet's edge part: whether one
 * exists, its item number and its label localized for the application's country code.
 */
namespace QuavaNorSharp.VMs.ProjectTree
{
    using Models.AthProject;
    using NetBase.VMs;
    using System.ComponentModel;

    /// <summary>
    /// Basiert auf Sheet
    /// <see cref="Sheet"/> und
    /// <see cref="PlanarVM"/>.
    /// </summary>
    public class SheetVM : PlanarVM
    {
        public SheetVM(Sheet model, NodeVM Parent) : base(model, Parent) { }

        private Sheet Model
        {
            get
            {
                return base.Model as Sheet;
            }
        }

        public bool HasEdgePart
        {
            get
            {
                return Model.EdgePart != null;
            }
        }

        public string EdgePartItemNumber
        {
            get
            {
                // Both edge part texts are null when there is no edge part, and the label is also
                // null when the edge part has no label.
                return Model.EdgePart?.ItemNumber;
            }
        }

        public string EdgePartLabel
        {
            get
            {
                return Model.EdgePart?.Label?.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);
            }
        }

        protected override void OnModelPropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {
            base.OnModelPropertyChanged(sender, e);
            // A change to EdgePart affects all three derived properties, so each one is announced.
            if (e.PropertyName == "EdgePart")
            {
                NotifyPropertyChanged("HasEdgePart");
                NotifyPropertyChanged("EdgePartItemNumber");
                NotifyPropertyChanged("EdgePartLabel");
            }
        }
    }
}
