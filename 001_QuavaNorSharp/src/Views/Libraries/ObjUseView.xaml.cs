namespace QuavaNorSharp.Views.Libraries
{
    /// <summary>
    /// Interaktionslogik für ObjUseView.xaml
    /// </summary>
    public partial class ObjUseView : NetBase.Views.CommandView
    {
        /// <summary>
        /// Creates the view and loads its markup.
        /// </summary>
        public ObjUseView() => this.InitializeComponent();
    }
}
