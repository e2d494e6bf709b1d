public sealed class WorkshopInitializer
{
    private Workshop workshop;

    private FilterMultipleTypes typesFilter = new FilterMultipleTypes();

    private FilterCraftable craftableFilter = new FilterCraftable();

    public System.Collections.Generic.IList<Item> materialItems
    {
        get;
        set;
    }

    public System.Collections.Generic.IList<Item> productItems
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
        System.Collections.Generic.IList<Item> stationaryItems = System.Linq.Enumerable.ToList(room.GetItemsFromStationaryContainers());
        System.Collections.Generic.List<Item> materials = System.Linq.Enumerable.ToList(FindAvailableItems(stationaryItems, workshop.materialsTypes));
        materials.RemoveAll((Item x) => x.owner != workshop.owner);
        materialItems = materials;
        InstantiateAndCreateProducts();
    }

    private void InstantiateAndCreateProducts()
    {
        System.Collections.Generic.IList<Item> original = PrefabsInstantiator.itemPrefabs;
        original = FindAvailableItems(original, workshop.productsTypes, workshop.productAttributes, craft: true);
        productItems = PrefabsInstantiator.Instantiate(original);
    }

    private System.Collections.Generic.IList<Item> FindAvailableItems(System.Collections.Generic.IList<Item> original, ItemType[] types, MaterialAttribute[] attributes = null, bool craft = false)
    {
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
