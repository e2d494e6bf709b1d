/*
 * Fills the sibling Text with the global text for one of two ids, chosen by a flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoolTextAssigner : MonoBehaviour
{
	public int trueTextId;
	public int falseTextId;

	public void Set(bool value)
	{
		GetComponent<Text>().text = GlobalText.GetText(value ? trueTextId : falseTextId);
	}
}
