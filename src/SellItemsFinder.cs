/*
 * Picks items from all of the player's containers to offer a visitor. It first filters out
 * equipped items and, where needed, illegal or too expensive ones. It then draws random items
 * until the total cost passes the visitor's money, the pool runs out, or the count passes a random
 * limit. Unless the visitor keeps too expensive items, it may then raise the visitor's money to
 * cover the total.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public sealed class SellItemsFinder
{    
    public List<Item> ItemsToSell(Character _visitor)
    {
        visitor = _visitor;
        result = new List<Item>();
        
        var allContainers = Character.controlledCharacter.AllContainers();
        FindAllOwnerItems(allContainers);
        
        while(ShouldProceed())
        {
            GenerateItem();
        }

        if(!KeepTooExpensiveItems())
        {
            CorrectVisitorMoney();
        }

        return result;
    }

    private void FindAllOwnerItems(List<Container> containers)
    {
        allOwnerItems = new List<Item>();
        foreach(var container in containers)
        {
            allOwnerItems = allOwnerItems.Concat(container.slots).ToList();
        }

        GoodsSearcher.FilterOutEquippedItems(allOwnerItems, Character.controlledCharacter);
        GoodsSearcher.FilterOutIllegalItemsIfNeeded(allOwnerItems);

        if(KeepTooExpensiveItems())
        {
            return;
        }

        // Only rooms with wealth 0 or 1 remove items costing more than three times the visitor's
        // money.
        if(visitor.currentRoom.wealth == 0 || visitor.currentRoom.wealth == 1)
        {
            GoodsSearcher.FilterOutTooExpesiveItemsFor(allOwnerItems, visitor);
        }
    }

    private bool KeepTooExpensiveItems()
    {
        CharacterInitializer characterInitializer = visitor.GetComponent<CharacterInitializer>();
        if(characterInitializer == null)
        {
            return false;
        }

        return characterInitializer.keepTooExpensiveItems;
    }

    private bool ShouldProceed()
    {
        // Checked before each pick, so the last item may push totalCost above the visitor's money.
        if(totalCost > visitor.money)
        {
            return false;
        }
            
        if(allOwnerItems.Count == 0)
        {
            return false;
        }
        
        // A new limit from 5 to 10 is drawn on every check, and the loop stops once the count
        // exceeds it, so at most 11 items are picked.
        int expectedProposalsCount = Random.Range(5, 11);
        if(result.Count > expectedProposalsCount)
        {
            return false;
        }

        return true;
    }

    private void GenerateItem()
    {
        Item item = allOwnerItems.Random();
        result.Add(item);
        allOwnerItems.Remove(item);
        // Counts the whole stack; for example, a cost of 12 with count 3 adds 36.
        totalCost += item.cost * item.count;
    }
    
    private void CorrectVisitorMoney()
    {
        // Example: money 100 and a total of 150 give a difference of 50 and a fraction of 0.33.
        // That passes the 15% threshold, and unless Probability.Arises fires for the wealth-based
        // chance, money rises to 150.
        int moneyDifference = Mathf.Abs(visitor.money - totalCost);
        float fraction = (float)moneyDifference / (float)totalCost;

        if(totalCost < visitor.money)
        {
            return;
        }
        
        if(fraction < 0.15f)
        {
            return;
        }

        // Rooms with a wealth other than 2 or 3 keep this at 0.
        int adjustProbability = 0;
        int wealth = visitor.currentRoom.wealth;

        if(wealth == 2)
        {
            adjustProbability = 20;
        }
        if(wealth == 3)
        {
            adjustProbability = 50;
        }
        
        if(Probability.Arises(0, 101, adjustProbability))
        {
            return;
        }
        
        visitor.money += moneyDifference;
    }
    
    /// <summary>
    /// Accumulates from zero on each new finder; TradeData creates one for every rebuild.
    /// </summary>
    private int totalCost;
    private Character visitor;
    private List<Item> allOwnerItems;
    private List<Item> result;
}
