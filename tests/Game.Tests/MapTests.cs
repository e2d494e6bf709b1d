/*
 * Drives the map screens through named presses on a fresh scene and checks what is visible after
 * each frame. The world map's city icons open a root menu, whose entries lead to city info or to a
 * city map. On a city map, room points load their info and can buy or sell the room. The back
 * button steps from a city map to the world map and then closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : SceneTest
{
    string TextOf(string name) => scene.Get<Text>(name).text;

    [Fact]
    public void TheCityIconsMenuShowsTheCityInfo()
    {
        Press("Map Show true");
        Assert.True(scene.Find("MapWindow").activeInHierarchy);
        Assert.Equal(1, scene.Get<Transform>("AmbertonIconHolder").childCount);
        Assert.False(scene.Find("BrookportIconBackground").activeSelf);

        Press("AmbertonIcon OnButtonPressed");
        Assert.Equal(new[] { "City info", "City map" }, new[] { TextOf("MenuEntry0"), TextOf("MenuEntry1") });
        // Amberton's menu holds only two entries, so the third slot stays inactive. Pressing entry
        // 0 opens the city info and hides the menu.
        Assert.False(scene.Find("MenuEntry2").activeSelf);
        Press("RootMenu OnEntryPressed 0");

        Assert.False(scene.Find("RootMenu").activeSelf);
        Assert.Equal("Amberton", TextOf("CityName"));
        Assert.Equal("12000", TextOf("CityPopulation"));
        Assert.Equal("Low crime", TextOf("CityCrime"));
        Assert.NotNull(scene.Get<Image>("CoatOfArms").sprite);
        Assert.Equal("Iron", TextOf("RifeViewIron"));
        Assert.Equal("Leather", TextOf("RifeViewLeather"));
        Assert.True(scene.Find("MapCurtain").activeSelf);
    }

    [Fact]
    public void RoomInfoShowsWhatThePlayerCanDoWithTheRoom()
    {
        // The first press opens Brookport's menu, which has a third, travel entry. Pressing the
        // same icon again closes the menu instead of reopening it.
        Press("BrookportIcon OnButtonPressed");
        Assert.Equal("Go to the city", TextOf("MenuEntry2"));
        Press("BrookportIcon OnButtonPressed");
        Assert.False(scene.Find("RootMenu").activeSelf);

        Press("AmbertonIcon ShowCityMap");
        Assert.Equal(1, scene.Get<Transform>("ShopPointHolder").childCount);
        Press("TavernPoint LoadToInfo");
        // The tavern's cost of 3000 shows in red and its action is disabled. The market's cost of
        // 500 shows in white and the market can be bought. Each tuple checks text and colour in
        // one assertion.
        Assert.Equal(("3000", Color.red), (TextOf("RoomCost"), scene.Get<Text>("RoomCost").color));
        Assert.Equal(4, scene.Get<IntToPic>("RoomWealth").val);
        Assert.Equal(("Tavern", "No operation"), (TextOf("RoomName"), TextOf("RoomButton")));
        Assert.False(scene.Get<Button>("RoomButton").interactable);

        Press("MarketPoint LoadToInfo");
        Assert.Equal(("500", Color.white), (TextOf("RoomCost"), scene.Get<Text>("RoomCost").color));
        Assert.Equal("Buy the room", TextOf("RoomButton"));
        Press("RoomInfo OnButtonPressed");
        // Buying the market leaves the player 500 and hides the room info. Selling the shop then
        // brings the player to 2500 and clears its owner.
        Assert.Equal((500, scene.player), (scene.player.money, scene.market.owner));
        Assert.False(scene.Find("RoomInfo").activeSelf);

        Press("ShopPoint LoadToInfo");
        Assert.Equal("Sell the room", TextOf("RoomButton"));
        Press("RoomInfo OnButtonPressed");
        Assert.Equal((2500, (Character)null), (scene.player.money, scene.shop.owner));
    }

    [Fact]
    public void TheBackButtonGoesFromACityMapToTheWorldMapAndThenClosesTheMap()
    {
        Press("Map Show false");
        // The back button is disabled on the world map. The first child of Map names which map is
        // currently displayed.
        Assert.False(scene.Get<Button>("MapBack").interactable);
        Press("AmbertonIcon ShowCityMap");
        Assert.Equal("AmbertonMap", scene.Get<Transform>("Map").GetChild(0).name);
        Press("Map OnBackButtonPressed");
        Assert.Equal("WorldMap", scene.Get<Transform>("Map").GetChild(0).name);
        Press("Map OnBackButtonPressed");
        Assert.False(scene.Find("MapWindow").activeSelf);
        Assert.Equal(0, scene.Get<Transform>("Map").childCount);
    }
}
