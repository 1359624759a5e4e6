/*
 * Orders LibraryObjectVM items for a list view, either by display name or by object type with
 * display name as the tie-break. The direction, ascending or descending, is chosen when the sorter
 * is built. Compare hands both items to a static routine that picks the criterion.
 */
using System;
using System.Collections;

namespace NetBase.VMs.Libs.LibTreeVMs
{
    public class DefinitionsSorter : IComparer
    {
        public SortingCriterias SortCriteria { get; set; }
        public SortingTypes SortType { get; set; }

        public DefinitionsSorter(SortingCriterias criteria, SortingTypes sortingType)
        {
            SortCriteria = criteria;
            SortType = sortingType;

        }

        /// <summary>
        /// Compares two items using our sorting mechanism
        /// </summary>
        public int Compare(object firstPart, object secondPart) 
        {
            // The first argument goes in as partX and the second as partY, so a negative result
            // places firstPart before secondPart. Both arguments are expected to be
            // LibraryObjectVM; any other object becomes null here.
            var y = firstPart as LibraryObjectVM;
            var x = secondPart as LibraryObjectVM;

            return SortResult(y, x, SortCriteria, SortType);
        }

        private static int SortResult(LibraryObjectVM partX, LibraryObjectVM partY, SortingCriterias criteria, SortingTypes sortingType)
        {
            // Descending order swaps the operands rather than negating the result.
            bool ascending = sortingType == SortingTypes.Ascending;
            switch (criteria)
            {
                case SortingCriterias.DisplayName:
                    // A null DisplayName on either side is compared as an empty string.
                    if(ascending == false)
                        return (partY.DisplayName ?? string.Empty).CompareTo(partX.DisplayName ?? string.Empty);
                    return (partX.DisplayName ?? string.Empty).CompareTo(partY.DisplayName ?? string.Empty);
                case SortingCriterias.ObjectType:
                    // Example: two items with equal ObjectType give 0 here, so they fall back to
                    // display name order in the same direction.
                    int result = ascending ? partX.ObjectType.CompareTo(partY.ObjectType) : partY.ObjectType.CompareTo(partX.ObjectType);
                    if (result == 0)
                        return SortResult(partX, partY, SortingCriterias.DisplayName, sortingType);
                    return result;
                case SortingCriterias.None:
                    throw new NotImplementedException();
                default:
                    throw new NotImplementedException();
            }
            
        }


    }
}
