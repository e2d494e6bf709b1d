/*
 * Base for pickups: a collider carrying CharacterState that enters the trigger is passed to the
 * subclass's Collect, then the pickup is destroyed.
 */
using UnityEngine;

public abstract class Collectable : MonoBehaviour {
	protected abstract void Collect (CharacterState character);

	void OnTriggerEnter2D(Collider2D coll)
	{
		CharacterState state = coll.GetComponent<CharacterState> ();
		if(state == null)
		{
			return;
		}
		Collect (state);
		Destroy (gameObject);
	}
}
