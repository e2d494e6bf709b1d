/*
 * Using a device spawns its copy at the character's position and returns fixed feedback.
 */
using UnityEngine;

public class Device : MonoBehaviour
{
	public SlotFeedback TryToUse(CharacterState characterState)
	{
		Device device = Instantiate(this);
		device.transform.position = characterState.transform.position;
		return new SlotFeedback(true, DeclineReason.ZeroCount);
	}
}
