/*
 * Like the list initializer but with counts: each prefab is cloned, named and given count[i] and
 * owner, then loaded into targetContainer, replacing its slots.
 */
using UnityEngine;


public class ContainerPrefabInitializer : MonoBehaviour, IContainerInitializer
{
	public Container targetContainer;
	public Item[] items;
	public int[] count;
	public Character owner;
	public bool initialize;

	void Update()
	{
		if (initialize)
		{
			initialize = false;
			Initialize(null);
		}
	}

	public void Initialize(Character character)
	{
		int n = items.Length;
		Item[] itemsClones = new Item[n];
		for (int i = 0; i < n; i++)
		{
			itemsClones[i] = items[i].Clone();
			itemsClones[i].ApplyName();
			// count must be at least as long as items, or this index throws.
			itemsClones[i].count = count[i];
			itemsClones[i].owner = owner;
		}
		targetContainer.InitializeItems(itemsClones);
	}
}
