[System.Serializable]
public class RifeItems
{
    public System.Collections.Generic.List<Item> items;

    public Item GetRandomRifeItem()
    {
        return IListExtentions.Random(items);
    }
}
