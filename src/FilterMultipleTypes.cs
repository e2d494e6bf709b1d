/*
 * Passes items whose type is in types and, when attributes has entries, whose attribute is in it
 * too; a null types rejects every item.
 */
using System.Linq;

public class FilterMultipleTypes : IFilter
{
	public ItemType[] types;
	public MaterialAttribute[] attributes;

	public bool ItemMatchesConditions(Item item)
	{
		if (types == null || !types.Contains(item.type))
		{
			return false;
		}
		return attributes == null || attributes.Length == 0 || attributes.Contains(item.attribute);
	}
}
