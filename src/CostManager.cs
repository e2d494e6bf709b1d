/// <summary>
/// Wraps an item and reports its cost unchanged as correctedCost.
/// </summary>
public sealed class CostManager
{
	Item item;

	public CostManager(Item _item)
	{
		item = _item;
	}

	public int correctedCost
	{
		get
		{
			return item.cost;
		}
	}
}
