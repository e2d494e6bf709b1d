/*
 * Holds a city's rife items and returns one through the list's Random extension.
 */
using System.Collections.Generic;

[System.Serializable]
public class RifeItems
{
    public List<Item> items;

    public Item GetRandomRifeItem()
    {
        return items.Random();
    }
}
