/*
 * Lazily yields each element of the sequence, then one extra value at the end.
 */
using System.Collections.Generic;

namespace RalvoNor.Model.Libs
{
	internal static class MyLinq
	{
		internal static IEnumerable<T> Append<T> (this IEnumerable<T> values, T value)
		{
			foreach (var v in values) {
				yield return v;
			}
			yield return value;
		}
	}
}
