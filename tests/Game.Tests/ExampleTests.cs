/*
 * Drives the example scene by presses and checks what Screen prints, then runs Program.Main on two
 * lines of standard input. A nested press hands GetProposal's result to ShowProposal. The map test
 * shows the world map, then the city map after moving to the market. The Program test expects the
 * failing press to print one line and the run to go on.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests : SceneTest
{
    [Fact]
    public void PressesReachHandlersAndTheScreenShowsTheScene()
    {
        var error = Assert.Throws<PressException>(() => Press("Nobody Presses"));
        Assert.Equal("no such object: Nobody", error.Message);
        Assert.Throws<PressException>(() => Press("MoveManager Fly"));

        Press("UsuryManager ShowProposal (UsuryManager GetProposal Pawner)");

        string screen = scene.Screen();
        Assert.Contains("UsuryItemName: Ring", screen);
        Assert.Contains("AcceptPledge [on]", screen);
        Assert.Contains("PawnerInventory: Gown x1 (Pawner), Ring x1 (Pawner)", screen);
        Assert.Contains("money: 1000", screen);
        // Screen writes a map line only once the Map has a child.
        Assert.DoesNotContain("map:", screen);
    }

    [Fact]
    public void TheScreenShowsTheLoadedMapAndThePointsHoldingThePlayersIcons()
    {
        Press("Map Show true");
        Assert.Contains("map: WorldMap: AmbertonIcon (PlayerIcon) at -300,100" + Environment.NewLine, scene.Screen());
        Press("MarketPoint LoadToInfo");
        Press("RoomInfo OnButtonPressed");
        Press("AmbertonIcon ShowCityMap");
        Assert.Contains("map: AmbertonMap: ShopPoint (PlayerIcon) at -200,0, MarketPoint (PlayerSelfIcon) at 0,0" + Environment.NewLine, scene.Screen());
    }
}

public class ProgramTests
{
    [Fact]
    public void APressWhoseHandlerThrowsIsLoggedInOneLineAndTheRunGoesOn()
    {
        // A fresh data folder, read through Application.persistentDataPath, keeps this run's saves
        // apart.
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "merchant-tests-" + Guid.NewGuid()));
        var stdout = Console.Out;
        var output = new StringWriter();
        Console.SetIn(new StringReader("TradePanel ProcessPurchase\nMoveManager Move\n"));
        Console.SetOut(output);
        try { Program.Main(); }
        finally { Console.SetOut(stdout); }

        string[] lines = output.ToString().Split(Environment.NewLine);
        // A failing press prints no screen, so the next press's line follows the error directly.
        Assert.Equal(new[] { "> TradePanel ProcessPurchase", "NullReferenceException: Object reference not set to an instance of an object.", "> MoveManager Move" }, lines[..3]);
        Assert.Contains("money: 1000", lines);
    }
}
