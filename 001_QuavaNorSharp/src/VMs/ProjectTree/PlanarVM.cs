/*
 * Adds a width to the linear part view model for planar parts; the width is edited as text and
 * parsed into the model. Every change to the model's Width also raises IsWidthValid, since that
 * flag is computed from the width.
 */
namespace QuavaNorSharp.VMs.ProjectTree
{
    using Cpl_Net;
    using Models.AthProject;
    using NetBase.VMs;
    using System.ComponentModel;

    /// <summary>
    /// Stellt die Eigenschaften eines Teils das mindestens
    /// <see cref="Planar.Width"/> und
    /// <see cref="Linear.Length"/> beinhaltet dar;
    /// Basiert auf <see cref="BarVM"/>.
    /// </summary>
    public class PlanarVM : BarVM
    {
        public const string NameOfIsWidthValid = "IsWidthValid";

        public PlanarVM(Planar model, NodeVM Parent) : base(model, Parent) { }

        protected override void OnModelPropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {
            base.OnModelPropertyChanged(sender, e);
            if (e.PropertyName == "Width")
            {
                NotifyPropertyChanged(NameOfIsWidthValid);
            }
        }

        private Planar Model
        {
            get
            {
                return base.Model as Planar;
            }
        }

        /// <summary>
        /// Breite des Teils.
        /// </summary>  
        public string Width
        {
            get
            {
                return Model.Width.ToString();
            }
            set
            {
                // Unparseable text is ignored and the previous width stays; IsWidthValid is true
                // only for widths strictly above zero, so zero and negative widths both count as
                // invalid.
                if (double.TryParse(value, out double dValue))
                {
                    Model.Width = dValue;
                }
            }
        }

        public bool IsWidthValid
        {
            get
            {
                return Model.Width > 0;
            }
        }
    }
}
