/*
 * Returns a new list of prefabs, keeping only the legal ones when legalOnly is set.
 */
using System.Collections.Generic;
using System.Linq;

public class ItemsFilter
{
	public List<IEntityWithItemType> FilterItemPrefabs(List<IEntityWithItemType> prefabs, bool legalOnly)
	{
		return prefabs.Where(x => !legalOnly || x.isLegal).ToList();
	}
}
