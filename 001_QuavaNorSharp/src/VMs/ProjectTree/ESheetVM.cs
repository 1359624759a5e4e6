/*
 * Presents a sheet model in the project tree by exposing its flat and folded dimensions as
 * read-only values.
 */
using QuavaNorSharp.Models.AthProject;

namespace QuavaNorSharp.VMs.ProjectTree
{
    class ESheetVM : ItemVM
    {
        public ESheetVM(ESheet model, NodeVM Parent) : base(model, Parent) { }
        private ESheet Model => base.Model as ESheet;
        /// <summary>
        /// Each getter reads the wrapped sheet on every access, so nothing is cached here.
        /// </summary>
        public double Length => Model.Length;
        public double Width => Model.Width;
        public double Thickness => Model.Thickness;
        public double LengthFolded => Model.LengthFolded;
        public double WidthFolded => Model.WidthFolded;
        public double HeightFolded => Model.HeightFolded;
    }
}
