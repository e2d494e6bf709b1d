/*
 * Moves a fixed distance to the right of a character when used, and is destroyed when it touches a
 * trigger that agrees to eat it.
 */
using UnityEngine;

public class Meat : MonoBehaviour
{
	public float throwDistance = 3f;

	public void TryToUse(CharacterState characterState)
	{
		transform.position = characterState.transform.position + new Vector3(throwDistance, 0f, 0f);
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		TouchTrigger trigger = coll.GetComponent<TouchTrigger>();
		// The meat stays in the scene if TryToEatMeat refuses it.
		if (trigger != null && trigger.TryToEatMeat())
		{
			Destroy(gameObject);
		}
	}
}
