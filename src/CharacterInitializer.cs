/*
 * A component that carries one public flag and no behaviour.
 */
using UnityEngine;

public class CharacterInitializer : MonoBehaviour
{
	public bool keepTooExpensiveItems;
}
