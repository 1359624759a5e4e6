/*
 * Builds a sorted, live-updating view over the collection passed as the first binding value, with
 * the order chosen by the second value. The view is the collection's default view from
 * CollectionViewSource, so the sort set here applies to every binding that shares that default
 * view. SortStrategy ranks items (ProjectVM, then GroupVM, then everything else) and compares
 * Label within a rank. Two static instances cover projects-first and projects-last.
 */
using QuavaNorSharp.VMs;
using QuavaNorSharp.VMs.ProjectTree;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace QuavaNorSharp.CPL.Views.Converters
{
    [ValueConversion(typeof(IList), typeof(IEnumerable))]
    public class CollectionViewFactoryConverter : IMultiValueConverter
    {
        private static readonly SortStrategy _strategy1 = new SortStrategy(true);
        private static readonly SortStrategy _strategy2 = new SortStrategy(false);

        class SortStrategy : IComparer
        {
            bool _ProjectsOnTop = true;

            public SortStrategy(bool ProjectsOnTop)
            {
                this._ProjectsOnTop = ProjectsOnTop;
            }

            public int Compare(object A, object B)
            {
                // Types are tested in this order: ProjectVM gets rank 0, GroupVM rank 1, and any
                // other object rank 2.
                int rankA = (A is ProjectVM) ? 0 : (A is GroupVM) ? 1 : 2;
                int rankB = (B is ProjectVM) ? 0 : (B is GroupVM) ? 1 : 2;

                if (rankA == rankB)
                {
                    TreeItemVM compareItemA = A as TreeItemVM;
                    TreeItemVM compareItemB = B as TreeItemVM;

                    // Items of equal rank must both be TreeItemVM, or the comparison throws.
                    if (compareItemA == null || compareItemB == null)
                    {
                        throw new Exception("Wrong treeview Item type");
                    }
                    
                    return string.Compare(compareItemA.Label, compareItemB.Label, StringComparison.CurrentCulture);
                }
                else if (_ProjectsOnTop)
                {
                    if (rankA < rankB) { return -1; } else { return 1; }
                }
                else
                {
                    // Projects-last reverses only the ranks, giving others, then groups, then
                    // projects, while labels stay ascending within each rank.
                    if (rankA < rankB) { return 1; } else { return -1; }
                }
            }
        }

        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.Length == 0)
                return null;

            ListCollectionView view = CollectionViewSource.GetDefaultView(value[0]) as ListCollectionView;
            // A default view that isn't a ListCollectionView is replaced by an empty one, so no
            // items are shown.
            if (view == null)
                view = new ListCollectionView(new List<object>());

            // The second value is parsed by enum name and must not be null when it is present. If
            // parsing fails, Enum.TryParse resets sortOption to the enum's zero value, not to this
            // initial value.
            var sortOption = SortStrategyType.ProjectsFirst;
            //the comparison stategy in this case is a sort option 
            // that figures out which sorting method to use...
            Enum.TryParse(value.Length > 1 ? value[1].ToString() : string.Empty, out sortOption);
            switch (sortOption)
            {
                case SortStrategyType.ProjectsFirst: view.CustomSort = _strategy1; break;
                case SortStrategyType.ProjectsLast: view.CustomSort = _strategy2; break;
                default: view.CustomSort = _strategy1; break;
            }

            // The check stops a repeated Convert on the same shared view from adding Label twice.
            // Live sorting then re-sorts items when their Label changes.
            if (!view.LiveSortingProperties.Contains("Label"))
                view.LiveSortingProperties.Add("Label");
            view.IsLiveSorting = true;

            return view;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            /* return null to indicate unused bindings in two way bindings */
            return null;
        }
    }
}
