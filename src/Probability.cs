/*
 * Draws a value with Unity's Random.Range and reports whether it is below threshold; max is
 * inclusive for floats and exclusive for ints.
 */
using UnityEngine;

public static class Probability
{
	public static bool Arises(float min, float max, float threshold)
	{
		return Random.Range(min, max) < threshold;
	}

	public static bool Arises(int min, int max, int threshold)
	{
		return Random.Range(min, max) < threshold;
	}
}
