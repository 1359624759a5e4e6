/*
 * Orders library object view models for a list view's custom sort, either by display name or by
 * object type with display name breaking ties, in ascending or descending direction. Arguments
 * that are not LibraryObjectVM arrive at the comparison as null.
 */
using System.Collections;

namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs
{
	public class DefinitionsSorter : IComparer
	{
		public DefinitionsSorter(SortingCriterias criteria, SortingTypes sortingType)
		{
			SortCriteria = criteria;
			SortType = sortingType;
		}

		public int Compare(object firstPart, object secondPart)
		{
			var part1 = firstPart as LibraryObjectVM;
			var part2 = secondPart as LibraryObjectVM;

			return SortResult(part1, part2, SortCriteria, SortType);
		}

		public SortingCriterias SortCriteria { get; set; }

		public SortingTypes SortType { get; set; }


		private static int SortResult(LibraryObjectVM partX, LibraryObjectVM partY, SortingCriterias criteria, SortingTypes sortingType)
		{

			bool ascending = (sortingType == SortingTypes.Ascending);
			switch (criteria)
			{

				case SortingCriterias.DisplayName:
					// Descending order swaps the operands instead of negating the result.
					return ascending ? partX.DisplayName.CompareTo(partY.DisplayName ?? string.Empty) : partY.DisplayName.CompareTo(partX.DisplayName ?? string.Empty);
				case SortingCriterias.ObjectType:
					// When both items have the same object type, the result is 0 and the pair is
					// compared again by display name, in the same direction.
					int result = ascending ? partX.ObjectType.CompareTo(partY.ObjectType) : partY.ObjectType.CompareTo(partX.ObjectType);
					if (result == 0)
						return SortResult(partX, partY, SortingCriterias.DisplayName, sortingType);
					else
						return result;

				// Every pair compares equal here, so the view's order is left to its own rules.
				case SortingCriterias.None:
				default:
					return 0;
			}
		}

	}
}
