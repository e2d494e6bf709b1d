/*
 * Shows one container by rebuilding a slot icon per item after removing only the old SlotIcon
 * children. A slot press does nothing when viewOnly is set, adds the whole stack to moveTo when
 * moveTo is set, and otherwise toggles the icon's selection. An info press shows the item in
 * itemInfo.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContainerUVCController : MonoBehaviour, IUVCContainer
{
	public Container _container;
	public bool _viewOnly;
	public ItemsPanel panel;
	public SlotIcon slotPrefab;
	public Container moveTo;
	public ItemInfoPanel itemInfo;

	public Container container
	{
		get
		{
			return _container;
		}
	}

	public bool viewOnly
	{
		get
		{
			return _viewOnly;
		}
	}

	public void SetPrefabsDemonstrationMode(bool mode)
	{
		panel.showCount = !mode;
	}

	public void Refresh()
	{
		Show(container.slots);
	}

	public void Show(IList<Item> items)
	{
		foreach (Transform child in transform)
		{
			if (child.GetComponent<SlotIcon>() != null)
			{
				Destroy(child.gameObject);
			}
		}
		foreach (var item in items)
		{
			SlotIcon icon = Instantiate(slotPrefab, transform, false);
			icon.Load(item, this);
		}
	}

	public void OnSlotButtonPressed(SlotIcon button)
	{
		if (viewOnly)
		{
			return;
		}
		if (moveTo != null)
		{
			moveTo.Add(button.item, button.item.count);
			return;
		}
		button.selected = !button.selected;
	}

	public void OnInfoButtonPressed(SlotIcon button)
	{
		itemInfo.ShowFor(button.item);
	}
}
