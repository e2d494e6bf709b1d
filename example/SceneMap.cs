// The map part of the scene: the world map with its city icons and travel point, the city maps with
// their room points, the info panels, the root menu and the transport panels.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Scene
{
    /// <summary>
    /// Builds the map side of the scene from objects that BuildWorld creates: MakeCityIcon and
    /// MakeCityMap dereference amberton and brookport, and the travel point uses road. BuildWorld
    /// must therefore run first.
    /// </summary>
    void BuildMap()
    {
        // A single curtain is shared: the city info, room info and transport info panels below all
        // get this same object as their mapCurtain.
        var curtain = Make<PulloutPanel>("MapCurtain", canvas);
        var window = Make<PulloutPanel>("MapWindow", canvas);
        var scroll = Make<ScrollRect>("MapScroll", window.transform);
        var map = Make<Map>("Map", scroll.transform);
        map.panel = window;
        map.scrollRect = scroll;
        map.backButton = Make<Button>("MapBack", window.transform);
        // worldMap has to be set here, before the icons are made, because MakeCityIcon and the
        // travel point use map.worldMap as their parent.
        map.worldMap = Make<MapRect>("WorldMap", canvas).transform as RectTransform;
        map.worldMap.sizeDelta = new Vector2(1600f, 900f);

        // Positions are local to the 1600 by 900 world map rect: Amberton sits left and up at
        // (-300, 100), Brookport right and down at (400, -150).
        var ambertonIcon = MakeCityIcon("AmbertonIcon", amberton, map, new Vector3(-300f, 100f, 0f));
        var brookportIcon = MakeCityIcon("BrookportIcon", brookport, map, new Vector3(400f, -150f, 0f));
        // The travel point ties the road room to both city icons, so the road belongs to neither
        // city.
        var travel = Make<TravelMapPoint>("TravelPoint", map.worldMap);
        travel.room = road;
        travel.cityIcon1 = ambertonIcon;
        travel.cityIcon2 = brookportIcon;
        MakeIconHolders(travel.gameObject, out travel.icon, out travel.iconBackground);

        // Each city map ends up in two places: in the icon's cityMap and, inside MakeCityMap, in
        // the city's own cityMap field. Both refer to the same rect.
        ambertonIcon.cityMap = MakeCityMap("AmbertonMap", amberton);
        brookportIcon.cityMap = MakeCityMap("BrookportMap", brookport);

        var cityInfo = Make<CityInfoPanel>("CityInfo", canvas);
        cityInfo.gameObject.AddComponent<PointPulloutPanel>();
        cityInfo.mapCurtain = curtain;
        cityInfo.nameT = MakeText("CityName", cityInfo.transform);
        cityInfo.population = MakeText("CityPopulation", cityInfo.transform);
        cityInfo.crimeLevel = MakeText("CityCrime", cityInfo.transform);
        cityInfo.coatOfArms = Make<Image>("CoatOfArms", cityInfo.transform);
        // The rife representation and the city info panel hold references to each other. Its
        // prefabs demo gets a null moveTo, so a press on one of its slots toggles selection
        // instead of moving the item.
        var rife = Make<CityRifeItemsRepresentation>("RifeItems", cityInfo.transform);
        rife.cityInfoPanel = cityInfo;
        cityInfo.rifeRepresentation = rife;
        rife.rifePrefabsContainer = MakeDemo("Rife", cityInfo.transform, null);
        rife.gameObject.AddComponent<ContainerButton>().controller = rife.rifePrefabsContainer.view;

        var roomInfo = Make<RoomInfo>("RoomInfo", canvas);
        roomInfo.gameObject.AddComponent<PointPulloutPanel>();
        roomInfo.mapCurtain = curtain;
        roomInfo.cost = MakeText("RoomCost", roomInfo.transform);
        roomInfo.dayTax = MakeText("RoomTax", roomInfo.transform);
        // The room name and the button caption are TextFinders, and each gets a Text added on the
        // same object.
        roomInfo.Name = Make<TextFinder>("RoomName", roomInfo.transform);
        roomInfo.Name.gameObject.AddComponent<Text>();
        roomInfo.button = Make<Button>("RoomButton", roomInfo.transform);
        roomInfo.buttonText = roomInfo.button.gameObject.AddComponent<TextFinder>();
        roomInfo.button.gameObject.AddComponent<Text>();
        roomInfo.wealth = Make<IntToPic>("RoomWealth", roomInfo.transform);
        roomInfo.wealth.activeColor = new Color(1f, 0.8f, 0f);
        roomInfo.wealth.inactiveColor = new Color(0.3f, 0.3f, 0.3f);
        roomInfo.wealth.images = new List<Image>();
        // Adds five wealth images, Wealth0 to Wealth4. The rooms built in BuildWorld have wealth
        // values from 1 to 4.
        for (int i = 0; i < 5; i++) roomInfo.wealth.images.Add(Make<Image>("Wealth" + i, roomInfo.wealth.transform));

        var menu = Make<RootMenu>("RootMenu", canvas);
        menu.gameObject.AddComponent<PointPulloutPanel>();
        menu.entries = new List<Text>();
        for (int i = 0; i < 3; i++) menu.entries.Add(MakeText("MenuEntry" + i, menu.transform));

        var info = Make<TransportInfo>("TransportInfo", canvas);
        info.gameObject.AddComponent<PointPulloutPanel>();
        info.mapCurtain = curtain;
        info.headerId = 1253;
        info.header = MakeText("TransportHeader", info.transform);
        // Dray is the road panel (cost 50) and Ship the water panel (cost 80). Their sound names
        // "cart" and "waves" match the clips loaded in BuildManagers, which
        // CollectSoundController.PlayEffect looks up by name.
        info.drayPanel = MakeTransportPanel("Dray", info.transform, true, 50, "cart");
        info.shipPanel = MakeTransportPanel("Ship", info.transform, false, 80, "waves");
    }

    /// <summary>
    /// Places the icon under the world map at the given local position and links it to both the map
    /// and the city. It then adds the three per-icon components, each with its own id.
    /// </summary>
    CityIcon MakeCityIcon(string name, CityData city, Map map, Vector3 position)
    {
        var icon = Make<CityIcon>(name, map.worldMap);
        icon.transform.localPosition = position;
        icon.map = map;
        icon.data = city;
        MakeIconHolders(icon.gameObject, out icon.icon, out icon.iconBackground);
        icon.gameObject.AddComponent<ShowCityInfo>()._textId = 1250;
        icon.gameObject.AddComponent<ShowCityMap>()._textId = 1251;
        icon.gameObject.AddComponent<GoToCity>()._textId = 1252;
        return icon;
    }

    /// <summary>
    /// Child names come from the point's name. For example, "AmbertonIcon" gets children
    /// "AmbertonIconBackground" and "AmbertonIconHolder". The out parameters let callers assign
    /// straight into their fields.
    /// </summary>
    void MakeIconHolders(GameObject point, out Transform icon, out GameObject background)
    {
        background = Make(point.name + "Background", point.transform);
        icon = Make(point.name + "Holder", point.transform).transform;
    }

    /// <summary>
    /// Points are spread along x, which starts at -400 and grows by 200 before each use. Amberton's
    /// rooms (shop, market, tavern, in the order MakeRoom added them) land at -200, 0 and 200, and
    /// Brookport's harbour at -200. The road is not in any city's rooms, so it gets no point here.
    /// </summary>
    RectTransform MakeCityMap(string name, CityData city)
    {
        var cityMap = Make<MapRect>(name, canvas).transform as RectTransform;
        cityMap.sizeDelta = new Vector2(1200f, 800f);
        city.cityMap = cityMap;
        float x = -400f;
        foreach (var room in city.rooms)
        {
            var point = Make<RoomMapPoint>(room.name + "Point", cityMap);
            point.transform.localPosition = new Vector3(x += 200f, 0f, 0f);
            point.room = room;
            MakeIconHolders(point.gameObject, out point.icon, out point.iconBackground);
        }
        return cityMap;
    }

    TransportPanel MakeTransportPanel(string name, Transform parent, bool road, int cost, string sound)
    {
        var panel = Make<TransportPanel>(name + "Panel", parent);
        panel.road = road;
        panel.cost = cost;
        panel.travelSoundName = sound;
        // The no-way message and the cost text start with fixed text. The days text is named
        // "Hours" and gets no initial text.
        panel.message = MakeText(name + "NoWay", panel.transform, "There is no such way.").gameObject;
        panel.costText = MakeText(name + "Cost", panel.transform, cost.ToString());
        panel.days = MakeText(name + "Hours", panel.transform);
        // The cost and days texts are grouped as the panel's parameters.
        panel.parameters = new List<GameObject> { panel.costText.gameObject, panel.days.gameObject };
        panel.button = Make<Button>(name + "Button", panel.transform);
        return panel;
    }

    // A container view over a demo container: items shown as slot icons, a press on one moves it to moveTo.
    DemoContainerHandler MakeDemo(string name, Transform parent, Container moveTo)
    {
        var demo = Make<DemoContainerHandler>(name + "Demo", parent);
        // The container sits on the demo's own object, while the view is created under the same
        // parent as the demo rather than under it. Both share this container.
        demo.container = demo.gameObject.AddComponent<Container>();
        demo.view = MakeView(name + "View", parent, demo.container);
        demo.view.moveTo = moveTo;
        return demo;
    }

    ContainerUVCController MakeView(string name, Transform parent, Container container)
    {
        var view = Make<ContainerUVCController>(name, parent);
        view._container = container;
        view.panel = view.gameObject.AddComponent<ItemsPanel>();
        // Show instantiates this prefab once per item, so the scene's slotIconPrefab must be set
        // before any refresh.
        view.slotPrefab = slotIconPrefab;
        return view;
    }
}
