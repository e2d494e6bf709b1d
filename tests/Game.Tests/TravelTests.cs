/*
 * Checks travel between cities. Brookport's third menu entry opens the transport panel, and a
 * panel button pays for the trip and starts it. Each MoveManager move then advances the journey
 * until the player arrives. Refusal while pawn deals are open, costs the player cannot pay, a
 * missing water path and reuse of the vehicle on a return trip by water are covered too.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TravelTests : SceneTest
{
    string TextOf(string name) => scene.Get<Text>(name).text;

    void OpenTravelPanel()
    {
        Press("BrookportIcon OnButtonPressed");
        Press("RootMenu OnEntryPressed 2");
    }

    [Fact]
    public void ThePlayerSetsOutByRoadAndArrivesWithAVehicle()
    {
        MoveManager.instance.time.hour = 11;
        OpenTravelPanel();
        Assert.Equal("Travel to Brookport", TextOf("TransportHeader"));
        Press("DrayPanel OnButtonPressed");

        // The dray leaves the player 950 and gives a vehicle with a 300 mass limit.
        Assert.Equal((950, GlobalText.GetText(587)), (scene.player.money, TextOf("Message")));
        Assert.Equal(300, scene.player.vehicle.massLimit);
        Assert.True(scene.Find("VehicleButton").activeSelf);
        Assert.Equal("Road", scene.road.background.name);

        // For five moves the player stays on the road and is still counted in Amberton. The sixth
        // move arrives at Brookport's harbour and ends the travel.
        for (int hour = 1; hour <= 5; hour++)
        {
            Press("MoveManager Move");
            Assert.Equal((scene.road, scene.amberton), (scene.player.currentRoom, scene.player.currentCity));
        }
        Assert.Equal(new Color(0.448f, 0.5248f, 0.64f), scene.Get<Image>("RoomBackground").color, new ColorComparer());
        Press("Map Show true");
        Assert.Equal(new Vector3(283.3333f, -108.3333f, 0f), scene.Get<Transform>("TravelPoint").localPosition, new VectorComparer());

        Press("MoveManager Move");
        Assert.Equal((scene.harbour, scene.brookport), (scene.player.currentRoom, scene.player.currentCity));
        Assert.False(TransportManager.instance.travelling);
    }

    [Fact]
    public void TravelIsRefusedWhilePawnDealsAreOpen()
    {
        Press("UsuryManager ShowProposal (UsuryManager GetProposal Pawner)");
        Press("UsuryPrice Enter 600");
        Press("AcceptPledge Perform");
        OpenTravelPanel();
        // The refusal message ends with the open pledge's remaining term of two days, and the
        // transport info stays hidden.
        Assert.Equal(GlobalText.GetText(745) + "2 d. 0 h.", TextOf("Message"));
        Assert.False(scene.Find("TransportInfo").activeSelf);
    }

    [Fact]
    public void ThePanelsShowBothWaysAndDisableWhatThePlayerCannotPay()
    {
        Press("AmbertonIcon OnButtonPressed");
        Assert.False(scene.Find("MenuEntry2").activeSelf);

        scene.player.money = 60;
        OpenTravelPanel();
        // With 60 money the dray is affordable but the ship is not, so the ship's button is
        // disabled and its cost turns red. The dray takes 6 hours and the ship 4.
        Assert.Equal(("6", "4"), (TextOf("DrayHours"), TextOf("ShipHours")));
        Assert.True(scene.Get<Button>("DrayButton").interactable);
        Assert.False(scene.Get<Button>("ShipButton").interactable);
        Assert.Equal(Color.red, scene.Get<Text>("ShipCost").color);

        scene.road.GetComponent<TransportRoomExt>().waterPath = false;
        OpenTravelPanel();
        // Without a water path, the ship panel shows its no-way note instead of the hours.
        Assert.True(scene.Find("ShipNoWay").activeSelf);
        Assert.False(scene.Find("ShipHours").activeSelf);

        Press("DrayPanel OnButtonPressed");
        Press("BrookportIcon OnButtonPressed");
        // While travelling, the Brookport menu offers no third entry.
        Assert.False(scene.Find("MenuEntry2").activeSelf);
    }

    [Fact]
    public void ASecondJourneyByWaterGivesTheVehicleTheShipsLimits()
    {
        OpenTravelPanel();
        Press("DrayPanel OnButtonPressed");
        Container dray = scene.player.vehicle;
        for (int hour = 0; hour < 6; hour++) Press("MoveManager Move");
        Press("AmbertonIcon OnButtonPressed");
        Press("RootMenu OnEntryPressed 2");
        Press("ShipPanel OnButtonPressed");
        Assert.Same(dray, scene.player.vehicle);
        // The same container object is kept, but it takes the ship's 1000 mass and 100 item
        // limits, and the road shows the deck.
        Assert.Equal((1000, 100), (dray.massLimit, dray.numberLimit));
        Assert.Equal("Deck", scene.road.background.name);
        for (int hour = 0; hour < 4; hour++) Press("MoveManager Move");
        Assert.Equal(scene.amberton, scene.player.currentCity);
    }

    class ColorComparer : System.Collections.Generic.IEqualityComparer<Color>
    {
        /// <summary>
        /// Sums the absolute red, green and blue differences and ignores alpha. GetHashCode returns
        /// 0 for every colour, so equality rests on Equals alone.
        /// </summary>
        public bool Equals(Color a, Color b) => System.Math.Abs(a.r - b.r) + System.Math.Abs(a.g - b.g) + System.Math.Abs(a.b - b.b) < 0.01f;
        public int GetHashCode(Color c) => 0;
    }

    class VectorComparer : System.Collections.Generic.IEqualityComparer<Vector3>
    {
        /// <summary>
        /// Compares only x and y, ignoring z, within a combined 0.01.
        /// </summary>
        public bool Equals(Vector3 a, Vector3 b) => System.Math.Abs(a.x - b.x) + System.Math.Abs(a.y - b.y) < 0.01f;
        public int GetHashCode(Vector3 v) => 0;
    }
}
