/*
 * Code-behind for a XAML resource dictionary; the constructor only loads its markup.
 */
using System.Windows;

namespace QuavaNorSharp.Views.Dicts
{
    public partial class DynamicStyleDict : ResourceDictionary
    {
        public DynamicStyleDict()
        {
            InitializeComponent();
        }
    }
}
