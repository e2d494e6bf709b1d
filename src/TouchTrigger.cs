/*
 * Holds trigger flags. Feeding meat turns a meat eater friendly, tints it green and moves it onto
 * the Friends layer.
 */
using UnityEngine;

public class TouchTrigger : MonoBehaviour {
	public bool friendlyToPlayer;
	public bool meatEater;
	public bool killing = true;

	public bool TryToEatMeat()
	{
		if(!meatEater)
		{
			return false;
		}
		friendlyToPlayer = true;
		GetComponent<SpriteRenderer>().color = Color.green;

		gameObject.layer = LayerMask.NameToLayer("Friends");
		// Only direct children move to the new layer; deeper descendants keep theirs.
		foreach(Transform child in transform)
		{
			child.gameObject.layer = LayerMask.NameToLayer("Friends");
		}
		return true;
	}

}
