/*
 * Holds a saw reference and a red counter clamped between zero and maxRed.
 */
using UnityEngine;

public class CharacterState : MonoBehaviour
{
	public Saw saw;
	public int red;
	public int maxRed = 3;

	public void IncreaseRed()
	{
		red = Mathf.Min(maxRed, red + 1);
	}

	public void DecreaseRed()
	{
		red = Mathf.Max(0, red - 1);
	}
}
