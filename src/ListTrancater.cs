/*
 * Copies an item list and narrows the copy with successive filters, so the list passed in is never
 * modified.
 */
using System.Collections.Generic;
using System.Linq;

public class ListTrancater
{
	public IList<Item> resultCollection { get; private set; }

	public ListTrancater(IList<Item> original)
	{
		resultCollection = original.ToList();
	}

	public void ApplyFilter(IFilter filter)
	{
		resultCollection = resultCollection.Where(filter.ItemMatchesConditions).ToList();
	}
}
