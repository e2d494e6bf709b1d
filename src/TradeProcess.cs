/*
 * Runs one trade between the player and a visitor for a proposal. It scores how favourable the
 * price is for the visitor and may let the visitor decline. It then checks money and space,
 * adjusts reputation, and on success moves money and items. AssignDealSides fixes the buyer and
 * seller from the deal type at construction.
 */
using UnityEngine;

public sealed class TradeProcess
{
    private TradeProposal proposal;
    private Character visitor;
    private Character buyer;
    private Character seller;
    private int unfairPrice = 642;
    private int notEnoughMoneyVisitor = 643;
    private int notEnoughMoneyOwner = 646;
    private int notEnoughSpaceInMainContainer = 644;

    public TradeProcess(Character _visitor, TradeProposal _proposal)
    {
        proposal = _proposal;
        visitor = _visitor;
        AssignDealSides();
    }
    
    public void PerformDeal()
    {
        // Set before any check, so a declined or failed deal still counts as proposed for
        // TradeData.AllItemsAreProposed.
        proposal.proposed = true;

        float satisfaction = SatisfactionFactor();
        int skill = Character.controlledCharacter.ValueOfSkill(SkillName.Mercantile);
        bool conditionMatches = CheckConditions(satisfaction, skill);

        // Reputation changes before the early return, so a refusal can still cost reputation.
        ChangeReputation(satisfaction, skill, conditionMatches);

        if(!conditionMatches)
        {
            return;
        }

        PerformExchange();
        SkillExperienceManager.instance.OnItemTraded(proposal.item);
    }

    private void AssignDealSides()
    {
        if(proposal.dealType == TradeDealType.Buying)
        {
            buyer = Character.controlledCharacter;
            seller = visitor;
            return;
        }

        buyer = visitor;
        seller = Character.controlledCharacter;
    }

    private bool CheckConditions(float satisfaction, int skill)
    {
        bool declined = TryToDecline(satisfaction, skill);
        if(declined)
        {
            GameMessage.ShowSt(unfairPrice);
            return false;
        }

        if(buyer.money < proposal.totalPrice)
        {
            ShowNotEnoughMoneyMessage();
            return false;
        }

        // Space is checked only when the player buys; the visitor's side is not checked.
        if(buyer == visitor)
        {
            return true;
        }

        if(!buyer.currentRoom.mainContainer.MayBeAdded(proposal.item, proposal.proposeCount))
        {
            GameMessage.ShowSt(notEnoughSpaceInMainContainer);
            return false;
        }

        return true;
    }

    private void ShowNotEnoughMoneyMessage()
    {
        int contextId = visitor == buyer ? notEnoughMoneyVisitor : notEnoughMoneyOwner;
        // The context text is followed by the buyer's money and a period.
        GameMessage.ShowSt(GlobalText.GetText(contextId) + buyer.money.ToString() + ".");
    }

    private float SatisfactionFactor()
    {
        // Above 1 favours the visitor: when buying, the player pays more than cost, and for
        // selling the ratio is inverted. Example: a cost of 100 with a selling price of 125 gives
        // 0.8.
        float factor = (float)proposal.price / (float)proposal.item.costManager.correctedCost;
        if(proposal.dealType == TradeDealType.Selling)
        {
            factor = 1f / factor;
        }

        return factor;
    }

    private bool TryToDecline(float satisfactionFactor, int skill)
    {
        // Skill 0 gives a degree of 5, and skill 100 gives 2.
        float degree = 2f + (1f - skill / 100f) * 3f;

        if(satisfactionFactor >= 0.9f)
        {
            return false;
        }

        // Example: a factor of 0.8 with skill 50 gives a degree of 3.5 and a value of about 0.66
        // here.
        float probabilityFactor = Mathf.Pow(satisfactionFactor / 0.9f, degree);
        
        if(Probability.Arises(0f, 1f, probabilityFactor))
        {
            return false;
        }

        return true;
    }

    private void ChangeReputation(float satisfactionFactor, int skill, bool conditionMatches)
    {
        float adjust = ReputationAdjust(satisfactionFactor, skill);

        // Positive adjustments count only for deals that went through; negative ones apply either
        // way.
        if(adjust > 0f && !conditionMatches)
        {
            return;
        }

        Character.controlledCharacter.CorrectReputation(adjust);
    }

    private float ReputationAdjust(float satisfactionFactor, int skill)
    {
        // Example: skill 50 gives a level of 0.8. A factor of 0.5 then yields -(0.3 × 0.2) =
        // -0.06, a factor of 0.85 yields 0.01, and any factor above 2 yields 0.2.
        float level = 0.9f - 0.2f * skill / 100f;
        if(satisfactionFactor > 2f)
        {
            return 0.2f;
        }

        if(level <= satisfactionFactor)
        {
            return 0.01f;
        }

        return -(level - satisfactionFactor) * 0.2f;
    }

    private void PerformExchange()
    {
        // Both containers are resolved before any money or items move.
        Container sellerContainer = seller.FindContainerWith(proposal.item);
        Container buyerContainer = buyer.ContainerToPutPurchasedItem();

        seller.money += proposal.totalPrice;
        buyer.money -= proposal.totalPrice;

        Character oldOwner = proposal.item.owner;
        // The buyer is owner during Add, and the previous owner is restored after Remove only if
        // the item is still non-null.
        proposal.item.owner = buyer;
        buyerContainer.Add(proposal.item, proposal.proposeCount);
        sellerContainer.Remove(proposal.item, proposal.proposeCount);

        if(proposal.item != null)
        {
            proposal.item.owner = oldOwner;
        }

        // Marks success, so TradePanel removes the proposal.
        proposal.dealComplete = true;
    }
}
