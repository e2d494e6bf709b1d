/*
 * Asset, created from the Items/Collection menu, that holds a list of Item prefabs.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "Items/Collection", order = 1)]
public class AllItemPrefabsCollections : ScriptableObject
{
	public List<Item> allPrefabs;
}
