/*
 * Applies turpentine through the character's saw; on failure the slot declines as not appropriate
 * on the current level.
 */
using UnityEngine;

[System.Obsolete]
public class TurpentineSlot : InventorySlotLegacy {

	protected override SlotFeedback SpecificProcessing()
	{
		bool successfull = characterState.saw.ApplyTurpentine();
		return new SlotFeedback (successfull, DeclineReason.NotAppropriateOnCurrentLevel);
	}
}
