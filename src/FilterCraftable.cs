/*
 * Passes an item only if it has at least one craft requirement and the workshop lists every
 * required material type.
 */
using System.Linq;

public class FilterCraftable : IFilter
{
	public Workshop workshop;

	public bool ItemMatchesConditions(Item item)
	{
		return item.craftRequirements.Count > 0
			&& item.craftRequirements.All(x => workshop.materialsTypes.Contains(x.type));
	}
}
