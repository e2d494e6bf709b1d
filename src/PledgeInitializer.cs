using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;


public class PledgeInitializer : MonoBehaviour, IContainerInitializer {

    public void Initialize(Character character)
    {
        Container inventory = character.inventory;

        // take all items that can be added from itemPrefabs
        List<Item> itemPrefabs = PrefabsInstantiator.itemPrefabs.Where(x => x.cost >= 1000 &&
            inventory.MayBeAdded(x, 1)).ToList();

        // If no prefab both costs at least 1000 and fits the inventory, a fallback is used
        // instead.
        Item itemToAdd = ItemToAdd(itemPrefabs);

        inventory.Add(itemToAdd, 1);
    }

    /// <summary>
    /// Checking the existence of items in prefab list.
    /// If item doesn't exists take first of prefab items
    /// </summary>
    private Item ItemToAdd(IList<Item> itemPrefabs)
    {
        if (itemPrefabs.Count == 0)
        {
            // The fallback skips the MayBeAdded check; First throws if no prefab has cost >= 1000
            // and mass < 100.
            return PrefabsInstantiator.itemPrefabs.
                First(x => x.cost >= 1000 && x.mass < 100);
        }
        return itemPrefabs.Random();
    }

}
