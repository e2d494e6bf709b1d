/*
 * Fills its container with fresh instances of the given prefabs, with all counts optionally set to
 * one value, then refreshes the view. ResetState empties the container and refreshes the view.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DemoContainerHandler : MonoBehaviour
{
	public Container container;
	public ContainerUVCController view;

	public void Load(IList<Item> prefabs)
	{
		Show(PrefabsInstantiator.Instantiate(prefabs));
	}

	public void Load(IList<Item> prefabs, int count)
	{
		IList<Item> items = PrefabsInstantiator.Instantiate(prefabs);
		PrefabsInstantiator.SetCount(items, count);
		Show(items);
	}

	public void ResetState()
	{
		container.Clear();
		view.Refresh();
	}

	void Show(IList<Item> items)
	{
		container.InitializeItems(items.ToArray());
		view.Refresh();
	}
}
