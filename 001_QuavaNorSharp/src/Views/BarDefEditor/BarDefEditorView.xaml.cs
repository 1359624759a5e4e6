/*
 * Hosts the bar part list and turns its default collection view into a live-sorted view with a
 * custom comparer each time the list gets a new items source. The comparer sorts plain parts by
 * key. It groups extension parts by the id of the part they extend and places each group after
 * that part. The view re-sorts an item whenever its IsExtension flag changes.
 */
using QuavaNorSharp.VMs.BarDefEditor;
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace QuavaNorSharp.Views.BarDefEditor
{
    /// <summary>
    /// Interaktionslogik für BarDefEditorView.xaml
    /// </summary>
    public partial class BarDefEditorView : UserControl
    {
        
        public BarDefEditorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when a binding on the list box updates its target. Only an ItemsSource update is
        /// handled, because that is when the list receives a collection whose default view needs
        /// setting up.
        /// </summary>
        private void BarPartsList_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            if(e.Property == ItemsControl.ItemsSourceProperty)
            {
                // The collection's default view is used so that the sorting applies to what the
                // list box shows. Views that are not a ListCollectionView are left unsorted.
                if(CollectionViewSource.GetDefaultView((sender as ListBox).ItemsSource) is ListCollectionView _Collection)
                {
                    // Watching IsExtension makes the view move an item between the plain and
                    // extension orderings when its flag flips.
                    _Collection.LiveSortingProperties.Add(nameof(BarPartDefVM.IsExtension));
                    _Collection.IsLiveSorting = true;
                    _Collection.CustomSort = new CustomSorter();
                }
            }
        }

        public class CustomSorter : IComparer
        {
            public int Compare(object x, object y)
            {
                var _XPart = x as BarPartDefVM;
                var _YPart = y as BarPartDefVM;

                // For two extensions, the id of the part they extend decides first and their own
                // key breaks ties. All comparisons here are ordinal.
                if(_XPart.IsExtension && _YPart.IsExtension)
                {
                    if(_XPart.Model.ExtendedPartId == _YPart.Model.ExtendedPartId)
                    {
                        return string.Compare(_XPart.Key, _YPart.Key, StringComparison.Ordinal);
                    }
                    else
                    {
                        return string.Compare(_XPart.Model.ExtendedPartId, _YPart.Model.ExtendedPartId, StringComparison.Ordinal);
                    }
                }
                else if(!_XPart.IsExtension && !_YPart.IsExtension)
                {
                    // Two plain parts compare by key alone.
                    return string.Compare(_XPart.Key, _YPart.Key, StringComparison.Ordinal);
                }
                else if(_XPart.IsExtension && !_YPart.IsExtension)
                {
                    // An extension sorts before a plain part only when its extended id is
                    // ordinally smaller than that part's key. With plain keys A and B, an
                    // extension of A gets 1 against A, because equal ids are not smaller, and -1
                    // against B, so it lands between them.
                    if(string.Compare(_XPart.Model.ExtendedPartId, _YPart.Key, StringComparison.Ordinal) < 0)
                    {
                        return -1;
                    }
                    return 1;
                }
                else
                {
                    // This mirrors the previous branch with the arguments swapped. Equal key and
                    // extended id give -1, so the plain part stays ahead of its extensions.
                    if(string.Compare(_XPart.Key, _YPart.Model.ExtendedPartId, StringComparison.Ordinal) > 0)
                    { 
                        return 1; 
                    }
                    return -1;
                }
            }
        }
    }
}
