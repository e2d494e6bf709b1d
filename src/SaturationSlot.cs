/*
 * Using the item shifts the character's red level: up when the direction is 1, down for any other
 * value. It always succeeds.
 */
using UnityEngine;

[System.Obsolete]
public class SaturationSlot : InventorySlotLegacy {
	public int saturationChangeDirection;

	protected override SlotFeedback SpecificProcessing()
	{
		if(saturationChangeDirection == 1)
		{
			characterState.IncreaseRed();
		}
		else
		{
			characterState.DecreaseRed();
		}
		return new SlotFeedback(true, DeclineReason.ZeroCount);
	}
}
