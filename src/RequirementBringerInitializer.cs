/*
 * Gives a character instantiated copies of every item in the shared requirement list, adding each
 * with its own count.
 */
using System.Collections.Generic;
using UnityEngine;

public class RequirementBringerInitializer : MonoBehaviour, IContainerInitializer
{
    public void Initialize(Character _character)
    {
        IList<Item> requirements = RequirementListManager.instance.requirementList.slots;

        IList<Item> items = PrefabsInstantiator.Instantiate(requirements);

        foreach (var item in items)
        {
            _character.inventory.Add(item, item.count);
        }
    }
}
