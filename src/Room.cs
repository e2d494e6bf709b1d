/*
 * Room data where only mainContainer serves as the stationary container, so item lookups and
 * listing never search the secret container.
 */
using System.Collections.Generic;
using UnityEngine;

public class Room : MonoBehaviour
{
	public Character owner;
	public int cost;
	public int dayTax;
	public int wealth;
	public int nameId;
	public Container mainContainer;
	public Container secret;
	public CharacterFactory factory;
	public Sprite background;

	public Container stationaryContainers
	{
		get
		{
			return mainContainer;
		}
	}

	public Item FindEqualTo(Item item)
	{
		// Equality follows the container's FindEqualTo.
		return stationaryContainers.FindEqualTo(item);
	}

	public IEnumerable<Item> GetItemsFromStationaryContainers()
	{
		return stationaryContainers.slots;
	}
}
