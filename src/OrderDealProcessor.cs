/*
 * Moves whole item stacks from one container to another. Unless changeOwners is off, the receiver
 * first becomes each item's owner.
 */
using System.Collections.Generic;

public sealed class OrderDealProcessor
{
	Character receiver;
	Container from;
	Container to;

	public bool changeOwners = true;

	public OrderDealProcessor(Character _giver, Character _receiver, Container _from, Container _to)
	{
		receiver = _receiver;
		from = _from;
		to = _to;
	}

	public void PassItems(List<Item> items)
	{
		foreach (var item in items)
		{
			if (changeOwners)
			{
				item.owner = receiver;
			}
			// Each stack is added to the target with its full count before it is removed from the
			// source.
			to.Add(item, item.count);
			from.Remove(item, item.count);
		}
	}
}
