/*
 * Random picks an element at random, and the list must not be empty. GetItem returns the default
 * value, rather than throwing, for an index outside the list.
 */
using System.Collections.Generic;

public static class IListExtentions
{
	public static T Random<T>(this IList<T> list)
	{
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	public static T GetItem<T>(this IList<T> list, int index)
	{
		if (index < 0 || index >= list.Count)
		{
			return default(T);
		}
		return list[index];
	}
}
