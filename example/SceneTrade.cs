// The trading and pawnbroking part of the scene: the trade panel and the usury panel with their
// parameters, texts and buttons, and the pawner who brings a pledge.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Scene
{
    /// <summary>
    /// Created in BuildUsury with 1000 money, one Gown and one Ring, and placed in Amberton's shop.
    /// </summary>
    public Character pawner;

    void BuildTrade()
    {
        var trade = Make<TradePanel>("TradePanel", canvas);
        trade.gameObject.AddComponent<PulloutPanel>();
        trade.itemInfo = MakeItemInfo("TradeItem", trade.transform);
        trade.previous = Make<Button>("TradePrevious", trade.transform);
        trade.next = Make<Button>("TradeNext", trade.transform);
        trade.backgroundTextManager = new TradeBackgroundTextManager
        {
            backgroundMessage = Make<TextFinder>("TradeBackground", trade.transform),
            illegalItemsBackgroundMessage = MakeText("TradeIllegalNote", trade.transform, "Illegal goods are traded only with a specialization."),
            tradeId = 1262,
            noProposalsId = 1263
        };
        // The object initializer only creates the background TextFinder, so its Text component is
        // added afterwards.
        trade.backgroundTextManager.backgroundMessage.gameObject.AddComponent<Text>();
        var parameters = Make<TradeParametersPanel>("TradeParameters", trade.transform);
        parameters.gameObject.AddComponent<PointPulloutPanel>();
        parameters.pricePanel = MakeValuePanel("TradePrice", parameters.transform);
        parameters.countPanel = MakeValuePanel("TradeCount", parameters.transform);
        parameters.buyOrSellText = MakeTextFinder("TradeDeal", parameters.transform);
        // Through BoolTextAssigner.Set, this text shows id 1260 for true and 1261 for false.
        parameters.stateDependingTexts = new List<BoolTextAssigner> { MakeBoolText("TradeProposed", parameters.transform, 1260, 1261) };
        trade.parametersPanel = parameters;
    }

    void BuildUsury()
    {
        // Uses amberton and shop, so BuildWorld must have run before BuildUsury.
        pawner = MakeCharacter("Pawner", 1000, false, ("Gown", 1), ("Ring", 1));
        pawner.currentCity = amberton;
        pawner.currentRoom = shop;

        var usury = Make<UsuryManager>("UsuryManager", canvas);
        usury.gameObject.AddComponent<PulloutPanel>();
        usury.itemInfo = MakeItemInfo("UsuryItem", usury.transform);
        var parameters = Make<UsuryParametersPanel>("UsuryParameters", usury.transform);
        parameters.gameObject.AddComponent<PointPulloutPanel>();
        parameters.pricePanel = MakeValuePanel("UsuryPrice", parameters.transform);
        parameters.buyOrSellText = MakeTextFinder("UsuryDeal", parameters.transform);
        parameters.AutoSetParameter = MakeText("UsuryTerm", parameters.transform);
        parameters.stateDependingTexts = new List<BoolTextAssigner> { MakeBoolText("UsuryState", parameters.transform, 1270, 1271) };
        parameters.buyButtonsPanels = Make("UsuryBuyButtons", parameters.transform).transform as RectTransform;
        parameters.sellButtonsPanels = Make("UsurySellButtons", parameters.transform).transform as RectTransform;
        // Accept and Decline go under the buy panel, ReturnPledge and KeepPledge under the sell
        // panel. MakeStrategy leaves destroyItemInProposal false for all but ReturnPledge;
        // KeepPledge is switched to true afterwards, together with legalMove false.
        MakeStrategy<AcceptUsuryStrategy>("AcceptPledge", parameters.buyButtonsPanels, 1272);
        MakeStrategy<PerformUsuryStrategy>("DeclinePledge", parameters.buyButtonsPanels, 1273);
        MakeStrategy<ReturnPledgeUsuryStrategy>("ReturnPledge", parameters.sellButtonsPanels, 1274).itemNotFound = 1275;
        var keep = MakeStrategy<PerformUsuryStrategy>("KeepPledge", parameters.sellButtonsPanels, 1276);
        keep.legalMove = false;
        keep.destroyItemInProposal = true;
        usury.parametersPanel = parameters;
    }

    /// <summary>
    /// The constraint means every strategy type passed in must derive from PerformUsuryStrategy.
    /// Each one gets a Button on its own object and its message id.
    /// </summary>
    T MakeStrategy<T>(string name, Transform parent, int messageId) where T : PerformUsuryStrategy
    {
        var strategy = Make<T>(name, parent);
        strategy.gameObject.AddComponent<Button>();
        strategy.messageId = messageId;
        // The check looks at the runtime type: with T as ReturnPledgeUsuryStrategy it is true, and
        // with PerformUsuryStrategy it is false.
        strategy.destroyItemInProposal = strategy is ReturnPledgeUsuryStrategy;
        return strategy;
    }

    /// <summary>
    /// Child names are built from the prefix. For example, "UsuryItem" gives "UsuryItemInfo",
    /// "UsuryItemName" and "UsuryItemCost".
    /// </summary>
    ItemInfoPanel MakeItemInfo(string name, Transform parent)
    {
        var info = Make<ItemInfoPanel>(name + "Info", parent);
        info.itemName = MakeText(name + "Name", info.transform);
        info.cost = MakeText(name + "Cost", info.transform);
        return info;
    }

    EnterValuePanel MakeValuePanel(string name, Transform parent)
    {
        var panel = Make<EnterValuePanel>(name, parent);
        panel.valueText = panel.gameObject.AddComponent<Text>();
        // EnterValuePanel.Enter ignores input while this button is not interactable.
        panel.enterButton = panel.gameObject.AddComponent<Button>();
        return panel;
    }

    TextFinder MakeTextFinder(string name, Transform parent)
    {
        var finder = Make<TextFinder>(name, parent);
        finder.gameObject.AddComponent<Text>();
        return finder;
    }

    BoolTextAssigner MakeBoolText(string name, Transform parent, int trueTextId, int falseTextId)
    {
        var assigner = Make<BoolTextAssigner>(name, parent);
        // BoolTextAssigner.Set writes to the Text component found on its own object, so it has to
        // be added here.
        assigner.gameObject.AddComponent<Text>();
        assigner.trueTextId = trueTextId;
        assigner.falseTextId = falseTextId;
        return assigner;
    }
}
