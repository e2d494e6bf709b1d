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
    }
}
