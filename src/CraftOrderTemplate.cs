/*
 * A ScriptableObject that carries a single magic probability value.
 */
using UnityEngine;

public class CraftOrderTemplate : ScriptableObject
{
	public float magicProbability;
}
