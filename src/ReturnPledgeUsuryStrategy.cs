/*
 * Returns a pledge. It finds an item in the room equal to the proposal's item and passes it from
 * the room's stationary containers to the visitor. It clears the item's next owner, and the
 * visitor pays the proposal item's corrected cost.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReturnPledgeUsuryStrategy : PerformUsuryStrategy
{
    public int itemNotFound;
    protected override bool CheckConditions()
    {
        // Fails with the itemNotFound message when the room holds no equal item.
        if(EqualItem() != null)
        {
            return true;
        }
        
        GameMessage.ShowSt(itemNotFound);
        return false;
    }

    protected override void SpecificActions()
    {
        Container visitorInventory = currentProposal.visitor.inventory;
        Container ownerInventory = Character.controlledCharacter.currentRoom.stationaryContainers;

        OrderDealProcessor dealProcessor = new OrderDealProcessor(Character.controlledCharacter, currentProposal.visitor, 
            ownerInventory, visitorInventory);

        dealProcessor.changeOwners = false;

        // Looked up again here, after CheckConditions has already confirmed that a match exists.
        Item item = EqualItem();
        // Cleared before the transfer, since changeOwners is off for this deal.
        item.nextOwner = null;
        dealProcessor.PassItems(new List<Item> { item });

        Character.ExchangeMoney(currentProposal.item.costManager.correctedCost, currentProposal.visitor,
            Character.controlledCharacter);
    }

    private Item EqualItem()
    {
        return Character.controlledCharacter.currentRoom.FindEqualTo(currentProposal.item);
    }
}
