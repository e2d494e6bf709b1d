/*
 * Filters item collections by a shared static list of predicates joined with logical AND.
 * PotentialItems stores its predicates in that field, filters both the standard prefabs and the
 * controlled character's current city rife items, and returns one of the two lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ItemsForCreation
{
	/// <summary>
	/// Shared state: the FilterOut overload that takes predicates and every PotentialItems call
	/// overwrite it, and the single-argument FilterOut reads whatever it holds at that moment.
	/// </summary>
	public static List<Predicate<Item>> predicates;

	public static List<Item> FilterOut(IList<Item> source)
	{
		var collection = source.ToList();
		return collection.FindAll(AllPredicates());
	}

	public static List<Item> FilterOut(IList<Item> source, params Predicate<Item>[] _predicates)
	{
		predicates = _predicates.ToList<Predicate<Item>>();
		return FilterOut(source);
	}

	static Predicate<T> And<T>(List<Predicate<T>> predicates)
	{
		// Stops at the first false predicate. An empty list accepts every item.
		return item =>
		{
			foreach (var predicate in predicates)
			{
				bool isAppropriatePredicate = predicate(item);
				if (!isAppropriatePredicate)
				{
					return false;
				}
			}
			return true;
		};
	}

	static Predicate<Item> AllPredicates()
	{
		return And(predicates);
	}

	public static List<Item> PotentialItems(params Predicate<Item>[] predicates)
	{
		return PotentialItems(predicates.ToList());
	}

	public static List<Item> PotentialItems(List<Predicate<Item>> predicates)
	{
		ItemsForCreation.predicates = predicates;

		var standardItems = FilteredStadardItems();
		var cityItems = FilteredCityItems();

		// When no city item matches, the standard list is returned even if it is empty too.
		if (cityItems.Count == 0)
		{
			return standardItems;
		}

		// Otherwise a random draw decides between the city list and the standard list.
		bool takeFromCity = !Probability.Arises(0, 101, 50);
		if (!takeFromCity)
		{
			return standardItems;
		}
		else
		{
			return cityItems;
		}
	}

	public static List<Item> FilteredStadardItems()
	{
		var items = PrefabsInstantiator.itemPrefabs.ToList<Item>();
		return FilterOut(items);
	}

	public static List<Item> FilteredCityItems()
	{
		var items = Character.controlledCharacter.currentCity.rifeItems.items;
		return FilterOut(items);
	}

}
