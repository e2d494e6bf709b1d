/*
 * Base for outfitting a character. Set must run before GenerateDress, because it stores the
 * character and caps each item's cost. Subclasses pick candidates through PotentialDress or
 * EquipWeapon, which filter with ItemsForCreation, and Equip adds one random candidate to the
 * character's inventory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class DressEquipper
{
	protected Character character;
	protected int eachThingMaxCost;

	public abstract bool IsAppropriate();
	public abstract void GenerateDress();

	public void Set(Character _character)
	{
		character = _character;
		SetEachThingMaxCost();
		AdditionalSet();
	}

	void SetEachThingMaxCost()
	{
		// The cap is the greater of 300 and the character's money. For example, money 120 gives a
		// cap of 300 and money 900 gives 900.
		eachThingMaxCost = Mathf.Max(300, character.money);
	}

	protected List<Item> PotentialDress(DressAttribute dressAttribute, params Predicate<Item>[] predicates)
	{
		var allPredicates = PreparePredicates(dressAttribute, predicates);
		return ItemsForCreation.PotentialItems(allPredicates);
	}

	List<Predicate<Item>> PreparePredicates(DressAttribute dressAttribute, params Predicate<Item>[] predicates)
	{
		// An item costing exactly the cap passes. The caller's predicates are placed first and
		// this check last.
		Predicate<Item> appropriateDressPredicate = x => x.HasAttribute(dressAttribute, character.male) && !(x.cost > eachThingMaxCost);

		List<Predicate<Item>> allPredicates = new List<Predicate<Item>>();
		allPredicates = allPredicates.Concat(predicates).ToList();
		allPredicates.Add(appropriateDressPredicate);
		return allPredicates;
	}

	protected void EquipWeapon()
	{
		var weapons = ItemsForCreation.PotentialItems(new Predicate<Item>[]
		{
			x => x.type == ItemType.Weapon && !(x.cost > eachThingMaxCost)
		});
		Equip(weapons);
	}

	protected Item Equip(List<Item> items)
	{
		if (items.Count == 0)
		{
			return null;
		}
		var item = items.Random();
		// Adds one unit. The returned item is the chosen candidate, not the stack that ends up in
		// the inventory.
		character.inventory.Add(item, 1);
		return item;
	}

	protected virtual void AdditionalSet()
	{
		
	}

}
