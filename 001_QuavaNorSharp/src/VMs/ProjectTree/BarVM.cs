/*
 * Exposes a linear part's length and area as strings for editing in the project tree, on top of
 * the general item view model. It watches the model's property changes so that a change to Length
 * also raises a change for IsLengthValid, which is computed from the length rather than stored.
 */
namespace QuavaNorSharp.VMs.ProjectTree
{
    using Models.AthProject;
    using NetBase.VMs;
    using System.ComponentModel;

    /// <summary>
    /// Gibt alle Eigenschaften eines linearen Bauteils
    /// <see cref="Linear"/> wieder; Basiert auf ItemVM
    /// <see cref="ItemVM"/>.
    /// </summary>
    public class BarVM : ItemVM
    {
        public const string NameOfIsLengthValid = "IsLengthValid";

        public BarVM(Linear model, NodeVM Parent) : base(model, Parent) { }

        protected override void OnModelPropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {
            base.OnModelPropertyChanged(sender, e);
            if (e.PropertyName == "Length")
            {
                NotifyPropertyChanged(NameOfIsLengthValid);
            }
        }

        private Linear Model
        {
            get
            {
                return base.Model as Linear;
            }
        }

        public string Length
        {
            get
            {
                return Model.Length.ToString();
            }
            set
            {
                // Text that fails to parse as a double under the current culture is dropped and
                // the model keeps its previous length; IsLengthValid treats zero and negative
                // lengths alike as invalid.
                if (double.TryParse(value, out double dValue))
                {
                    Model.Length = dValue;
                }
            }
        }

        public bool IsLengthValid
        {
            get
            {
                return Model.Length > 0;
            }
        }

        public string Area
        {
            get
            {
                return Model.Area.ToString();
            }
        }
    }
}
