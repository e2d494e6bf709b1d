/*
 * Fills a target container with a random number of copies of one item template, each with a random
 * item type and a name id derived from that type. A fill runs only when the initialize flag is
 * set; the next Update clears it and fills once.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

public class RandomContainerInitializer : MonoBehaviour
{
    public Container targetContainer;

    public Item original;

    public bool initialize = false; // for debugging purpose only

    /// <summary>
    /// x is the inclusive minimum and y the exclusive maximum count, because Unity's integer
    /// Random.Range excludes its upper bound, so the default gives 30 to 50 items.
    /// </summary>
    public Vector2 range = new Vector2(30, 51);


    void Update () {
        if (initialize)
        {
            initialize = false;

            Initialize();
        }
    }

    void Initialize()
    {
        List<Item> items = CreateRandomItems();

        targetContainer.InitializeItems(items.ToArray());
    }

    List<Item> CreateRandomItems()
    {
        Array values = Enum.GetValues(typeof(ItemType));
        System.Random random = new System.Random();

        int numberOfRandomItems = UnityEngine.Random.Range((int)range.x, (int)range.y);

        List<Item> result = new List<Item>();

        for (int i = 0; i < numberOfRandomItems; ++i)
        {
            ItemType type = (ItemType)values.GetValue(random.Next(values.Length));

            Item item = Instantiate(original);

            item.type = type;

            // Each type maps to its own name id through a fixed offset.
            item.nameId = (int)type + 182;

            item.ApplyName();

            item.prefab = original;

            result.Add(item);
        }

        return result;
    }
}
