/*
 * Hands the whole use to the device prefab's TryToUse and returns its feedback.
 */
using UnityEngine;

[System.Obsolete]
public class DeviceSlot : InventorySlotLegacy {
	public Device devicePrefab;

	protected override SlotFeedback SpecificProcessing()
	{
		return devicePrefab.TryToUse (characterState);
	}
}
