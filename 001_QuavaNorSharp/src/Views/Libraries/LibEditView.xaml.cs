namespace QuavaNorSharp.Views.Libraries
{
    using NetBase.Views;

    /// <summary>
    /// Interaktionslogik für LibEditView.xaml
    /// </summary>
    public partial class LibEditView : CommandView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LibEditView"/> class.
        /// </summary>
        public LibEditView() => this.InitializeComponent();
    }
}
