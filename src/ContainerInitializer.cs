/*
 * Fills targetContainer with clones of the configured items, each named and given owner, and
 * replaces its slots. Setting initialize in the inspector runs this on the next Update. The
 * character argument is ignored.
 */
using System.Collections.Generic;
using UnityEngine;


public class ContainerInitializer : MonoBehaviour, IContainerInitializer
{
	public Container targetContainer;
	public Item[] items;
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
		var cloneItems = new List<Item>();
		foreach (var item in items)
		{
			cloneItems.Add(item.Clone());
		}

		foreach (var item in cloneItems)
		{
			item.ApplyName();
			item.owner = owner;
		}

		targetContainer.InitializeItems(cloneItems.ToArray());
	}

}
