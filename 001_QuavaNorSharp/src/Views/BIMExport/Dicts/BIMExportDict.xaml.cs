/*
 * Code-behind of a resource dictionary. Its CheckBox_Loaded handler sets every check box that uses
 * it to checked each time that check box is loaded.
 */
namespace QuavaNorSharp.Views.BIMExport.Dicts
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaktionslogik für BIMExportDict.xaml
    /// </summary>
    public partial class BIMExportDict : ResourceDictionary
    {
        public BIMExportDict()
        {
            this.InitializeComponent();
        }


        private void CheckBox_Loaded(System.Object sender, RoutedEventArgs e)
        {
            (sender as CheckBox).IsChecked = true;
        }
    }
}
