/*
 * Passes inventory changes from a sibling Container to the character, which refreshes its
 * equipment and redraws every registered icon transform. While blockUpdates is true, both the
 * equipment refresh and UpdateIcon do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterIconUpdater : MonoBehaviour
{
	public Character character;
	public List<Transform> iconsToUpdate;
	public bool lookingRightwards;

	public bool blockUpdates
	{
		get;
		set;
	}

	Container inventory;

	void Awake()
	{
		blockUpdates = false;
		inventory = GetComponent<Container>();
	}

	public void OnInventoryChanged()
	{
		if (blockUpdates)
		{
			return;
		}

		character.UpdateEquipmentAndIcon(inventory, iconsToUpdate, lookingRightwards);
	}

	public void UpdateIcon(bool blackAndWhite)
	{
		if (blockUpdates)
		{
			return;
		}

		foreach (var icon in iconsToUpdate)
		{
			character.AttachIconTo(icon, lookingRightwards, blackAndWhite);
		}
	}

	public void AddIconToUpdate(Transform icon)
	{
		// Duplicates are skipped, so each icon is redrawn only once per update.
		if (iconsToUpdate.Contains(icon))
		{
			return;
		}

		iconsToUpdate.Add(icon);
	}
}
