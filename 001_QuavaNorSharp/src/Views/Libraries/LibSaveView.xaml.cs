namespace QuavaNorSharp.Views.Libraries
{
    using NetBase.Views;

    /// <summary>
    /// Interaktionslogik für LibSaveView.xaml
    /// </summary>
    public partial class LibSaveView : CommandView
    {
        /// <summary>
        /// Creates the view and loads its markup.
        /// </summary>
        public LibSaveView() => this.InitializeComponent();
    }
}
