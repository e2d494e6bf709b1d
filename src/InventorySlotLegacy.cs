/*
 * Tracks one item type's count and shows it on its button. TryToUseItem refuses at zero and
 * otherwise runs the subclass's SpecificProcessing. One item is spent only if that processing
 * succeeds, and the base version always succeeds.
 */
using UnityEngine;

[System.Serializable]
public class InventorySlotLegacy : MonoBehaviour {
	public string purchaseName;
	public int itemsCount;
	public ItemButton button;
	protected CharacterState characterState;

	void Start () 
	{
		if(button == null)
		{
			return;
		}
		button.SetNumber (itemsCount);
	}

	public void AddItem()
	{
		itemsCount++;
		button.SetNumber(itemsCount);
	}

	public void SetCount(int newCount)
	{
		itemsCount = newCount;
		button.SetNumber (itemsCount);
	}

	public SlotFeedback TryToUseItem(CharacterState _state)
	{
		if(characterState == null)
		{
			characterState = _state;
		}
		if(itemsCount == 0)
		{
			return new SlotFeedback(false, DeclineReason.ZeroCount);
		}
		SlotFeedback feedback = SpecificProcessing();
		if(!feedback.successful)
		{
			return feedback;
		}
		itemsCount--;
		button.SetNumber (itemsCount);
		return new SlotFeedback (true, DeclineReason.ZeroCount);
	}

	protected virtual SlotFeedback SpecificProcessing()
	{
		return new SlotFeedback (true, DeclineReason.ZeroCount);
	}
}
