/*
 * Builds the list of items a visitor can trade. It copies the inventory slots, then removes items
 * equipped by the visitor or the ally and, when the player has no specialization, illegal items.
 * The filters work in place on the list passed in, and SellItemsFinder reuses them on the player's
 * goods.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public static class GoodsSearcher
{
    public static IList<Item> ItemsOf(Character visitor)
    {
        if(visitor == null)
        {
            return new List<Item>();
        }

    	// A copy, so the filters below never remove slots from the inventory itself.
    	List<Item> result = new List<Item>(visitor.inventory.slots);
        FilterOutEquippedItems(result, visitor);
        FilterOutIllegalItemsIfNeeded(result);

        return result;
    }

    public static void FilterOutEquippedItems(List<Item> result, Character visitor)
    {
        List<Character> visitors = new List<Character>{visitor};
        if(visitor.ally != null)
        {
            visitors.Add(visitor.ally);
        }

        // An item is dropped if either the visitor or the ally has it equipped.
        result.RemoveAll(x => visitors.Any(v => v.equipmentManager.isEquipped(x)));
    }

    public static void FilterOutIllegalItemsIfNeeded(List<Item> result)
    {
        if(Character.controlledCharacter.HasAnySpecialization())
        {
            return;
        }

        result.RemoveAll(x => !x.legality);
    }

    public static void FilterOutTooExpesiveItemsFor(List<Item> result, Character visitor)
    {
        // Example: with 50 money, items costing more than 150 are removed.
        result.RemoveAll(x => x.cost > visitor.money * 3);
    }
}
