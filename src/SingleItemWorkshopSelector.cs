/// <summary>
/// Checks whether an item fits a workshop. It first tests the item as a material against the
/// workshop's material types, then as a product against its product types and attributes.
/// MayBeUsedHere stores the workshop in a static field before the private checks read it, so these
/// helpers depend on that call order.
/// </summary>
public static class SingleItemWorkshopSelector
{
    private static Workshop workshop;

    public static bool MayBeUsedHere(Workshop _workshop, Item item)
    {
        workshop = _workshop;
        if (MayBeUsedAsMaterial(item))
        {
            return true;
        }
        return MayBeUsedAsProduct(item);
    }

    private static bool MayBeUsedAsMaterial(Item item)
    {
        FilterMultipleTypes filter = new FilterMultipleTypes
        {
            types = workshop.materialsTypes
        };
        return filter.ItemMatchesConditions(item);
    }

    private static bool MayBeUsedAsProduct(Item item)
    {
        FilterMultipleTypes filter = new FilterMultipleTypes
        {
            types = workshop.productsTypes,
            attributes = workshop.productAttributes
        };
        return filter.ItemMatchesConditions(item);
    }
}
