/*
 * Keeps a workshop's billet, a one-count clone of the product owned by the workshop's owner,
 * together with material counts taken from a CountPanelsAggregator. CreateBillet destroys any
 * earlier billet first. RemoveMaterialsFromTheirContainers removes each counted amount from the
 * room's stationary containers.
 */
using System.Collections.Generic;
using UnityEngine;

public class BilletManager
{
	Workshop workshop;
	Dictionary<Item, int> materials = new Dictionary<Item, int>();

	public Item billet { get; private set; }

	public BilletManager(Workshop _workshop)
	{
		workshop = _workshop;
	}

	public void CreateBillet(Item product)
	{
		DisposeBillet();
		billet = product.Clone();
		billet.count = 1;
		billet.owner = workshop.owner;
	}

	public void UpdateBillet(CountPanelsAggregator aggregator)
	{
		// Keeps the aggregator's own dictionary object, not a copy.
		materials = aggregator.materials;
	}

	public void RemoveMaterialsFromTheirContainers()
	{
		foreach (var material in materials)
		{
			Container container = workshop.room.stationaryContainers;
			container.Remove(material.Key, material.Value);
		}
	}

	public void DisposeBillet()
	{
		if (billet != null)
		{
			Object.Destroy(billet.gameObject);
		}
		Reset();
	}

	public void Reset()
	{
		billet = null;
		materials = new Dictionary<Item, int>();
	}
}
