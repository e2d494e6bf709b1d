/*
 * Advances each item in one container hour by hour, div times. Each ready item is handed to its
 * nextOwner. Each hour loops over a copy of the slot list.
 */
using System.Collections.Generic;

public class ContainerTransformerManager
{
	Container container;

	public ContainerTransformerManager(Container _container)
	{
		container = _container;
	}

	public void UpdateAfterMoves(int div)
	{
		for (int hour = 0; hour < div; hour++)
		{
			foreach (var item in new List<Item>(container.slots))
			{
				item.transformerCounter.OnNextHour();
				if (item.transformerCounter.ready && item.nextOwner != null)
				{
					item.owner = item.nextOwner;
					item.nextOwner = null;
				}
			}
		}
	}
}
