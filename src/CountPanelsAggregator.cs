/*
 * Sums the active material counts of all realizations into one count per item. For example, two
 * realizations that each give 2 iron yield iron 4.
 */
using System.Collections.Generic;

public class CountPanelsAggregator
{
	public Dictionary<Item, int> materials = new Dictionary<Item, int>();

	public CountPanelsAggregator(IEnumerable<RequirementRealization> realizations)
	{
		foreach (var realization in realizations)
		{
			foreach (var icon in realization.GetActiveMaterials())
			{
				int count;
				materials.TryGetValue(icon.item, out count);
				materials[icon.item] = count + icon.count;
			}
		}
	}
}
