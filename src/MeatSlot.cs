/*
 * Spawns a meat instance at the character's position, lets it act through TryToUse, and always
 * reports success.
 */
using UnityEngine;

[System.Obsolete]
public class MeatSlot : InventorySlotLegacy {
	public Meat meatPrefab;
	protected override SlotFeedback SpecificProcessing()
	{
		GameObject meat = Instantiate(meatPrefab.gameObject);
		// Collisions are disabled so that meat spawned on top of the character does not collide
		// with it.
		Physics2D.IgnoreCollision (characterState.GetComponent<Collider2D>(), meat.GetComponent<Collider2D>());
		meat.transform.position = characterState.transform.position;
		Meat meatComponent = meat.GetComponent<Meat>();
		meatComponent.TryToUse (characterState);
		return new SlotFeedback(true, DeclineReason.ZeroCount);
	}
}
