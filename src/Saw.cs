/*
 * Each treatment clears its condition and returns true only if the saw had that condition.
 */
using UnityEngine;

public class Saw : MonoBehaviour
{
	public bool frozen;
	public bool resinous;

	public bool ApplyAntifreeze()
	{
		if (!frozen)
		{
			return false;
		}
		frozen = false;
		return true;
	}

	public bool ApplyTurpentine()
	{
		if (!resinous)
		{
			return false;
		}
		resinous = false;
		return true;
	}
}
