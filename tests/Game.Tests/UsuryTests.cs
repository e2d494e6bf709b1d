/*
 * Checks pawning with the pawner. A proposal is shown, a sum entered and the pledge accepted,
 * after which the ring sits in the shop, owned by the pawner with the player as next owner. The
 * pledge is then redeemed, expires to the player, or is kept and recorded as a crime. RingIn
 * returns the first Ring in a container, or null.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class UsuryTests : SceneTest
{
    Item RingIn(Container container) => container.slots.FirstOrDefault(x => x.name == "Ring");

    string Message => scene.Get<Text>("Message").text;

    void TakePledge(int sum)
    {
        Press("UsuryManager ShowProposal (UsuryManager GetProposal Pawner)");
        Press("UsuryPrice Enter " + sum);
        Press("AcceptPledge Perform");
    }

    [Fact]
    public void APledgeIsTakenAndRedeemed()
    {
        Press("UsuryManager ShowProposal (UsuryManager GetProposal Pawner)");
        Assert.Equal("Ring", scene.Get<Text>("UsuryItemName").text);
        Press("UsuryPrice Enter 5000");
        // An entered 5000 is capped at 1200, and a sum of 600 gives a two-day term.
        Assert.Equal("1200", scene.Get<Text>("UsuryPrice").text);
        Press("UsuryPrice Enter 600");
        Assert.Equal("2 d. 0 h.", scene.Get<Text>("UsuryTerm").text);
        Press("AcceptPledge Perform");

        Item pledge = RingIn(scene.shop.mainContainer);
        Assert.Equal((scene.pawner, scene.player), (pledge.owner, pledge.nextOwner));
        // Lending 600 takes the player from 1000 to 400 and the pawner from 1000 to 1600, and
        // costs 0.1 reputation.
        Assert.Equal((400, 1600), (scene.player.money, scene.pawner.money));
        Assert.Null(RingIn(scene.pawner.inventory));
        Assert.Equal(-0.1f, scene.player.reputation);
        Assert.Equal(GlobalText.GetText(1272), Message);

        Press("MoveManager Move");
        Press("UsuryManager ShowProposal (UsuryManager GetProposal Pawner)");
        Assert.Equal("Sell", scene.Get<Text>("UsuryDeal").text);
        Assert.Equal("600", scene.Get<Text>("UsuryTerm").text);
        Assert.False(scene.Get<Button>("UsuryPrice").interactable);
        Press("ReturnPledge Perform");

        Assert.Null(RingIn(scene.shop.mainContainer));
        Item ring = RingIn(scene.pawner.inventory);
        Assert.Equal((scene.pawner, (Character)null), (ring.owner, ring.nextOwner));
        // Returning the pledge brings back 1200, twice the 600 lent: the player goes from 400 to
        // 1600 and the pawner from 1600 to 400.
        Assert.Equal((1600, 400), (scene.player.money, scene.pawner.money));
        Assert.Empty(UsuryManager.instance.proposals);
    }

    [Fact]
    public void AcceptIsRefusedWithoutMoneyOrRoom()
    {
        scene.player.money = 100;
        TakePledge(600);
        Assert.Equal(GlobalText.GetText(1069), Message);

        scene.player.money = 1000;
        // Setting volumeLimit to the current volume leaves no room, so the second accept is
        // refused and the ring and the money stay put.
        scene.shop.mainContainer.volumeLimit = scene.shop.mainContainer.volume;
        Press("AcceptPledge Perform");
        Assert.Equal(GlobalText.GetText(346), Message);
        Assert.NotNull(RingIn(scene.pawner.inventory));
        Assert.Equal(1000, scene.player.money);
    }

    [Fact]
    public void ThePledgeCannotBeReturnedWhenItIsNotInTheRoom()
    {
        TakePledge(600);
        scene.shop.mainContainer.Remove(RingIn(scene.shop.mainContainer), 1);
        Press("UsuryManager ShowProposal (UsuryManager GetProposal Pawner)");
        Press("ReturnPledge Perform");
        // With the ring gone from the shop, ReturnPledge fails with a message and the proposal
        // stays open.
        Assert.Equal(GlobalText.GetText(1275), Message);
        Assert.Single(UsuryManager.instance.proposals);
    }

    [Fact]
    public void AnExpiredPledgePassesToThePlayerAndItsProposalEnds()
    {
        TakePledge(1000);
        for (int hour = 0; hour < 23; hour++) Press("MoveManager Move");
        // After 23 moves, one hour of the 1000-sum pledge's term is left and the pawner still owns
        // the ring. The 24th move hands it to the player.
        Assert.Equal("0 d. 1 h.", UsuryManager.instance.proposals[0].item.transformerCounter.timeLeft.ToString());
        Assert.Equal(scene.pawner, RingIn(scene.shop.mainContainer).owner);
        Press("MoveManager Move");
        Assert.Equal(scene.player, RingIn(scene.shop.mainContainer).owner);
        Assert.Empty(UsuryManager.instance.proposals);
    }

    [Fact]
    public void KeepingThePledgeIsRecordedAsACrime()
    {
        TakePledge(600);
        Item proposalItem = UsuryManager.instance.proposals[0].item;
        Press("UsuryManager ShowProposal (UsuryManager GetProposal Pawner)");
        Press("KeepPledge Perform");
        // Unity's == treats a destroyed object as null, so this shows the proposal's item was
        // destroyed even though the reference still exists.
        Assert.True(proposalItem == null);
        Assert.Empty(UsuryManager.instance.proposals);
        Assert.Equal(new[] { CriminalDeedType.StolePledge }, scene.amberton.criminalData.deeds);
        Assert.Equal(new[] { scene.player }, scene.amberton.criminalData.criminals);
        Assert.Equal(scene.pawner, RingIn(scene.shop.mainContainer).owner);
    }
}
