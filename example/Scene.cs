// The scene the jobs need, built in code as a Unity scene file would hold it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class Scene
{
    /// <summary>
    /// Filled once per process by MakeItem and shared by every Scene; MakeContainer looks items up
    /// here by name, so an unknown name throws KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, Item> items = new Dictionary<string, Item>();
    static AllItemPrefabsCollections collection;
    static Container dray, ship;
    static CharacterFactory roadFactory, shipFactory;
    static Sprite roadBackground, shipBackground, blank;
    static SlotIcon slotIconPrefab;
    static MaterialIcon materialIconPrefab;
    static RequirementRealization realizationPrefab;
    static Meat meatPrefab;
    static Device lampPrefab;

    public Character player, visitor;
    Transform canvas;

    /// <summary>
    /// Assets come first and Load last, so nothing is switched on or started before every builder
    /// has wired its part; canvas is made before the builders that parent UI to it.
    /// </summary>
    public Scene()
    {
        MakeAssets();
        canvas = Make("Canvas").transform;
        BuildWorld();
        BuildManagers();
        BuildMap();
        BuildTrade();
        BuildUsury();
        BuildOutfitting();
        BuildWorkshop();
        BuildLegacyInventory();
        Load();
    }

    static void MakeAssets()
    {
        // Assets are static and made once; a second run would also Put every asset again and
        // double what Resources.LoadAll returns.
        if (collection != null) return;
        blank = Asset<Sprite>("Blank");
        MakeItem("Sword", 1100, ItemType.Weapon, 300, 3, 4);
        MakeItem("Axe", 1101, ItemType.Weapon, 150, 4, 4);
        MakeItem("Cuirass", 1102, ItemType.Armor, 500, 10, 8, DressAttribute.Cuirass);
        MakeItem("Helmet", 1103, ItemType.Armor, 200, 3, 3, DressAttribute.Hat);
        MakeItem("Greaves", 1104, ItemType.Armor, 250, 4, 3, DressAttribute.Greaves);
        MakeItem("Boots", 1105, ItemType.Clothes, 80, 2, 2, DressAttribute.Boots);
        // MakeItem starts it universal and male; the Tunic stays male, while the Gown below also
        // gets male false and noGreaves true.
        MakeItem("Tunic", 1106, ItemType.Clothes, 120, 1, 2, DressAttribute.Dress).GetComponent<EquippableItem>().universal = false;
        var gown = MakeItem("Gown", 1107, ItemType.Clothes, 150, 1, 2, DressAttribute.Dress).GetComponent<EquippableItem>();
        gown.universal = false;
        gown.male = false;
        gown.noGreaves = true;
        MakeItem("Cap", 1108, ItemType.Clothes, 40, 1, 1, DressAttribute.Hat);
        MakeItem("Cloak", 1109, ItemType.Clothes, 100, 2, 3, DressAttribute.Cloak);
        MakeItem("Gloves", 1110, ItemType.Clothes, 60, 1, 1, DressAttribute.Gloves);
        MakeItem("Trousers", 1111, ItemType.Clothes, 70, 1, 2, DressAttribute.Greaves);
        MakeItem("Ring", 1112, ItemType.Jewelry, 1200, 1, 1).magicEffects.Add(new MagicEffect { nameId = 1150 });
        MakeItem("Iron", 1113, ItemType.BlacksmithMaterial, 20, 5, 2).attribute = MaterialAttribute.Metal;
        MakeItem("Leather", 1114, ItemType.WeavingMaterial, 15, 1, 2).attribute = MaterialAttribute.Leather;
        var dagger = MakeItem("Dagger", 1115, ItemType.Weapon, 120, 1, 1);
        dagger.craftHours = 3;
        // The Dagger's requirements: nameId 1113 with attribute Metal and count 2, and nameId 1114
        // with count 0.
        dagger.craftRequirements.Add(new CraftRequirement { nameId = 1113, type = ItemType.BlacksmithMaterial, attribute = MaterialAttribute.Metal, count = 2 });
        dagger.craftRequirements.Add(new CraftRequirement { nameId = 1114, type = ItemType.WeavingMaterial, count = 0 });
        MakeItem("Poison", 1116, ItemType.Potion, 90, 1, 1).legality = false;
        MakeItem("Bread", 1117, ItemType.Food, 5, 1, 1);
        collection = Asset<AllItemPrefabsCollections>("Data");
        collection.allPrefabs = items.Values.ToList();

        // MakeVehicle sets numberLimit to massLimit / 10: 30 for the Dray, 100 for the Ship.
        dray = MakeVehicle("Dray", 300);
        ship = MakeVehicle("Ship", 1000);
        roadFactory = Asset<CharacterFactory>("RoadTravellers");
        shipFactory = Asset<CharacterFactory>("ShipTravellers");
        // Both factories share one path, so LoadAll of RoomFactories returns both, road first.
        Resources.Put("RoomFactories", roadFactory);
        Resources.Put("RoomFactories", shipFactory);
        roadBackground = Asset<Sprite>("Road");
        shipBackground = Asset<Sprite>("Deck");
        Resources.Put("ResSprites/Prototype/Backgrounds/", roadBackground);
        Resources.Put("ResSprites/Prototype/Backgrounds/", shipBackground);

        // Templates are wired here: label fields get a Text on the same object, the realization's
        // controller gets an ItemsPanel beside it, and its header is a Text child.
        slotIconPrefab = Prefab<SlotIcon>("SlotIcon");
        slotIconPrefab.label = slotIconPrefab.gameObject.AddComponent<Text>();
        slotIconPrefab.gameObject.AddComponent<Button>();
        materialIconPrefab = Prefab<MaterialIcon>("MaterialIcon");
        materialIconPrefab.label = materialIconPrefab.gameObject.AddComponent<Text>();
        realizationPrefab = Prefab<RequirementRealization>("Requirement");
        realizationPrefab.slotIconPrefab = materialIconPrefab;
        realizationPrefab.gameObject.AddComponent<ContainerUVCController>().panel = realizationPrefab.gameObject.AddComponent<ItemsPanel>();
        // Made with new GameObject rather than Make, so it is neither recorded in built nor
        // activated by Load; it lives only as a child of the prefab.
        var header = new GameObject("RequirementHeader", typeof(RectTransform), typeof(Text));
        header.transform.SetParent(realizationPrefab.transform, false);
        realizationPrefab.header = header.GetComponent<Text>();
        meatPrefab = Prefab<Meat>("Meat");
        meatPrefab.gameObject.AddComponent<BoxCollider2D>();
        lampPrefab = Prefab<Device>("Lamp");
    }

    static Item MakeItem(string name, int nameId, ItemType type, int cost, int mass, int volume, DressAttribute? dress = null)
    {
        var item = Prefab<Item>(name);
        item.prefabName = name;
        item.nameId = nameId;
        item.type = type;
        item.cost = cost;
        item.mass = mass;
        item.volume = volume;
        // Every dressed item and every weapon becomes equippable; a weapon given no dress
        // attribute gets DressAttribute.Hat.
        if (dress != null || type == ItemType.Weapon)
        {
            var equippable = item.gameObject.AddComponent<EquippableItem>();
            equippable.dressAttribute = dress ?? DressAttribute.Hat;
            equippable.universal = true;
            equippable.male = true;
        }
        // A repeated name would replace the earlier dictionary entry but still be added to
        // Resources.
        items[name] = item;
        Resources.Put("Items", item);
        return item;
    }

    static Container MakeVehicle(string name, int massLimit)
    {
        var container = Prefab<Container>(name);
        container.prefabName = name;
        container.massLimit = massLimit;
        container.numberLimit = massLimit / 10;
        Resources.Put("Containers", container);
        return container;
    }

    // A container filled on the first frame by its initializer, as the scene's debug fillers do.
    Container MakeContainer(string name, Transform parent, Character owner, params (string item, int count)[] content)
    {
        var container = Make<Container>(name, parent);
        // Without content no initializer is added and the container starts empty.
        if (content.Length == 0) return container;
        var filler = container.gameObject.AddComponent<ContainerPrefabInitializer>();
        filler.targetContainer = container;
        // items and count are parallel arrays with one entry per pair, handed to the initializer
        // together with owner.
        filler.items = content.Select(x => items[x.item]).ToArray();
        filler.count = content.Select(x => x.count).ToArray();
        filler.owner = owner;
        filler.initialize = true;
        return container;
    }

    Character MakeCharacter(string name, int money, bool male, params (string item, int count)[] content)
    {
        // The inventory is a child named name + "Inventory", e.g. PawnerInventory on the screen,
        // and its content is given the character as owner.
        var character = Make<Character>(name);
        character.money = money;
        character.male = male;
        character.iconSprite = blank;
        character.selfIconSprite = blank;
        character.inventory = MakeContainer(name + "Inventory", character.transform, character, content);
        var icons = character.inventory.gameObject.AddComponent<CharacterIconUpdater>();
        icons.character = character;
        // The icon updater starts with an empty list rather than null.
        icons.iconsToUpdate = new List<Transform>();
        return character;
    }
}
