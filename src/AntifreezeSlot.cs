/*
 * Applies antifreeze through the character's saw; on failure the slot declines as not appropriate
 * on the current level.
 */
using UnityEngine;

[System.Obsolete]
public class AntifreezeSlot : InventorySlotLegacy {

	protected override SlotFeedback SpecificProcessing()
	{
		bool successfull = characterState.saw.ApplyAntifreeze();
		return new SlotFeedback(successfull, DeclineReason.NotAppropriateOnCurrentLevel);
	}
}
