namespace QuavaNorSharp.Views.Libraries
{
    using NetBase.Views;

    /// <summary>
    /// Interaktionslogik für LibLoadView.xaml
    /// </summary>
    public partial class LibLoadView : CommandView
    {
        /// <summary>
        /// Creates the view and loads its markup.
        /// </summary>
        public LibLoadView() => this.InitializeComponent();
    }
}
