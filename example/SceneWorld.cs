// The world of the scene: cities, rooms, characters, the transport room and the managers.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Scene
{
    public CityData amberton, brookport;
    public Room shop, market, tavern, harbour, road;

    /// <summary>
    /// Order matters here. Characters come first because rooms take them as owners, and cities come
    /// before rooms because MakeRoom appends to city.rooms. Every item name used must be found in
    /// items.
    /// </summary>
    void BuildWorld()
    {
        player = MakeCharacter("Player", 1000, true);
        player.controlled = true;
        // ValueOfSkill gives 30 for Mercantile, 40 for Smithing and 0 for any other skill. No
        // skill reaches 90.
        player.skills = new List<SkillData>
        {
            new SkillData { name = SkillName.Mercantile, value = 30 },
            new SkillData { name = SkillName.Smithing, value = 40 }
        };
        visitor = MakeCharacter("Visitor", 800, true, ("Tunic", 1), ("Boots", 1), ("Sword", 1), ("Bread", 5), ("Iron", 3), ("Poison", 1));

        amberton = MakeCity("Amberton", 1200, 12000, CrimeLevel.Low, "Iron", "Leather");
        brookport = MakeCity("Brookport", 1201, 8000, CrimeLevel.High, "Ring", "Bread");
        // The player owns the shop and is placed in it below. As a result, the player's
        // AllContainers includes the shop's main container, and ContainerToPutPurchasedItem
        // returns it.
        shop = MakeRoom("Shop", 1210, amberton, player, 2000, 20, 2, ("Iron", 5), ("Leather", 2), ("Bread", 3), ("Cloak", 1));
        market = MakeRoom("Market", 1211, amberton, null, 500, 10, 3);
        tavern = MakeRoom("Tavern", 1212, amberton, visitor, 3000, 30, 4);
        harbour = MakeRoom("Harbour", 1213, brookport, null, 800, 15, 1);
        // A second container in the shop, holding two Poison and owned by the player.
        shop.secret = MakeContainer("ShopSecret", shop.transform, player, ("Poison", 2));

        // The debug fillers of the rooms the player does not own, saved with initialize ticked.
        var marketFiller = market.mainContainer.gameObject.AddComponent<ContainerTypePrefabInitializer>();
        // Each filler is added to the same object as its room's main container and targets that
        // container.
        marketFiller.targetContainer = market.mainContainer;
        marketFiller.types = new[] { ItemType.Food, ItemType.Jewelry };
        marketFiller.initialize = true;
        var tavernFiller = tavern.mainContainer.gameObject.AddComponent<RandomContainerInitializer>();
        tavernFiller.targetContainer = tavern.mainContainer;
        tavernFiller.original = items["Bread"];
        tavernFiller.range = new Vector2(2, 4);
        tavernFiller.initialize = true;
        var harbourFiller = harbour.mainContainer.gameObject.AddComponent<ContainerInitializer>();
        harbourFiller.targetContainer = harbour.mainContainer;
        harbourFiller.items = new[] { items["Iron"], items["Leather"] };
        harbourFiller.initialize = true;

        // The road is made with Make rather than MakeRoom, so it belongs to no city and has no
        // room point on a city map. Its cargo container is created directly.
        road = Make<Room>("Road");
        road.nameId = 1214;
        road.mainContainer = Make<Container>("RoadCargo", road.transform);
        var transport = road.gameObject.AddComponent<TransportRoomExt>();
        transport.roadPath = true;
        transport.waterPath = true;
        // The transport links Amberton and Brookport with both a road path and a water path.
        transport.city1 = amberton;
        transport.city2 = brookport;
        transport.hoursByWater = 4;
        transport.roadBackground = roadBackground;
        transport.shipBackground = shipBackground;
        transport.roadFactory = roadFactory;
        transport.shipFactory = shipFactory;
        transport.timeLeft = new GameTime();

        // The player and the visitor both start in Amberton's shop. The visitor owns the tavern
        // but is not in it, so the tavern's container is not among the visitor's AllContainers.
        foreach (var character in new[] { player, visitor })
        {
            character.currentCity = amberton;
            character.currentRoom = shop;
        }
    }

    /// <summary>
    /// Every city starts with an empty room list, which MakeRoom fills, and with rife items looked
    /// up by name.
    /// </summary>
    CityData MakeCity(string name, int nameId, int population, CrimeLevel crime, params string[] rife)
    {
        var city = Make<CityData>(name);
        city.nameId = nameId;
        city.population = population;
        city.crimeLevel = crime;
        city.coatOfArms = blank;
        city.rooms = new List<Room>();
        city.rifeItems = new RifeItems { items = new List<Item>() };
        foreach (var item in rife) city.rifeItems.items.Add(items[item]);
        return city;
    }

    /// <summary>
    /// The room is created under its city and appended to city.rooms. That call order is the order
    /// of the points in MakeCityMap. The main container is named after the room plus "Main" and
    /// gets the same owner.
    /// </summary>
    Room MakeRoom(string name, int nameId, CityData city, Character owner, int cost, int dayTax, int wealth, params (string item, int count)[] content)
    {
        var room = Make<Room>(name, city.transform);
        room.nameId = nameId;
        room.owner = owner;
        room.cost = cost;
        room.dayTax = dayTax;
        room.wealth = wealth;
        room.background = blank;
        room.mainContainer = MakeContainer(name + "Main", room.transform, owner, content);
        city.rooms.Add(room);
        return room;
    }

    /// <summary>
    /// Reads player, so it runs after BuildWorld.
    /// </summary>
    void BuildManagers()
    {
        var move = Make<MoveManager>("MoveManager");
        move.collection = collection;
        var message = Make<GameMessage>("Message");
        message.text = message.gameObject.AddComponent<Text>();
        Make<SkillExperienceManager>("SkillExperience");
        var roomManager = Make<RoomManager>("RoomManager");
        roomManager.background = Make<Image>("RoomBackground", canvas);
        var transportManager = Make<TransportManager>("TransportManager");
        transportManager.drayPrefab = dray;
        transportManager.shipPrefab = ship;
        transportManager.morningLightHSB = new Vector3(0.08f, 0.6f, 0.9f);
        transportManager.eveningLightHSB = new Vector3(0.6f, 0.5f, 0.4f);
        var sound = Make<CollectSoundController>("Sound");
        sound.gameObject.AddComponent<AudioSource>();
        sound.clips = new List<AudioClip> { Asset<AudioClip>("cart"), Asset<AudioClip>("waves") };
        // The vehicle button is created inactive. Character.SetVehicleButton later shows it only
        // while the player has a vehicle.
        player.vehicleButton = Make("VehicleButton", canvas, active: false);
        player.vehicleButton.AddComponent<Button>();
    }
}
