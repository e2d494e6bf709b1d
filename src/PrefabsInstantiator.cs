/*
 * Supplies item prefabs and the distinct magic effects they carry, and clones prefabs into sorted
 * item lists. The static constructor runs on first access to the class: it reads the prefab list
 * from the scene's MoveManager and then scans those prefabs for effects. Because of this,
 * MoveManager.instance must exist before anything here is touched.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PrefabsInstantiator
{
    /// <summary>
    /// Order matters: FindExistingMagicEffects iterates itemPrefabs, so the prefabs must be loaded
    /// first.
    /// </summary>
    static PrefabsInstantiator() {
        LoadFromObjectInScene();
        FindExistingMagicEffects();
    }

    private static void LoadFromObjectInScene() {
        itemPrefabs = MoveManager.instance.collection.allPrefabs;
    }

    static void LoadResources() {
        itemPrefabs = Resources.LoadAll<Item>("Items");
        // ToDictionary throws if two prefabs share a prefabName.
        itemPrefabsDict = itemPrefabs.ToDictionary(x => x.prefabName);
        Resources.UnloadUnusedAssets();
    }

    public static IList<Item> itemPrefabs { get; private set; }
    public static IList<MagicEffect> magicEffects { get; private set; }
    public static Dictionary<string, Item> itemPrefabsDict { get; private set; }

    public static IList<Item> Instantiate(IList<Item> originals)
    {
        var items = new List<Item>();
        foreach (var original in originals)
        {
            var clone = original.Clone();
            clone.ApplyName();
            items.Add(clone);
        }

        // Sorting runs after ApplyName, so the sort uses the names the clones end up with.
        items = items.OrderBy(x => x.name).ToList();

        return items;
    }

    public static void SetCount(IList<Item> items, int count)
    {
        foreach (var item in items)
        {
            item.count = count;
        }
    }

    static void FindExistingMagicEffects()
    {
        magicEffects = new List<MagicEffect>();

        foreach (var item in itemPrefabs)
        {
            AddMagicEffectsFromItem(item);
        }
    }

    private static void AddMagicEffectsFromItem(Item item)
    {
        foreach (var effect in item.magicEffects)
        {
            AddIfHasNotAlreadyBeenAdded(effect);
        }
    }

    static void AddIfHasNotAlreadyBeenAdded(MagicEffect effect)
    {
        // Effects are kept only once per nameId, and the first one seen wins. For example, if
        // prefabs A and B both carry nameId "fire", only A's instance is stored.
        if (magicEffects.Any(x => x.nameId == effect.nameId))
            return;

        magicEffects.Add(effect);
    }
}
