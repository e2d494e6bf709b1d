/*
 * Fills the Text component on the same object with GlobalText's string for an id.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextFinder : MonoBehaviour
{
	public void ApplyText(int id)
	{
		GetComponent<Text>().text = GlobalText.GetText(id);
	}
}
