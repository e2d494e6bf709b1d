/*
 * Accepts an item as a pledge. It first checks that the player can pay and that the room's main
 * container has space for the item. It then adds a clone of the item as a selling proposal at the
 * pledge price and moves the original into the main container with a redeem timer. Last, it lowers
 * reputation and moves the money. Perform in the base class calls CheckConditions and then
 * SpecificActions, so every step here runs only after both checks pass.
 */
using UnityEngine;
using System.Collections.Generic;

public class AcceptUsuryStrategy : PerformUsuryStrategy
{
    public int notEnoughSpaceId = 346;
    public int notEnoughMoney = 1069;
    private TradeProposal sellProposal;

    protected override bool CheckConditions()
    {
        Debug.Log("price: " + currentProposal.price);
        // Refuses when the pledge price is above the player's money; a price equal to the money
        // passes.
        if(currentProposal.price > Character.controlledCharacter.money)
        {
            GameMessage.ShowSt(notEnoughMoney);
            return false;
        }
        
        if(CheckContainer())
        {
            return true;
        }

        GameMessage.ShowSt(notEnoughSpaceId);
        return false;
    }

    protected override void SpecificActions()
    {
        // CreateNewSellProposal must run first, because PassPledgeToMoneylender writes the timer
        // and next owner onto sellProposal.item.
        CreateNewSellProposal();
        PassPledgeToMoneylender();
        Character.controlledCharacter.CorrectReputation(-0.1f);
        // Moves the pledge price between the player and the visitor; CheckConditions made sure the
        // player holds at least that much.
        Character.ExchangeMoney(currentProposal.price, Character.controlledCharacter, currentProposal.visitor);
    }

    private bool CheckContainer()
    {
        Container mainContainer = Character.controlledCharacter.currentRoom.mainContainer;
        return mainContainer.MayBeAdded(currentProposal.item, 1f);
    }

    private void CreateNewSellProposal()
    {
        Item cloneItem = currentProposal.item.Clone();
        sellProposal = new TradeProposal(TradeDealType.Selling, cloneItem, currentProposal.visitor);
        sellProposal.price = currentProposal.price;
        manager.AddProposal(sellProposal);
    }

    private void PassPledgeToMoneylender()
    {
        Container visitorInventory = currentProposal.visitor.inventory;
        Container ownerInventory = Character.controlledCharacter.currentRoom.mainContainer;

        OrderDealProcessor dealProcessor = new OrderDealProcessor(currentProposal.visitor, Character.controlledCharacter, 
            visitorInventory, ownerInventory);   

        // changeOwners is turned off for this transfer, and the future owner is recorded in
        // nextOwner instead.
        dealProcessor.changeOwners = false;

        currentProposal.item.nextOwner = Character.controlledCharacter;

        // The redeem term is set on the original before it is copied to the sale clone, so both
        // items carry the same term as separate GameTime objects.
        SetRedeemTimeFor(currentProposal.item);

        sellProposal.item.transformerCounter.timeForTransformation = currentProposal.item.transformerCounter.timeForTransformation.Clone();
        sellProposal.item.nextOwner = Character.controlledCharacter;

        dealProcessor.PassItems(new List<Item> { currentProposal.item });
    }

    private void SetRedeemTimeFor(Item item)
    {
        GameTime term = manager.RedeemTerm(currentProposal);
        item.transformerCounter.timeForTransformation = term;
    }
}
