/*
 * Loads every Item prefab under Resources/Items and keeps those whose type is in types. It then
 * fills targetContainer with clones owned by owner, each with a random count. Setting initialize
 * in the inspector triggers it on the next Update, and unused assets are unloaded afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

using System.Collections;

public class ContainerTypePrefabInitializer : MonoBehaviour
{
	public Container targetContainer;
	public Character owner;
	public ItemType[] types;
	public bool initialize;
	public Vector2 range = new Vector2(5, 11);

	void Update()
	{
		if (initialize)
		{
			initialize = false;
			Initialize();
		}
	}

	void Initialize()
	{
		IList<Item> prefabs = Resources.LoadAll<Item>("Items");

		var filter = new FilterMultipleTypes();
		filter.types = types;

		var transformer = new ListTrancater(prefabs);
		transformer.ApplyFilter(filter);
		prefabs = transformer.resultCollection;

		var items = new List<Item>();
		foreach(var i in prefabs)
		{
			var item = i.Clone();
			// Unity's integer Random.Range excludes the upper bound, so the default range (5, 11)
			// gives counts from 5 to 10.
			item.count = Random.Range((int)range.x, (int)range.y);
			item.owner = owner;
			item.ApplyName();
			items.Add(item);
		}
		
		targetContainer.InitializeItems(items.ToArray());

		Resources.UnloadUnusedAssets();
	}

}
