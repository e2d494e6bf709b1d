/*
 * Builds a workshop's two item lists. Materials come from the room's stationary containers,
 * filtered by the workshop's material types and kept only when owned by the workshop's owner.
 * Products come from all item prefabs, filtered by product types, attributes and craftability, and
 * are then instantiated as new copies.
 */
using System.Collections.Generic;
using System.Linq;

public sealed class WorkshopInitializer
{
    private Workshop workshop;

    private FilterMultipleTypes typesFilter = new FilterMultipleTypes();

    private FilterCraftable craftableFilter = new FilterCraftable();

    public IList<Item> materialItems
    {
        get;
        set;
    }

    public IList<Item> productItems
    {
        get;
        set;
    }

    private Room room => workshop.room;

    public WorkshopInitializer(Workshop _workshop)
    {
        workshop = _workshop;
        craftableFilter.workshop = workshop;
    }
    
    public void LoadAllMaterialsAndAvailableProducts()
    {
        IList<Item> stationaryItems = room.GetItemsFromStationaryContainers().ToList();
        List<Item> materials = FindAvailableItems(stationaryItems, workshop.materialsTypes).ToList();
        // Ownership is compared with the workshop owner, which is the room owner.
        materials.RemoveAll(x => x.owner != workshop.owner);
        materialItems = materials;
        InstantiateAndCreateProducts();
    }

    private void InstantiateAndCreateProducts()
    {
        IList<Item> original = PrefabsInstantiator.itemPrefabs;
        original = FindAvailableItems(original, workshop.productsTypes, workshop.productAttributes, craft: true);
        productItems = PrefabsInstantiator.Instantiate(original);
    }

    private IList<Item> FindAvailableItems(IList<Item> original, ItemType[] types, MaterialAttribute[] attributes = null, bool craft = false)
    {
        // The shared types filter is overwritten on each call. Materials pass null attributes,
        // which clears any attributes set by a previous product search.
        typesFilter.types = types;
        typesFilter.attributes = attributes;
        ListTrancater listTrancater = new ListTrancater(original);
        listTrancater.ApplyFilter(typesFilter);
        if (craft)
        {
            listTrancater.ApplyFilter(craftableFilter);
        }
        return listTrancater.resultCollection;
    }
}
