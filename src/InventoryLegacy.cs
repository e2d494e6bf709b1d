/*
 * Holds the player's lives, cookies, item slots and progress flags, and mirrors the two counters
 * into UI text fields. Awake loads the saved snapshot before refreshing the text, so the fields
 * show stored values. TryToUseSlot forwards item use to the indexed slot unless item use is
 * forbidden. Save captures the fields in an InventoryMemento and serializes it to localSavePath,
 * and Load copies them back field by field.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryLegacy : MonoBehaviour {
	public CharacterState characterState;
	public Text livesTextField;
	public Text cookiesTextField;
	public InventorySlotLegacy[] slots;
	public int livesCount;
	public int cookiesCount;
	public string currentLevel;
	public bool itemsUsingForbidden;
	public bool noAdsOwned;

	SerializerGate serializer = new SerializerGate ();
	public string localSavePath = "inventory";
	public string presentId = string.Empty;

	void Awake()
	{
		Load ();
		UpdateLivesIndication ();
		UpdateCookiesIndication ();
	}
	
	public SlotFeedback TryToUseSlot(int i)
	{
		if(itemsUsingForbidden)
		{
			// The slot is never consulted here, so no item is spent.
			return new SlotFeedback(false, DeclineReason.MapLevel);
		}
		else
		{
			return slots[i].TryToUseItem(characterState);
		}
	}

	public void AddItemToSlot(int i)
	{
		slots[i].AddItem();
	}

	public void AddLive()
	{
		livesCount++;
		UpdateLivesIndication ();
	}

	public void UseLive()
	{
		livesCount--;
		UpdateLivesIndication ();
	}

	public void AddCookie()
	{
		cookiesCount++;
		// Every 100 cookies become one life: at 99, one more cookie resets the counter to 0 and
		// raises lives by one.
		if(cookiesCount == 100)
		{
			cookiesCount = 0;
			AddLive();
		}
		UpdateCookiesIndication ();
	}

	public void SetLivesAndCookies(int lives, int cookies)
	{
		livesCount = lives;
		cookiesCount = cookies;
		UpdateLivesIndication ();
		UpdateCookiesIndication ();
	}

	public void UpdateLivesIndication()
	{
		livesTextField.text = livesCount.ToString ();
	}

	public void UpdateCookiesIndication()
	{
		cookiesTextField.text = cookiesCount.ToString ();
	}

	public void Save()
	{
		InventoryMemento memento = new InventoryMemento (this);
		serializer.Serialize (memento, localSavePath);
	}

	public void Load()
	{
		InventoryMemento memento = (InventoryMemento)serializer.Deserialize (localSavePath);

		// A null snapshot leaves every field at its current value.
		if(memento == null)
		{
			return;
		}
		FillSlotsCount (memento);
		livesCount = memento.livesCount;
		cookiesCount = memento.cookiesCount;
		currentLevel = memento.currentLevel;
		presentId = memento.presentId;
		noAdsOwned = memento.noAdsOwned;
	}

	void FillSlotsCount(InventoryMemento memento)
	{
		// Copies only as many counts as both arrays share; extra stored counts are ignored, and
		// extra slots keep their current count.
		for(int i = 0; i < slots.Length && i < memento.slotsCounts.Length; i++)
		{
			slots[i].SetCount(memento.slotsCounts[i]);
		}
	}

}

[System.Serializable]
public class InventoryMemento
{
	public int[] slotsCounts;
	public int livesCount;
	public int cookiesCount;
	public string currentLevel;
	public string presentId;
	public bool noAdsOwned;

	public InventoryMemento(InventoryLegacy inventory)
	{
		FillSlotsCounts (inventory);
		livesCount = inventory.livesCount;
		cookiesCount = inventory.cookiesCount;
		currentLevel = inventory.currentLevel;
		presentId = inventory.presentId;
		noAdsOwned = inventory.noAdsOwned;
	}

	void FillSlotsCounts(InventoryLegacy inventory)
	{
		int number = inventory.slots.Length;
		slotsCounts = new int[number];
		for(int i = 0; i < number; i++)
		{
			slotsCounts[i] = inventory.slots[i].itemsCount;
		}
	}
}
