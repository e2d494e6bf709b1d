/*
 * An empty ScriptableObject type that the asset create menu can instantiate.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Factory", menuName = "Rooms/CharacterFactory", order = 2)]
public class CharacterFactory : ScriptableObject
{
}
