/*
 * Checks trading with a visitor through the trade panel. Showing a character builds its proposals,
 * and one proposal is reached by stepping through them. Count and price are then entered, and
 * ProcessPurchase either moves money and goods or leaves both unchanged and shows a message.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TradeTests : SceneTest
{
    List<TradeProposal> Proposals()
    {
        var proposals = new List<TradeProposal>();
        // Collects proposals in the order Next yields them, stopping at the first null.
        for (var p = TradePanel.instance.tradeData.Next(); p != null; p = TradePanel.instance.tradeData.Next()) proposals.Add(p);
        return proposals;
    }

    // Shows the visitor and moves to the proposal of that deal and item, as next would.
    TradeProposal ShowProposal(TradeDealType deal, string item)
    {
        Press("TradePanel Show Visitor");
        // FindIndex gives -1 when nothing matches, which makes steps zero. A match at index 0
        // takes one ShowNextItem press.
        int steps = Proposals().FindIndex(x => x.dealType == deal && x.item.name == item) + 1;
        for (int i = 0; i < steps; i++) Press("TradePanel ShowNextItem");
        return TradePanel.instance.tradeData.Current();
    }

    string Message => scene.Get<UnityEngine.UI.Text>("Message").text;

    [Fact]
    public void AFairDealMovesMoneyAndTheItem()
    {
        ShowProposal(TradeDealType.Buying, "Bread");
        Assert.Equal("Buy", scene.Get<UnityEngine.UI.Text>("TradeDeal").text);
        Press("TradeCount Enter 9");
        Press("TradePrice Enter 6");
        // The entered 9 is cut to the visitor's 5 loaves. At a price of 6 the deal costs 30: the
        // player ends at 970 and the visitor at 830.
        Assert.Equal("5", scene.Get<UnityEngine.UI.Text>("TradeCount").text);
        Press("TradePanel ProcessPurchase");

        Assert.Equal(970, scene.player.money);
        Assert.Equal(830, scene.visitor.money);
        Item bread = scene.shop.mainContainer.slots.First(x => x.name == "Bread");
        // The shop already held 3 Bread, so adding the 5 bought gives 8, all owned by the player.
        Assert.Equal((8, scene.player), (bread.count, bread.owner));
        Assert.DoesNotContain(scene.visitor.inventory.slots, x => x.name == "Bread");
        Assert.DoesNotContain(Proposals(), x => x.item.name == "Bread" && x.dealType == TradeDealType.Buying);
        Assert.Equal(5, SkillExperienceManager.instance.experience);
        Assert.True(scene.player.reputation > 0f);
    }

    [Fact]
    public void WornAndIllegalGoodsAreLeftOutUnlessTheTraderSpecializes()
    {
        Press("TradePanel Show Visitor");
        var bought = Proposals().Where(x => x.dealType == TradeDealType.Buying).Select(x => x.item.name);
        Assert.Equal(new[] { "Bread", "Iron" }, bought);
        Assert.True(scene.Find("TradeIllegalNote").activeSelf);
        Assert.All(Proposals().Where(x => x.dealType == TradeDealType.Selling), x => Assert.True(x.item.legality));

        // Specializing the first skill and then showing another character and the visitor again
        // rebuilds the list. The rebuilt list now offers Poison and hides the illegal note.
        scene.player.skills[0].hasSpecialization = true;
        Press("TradePanel Show Pawner");
        Press("TradePanel Show Visitor");
        Assert.Contains(Proposals(), x => x.item.name == "Poison" && x.dealType == TradeDealType.Buying);
        Assert.False(scene.Find("TradeIllegalNote").activeSelf);
    }

    [Fact]
    public void DealsAreRefusedForAnUnfairPriceMissingMoneyOrRoom()
    {
        ShowProposal(TradeDealType.Buying, "Iron");
        Press("TradePrice Enter 0");
        Press("TradePanel ProcessPurchase");
        // A zero price is refused and lowers reputation. The later refusals append the short
        // party's money, such as "10.".
        Assert.Equal(GlobalText.GetText(642), Message);
        Assert.True(scene.player.reputation < 0f);
        Assert.Equal("You have proposed this deal already.", scene.Get<UnityEngine.UI.Text>("TradeProposed").text);

        Press("TradePrice Enter 20");
        scene.player.money = 10;
        Press("TradePanel ProcessPurchase");
        Assert.Equal(GlobalText.GetText(646) + "10.", Message);

        scene.player.money = 1000;
        // Setting numberLimit to the current number leaves no free slot, so the deal is refused
        // and the visitor keeps all 3 Iron.
        scene.shop.mainContainer.numberLimit = scene.shop.mainContainer.number;
        Press("TradePanel ProcessPurchase");
        Assert.Equal(GlobalText.GetText(644), Message);
        Assert.Equal(3, scene.visitor.inventory.slots.First(x => x.name == "Iron").count);

        scene.visitor.money = 0;
        var sale = ShowProposal(TradeDealType.Selling, Proposals().First(x => x.dealType == TradeDealType.Selling).item.name);
        Press("TradePanel ProcessPurchase");
        Assert.Equal(GlobalText.GetText(643) + "0.", Message);
        Assert.False(sale.dealComplete);
    }

    [Fact]
    public void ShowingTheVisitorAgainDropsProposalsWhoseItemIsGone()
    {
        Press("TradePanel Show Visitor");
        int count = Proposals().Count;
        // Destroying the Iron item drops its proposal on the next Show. It also shows a message
        // and costs 0.2 reputation.
        Object.Destroy(scene.visitor.inventory.slots.First(x => x.name == "Iron").gameObject);
        Press("TradePanel Show Visitor");
        Assert.Equal(count - 1, Proposals().Count);
        Assert.Equal(GlobalText.GetText(1068), Message);
        Assert.Equal(-0.2f, scene.player.reputation);

        // Bread is still offered after UpdateProposals(null) and a fresh Show.
        TradePanel.instance.tradeData.UpdateProposals(null);
        Press("TradePanel Show Visitor");
        Assert.Contains(Proposals(), x => x.item.name == "Bread");
    }
}
