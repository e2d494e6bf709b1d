/*
 * Activates the panel to show an item's name and corrected cost, and deactivates it to hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemInfoPanel : MonoBehaviour
{
	public Text itemName;
	public Text cost;

	public void ShowFor(Item item)
	{
		gameObject.SetActive(true);
		itemName.text = item.name;
		cost.text = item.costManager.correctedCost.ToString();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
