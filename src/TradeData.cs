/*
 * Holds the trade proposals for one visitor in a RingCollection. Buying proposals come from the
 * visitor's and the ally's tradeable items, and selling proposals come from SellItemsFinder.
 * Calling UpdateProposals again for the same visitor keeps the list and repairs it, while a new
 * visitor rebuilds it. TradePanel walks the list with Next, Previous and Current.
 */
using System.Linq;
using System.Collections.Generic;

public sealed class TradeData
{
    public TradeData()
    {
        proposals = new RingCollection<TradeProposal>();
    }

    public bool hasProposals
    {
        get
        {
            return proposals.Count != 0;
        }
    }

    public void UpdateProposals(Character _character)
    {
        // Reset on both paths, so each opening starts at -1, before the first proposal.
        proposals.ResetIndex();
        
        // Same visitor: proposals persist, minus those whose items were destroyed, with counts
        // clamped to what is left.
        if(character == _character)
        {
            CorrectProposals();
			return;
        }

        proposals.Clear();
        character = _character;

        // A null visitor leaves the list empty, so hasProposals is false.
        if(_character == null)
        {
            return;
        }
		
        CreateItemsToBuy();
        GenerateItemsToSell();
    }

    public void AddSellProposal(Item item)
    {
        TradeProposal prop = new TradeProposal(TradeDealType.Selling, item, character);
        // The count is random from 1 to the stack size, for example 1 to 4 for a stack of 4.
        prop.proposeCount = UnityEngine.Random.Range(1, item.count + 1);
        proposals.Add(prop);
    }

    private void AddBuyProposal(Item item)
    {
        TradeProposal prop = new TradeProposal(TradeDealType.Buying, item, character);
        proposals.Add(prop);
    }

    public TradeProposal Next()
    {
        return proposals.Next();
    }

    public TradeProposal Previous()
    {
        return proposals.Previous();
    }

    public TradeProposal Current()
    {
        return proposals.Current();
    }

    public void RemoveCurrent()
    {
        proposals.Remove(proposals.Current());
    }

    private void CreateItemsToBuy()
    {
        foreach(Item item in AllVisitorsInventories())
        {
            AddBuyProposal(item);
        }
    }

    private void GenerateItemsToSell()
    {
        SellItemsFinder finder = new SellItemsFinder();
        var itemsToSell = finder.ItemsToSell(character);

        foreach(var itemToSell in itemsToSell)
        {
            AddSellProposal(itemToSell);
        }
    }

    private IEnumerable<Item> AllVisitorsInventories()
    {
        IEnumerable<Item> allInventories = new List<Item>();
        allInventories = allInventories.Concat(GoodsSearcher.ItemsOf(character));
        // The null check guards the access to character.ally; ItemsOf itself returns an empty list
        // for a null ally.
        if(character != null)
        {
            allInventories = allInventories.Concat(GoodsSearcher.ItemsOf(character.ally));
        }

        return allInventories;
    }

    public bool AllItemsAreProposed(Character visitor)
    {
        if(character != visitor)
        {
            return false;
        }

        // True when no proposal is left unproposed, which includes an empty list.
        return !proposals.collection.Any(x => !x.proposed);
    }

    private void CorrectProposals()
    {
        RemoveProposalsWithDestroyedItems();
        CorrectCounts();
    }

    private void RemoveProposalsWithDestroyedItems()
    {
        // Copied with ToList because Remove changes the list that collection wraps.
        var deletedItems =  proposals.collection.Where(x => x.item == null).ToList();
        if(deletedItems.Count() == 0)
        {
            return;
        }

        foreach(TradeProposal proposal in deletedItems)
        {
            proposals.Remove(proposal);
        }

        // The message and the 0.2 reputation loss apply once, however many items were destroyed.
        GameMessage.ShowSt(1068);
        Character.controlledCharacter.CorrectReputation(-0.2f);
    }

    private void CorrectCounts()
    {
        foreach(var proposal in proposals.collection)
        {
            // Example: a proposed count of 5 with 3 items left becomes 3. This runs after the
            // removal above, so item is not null here.
            proposal.proposeCount = UnityEngine.Mathf.Min(proposal.proposeCount, proposal.item.count);
        }
    }

    private RingCollection<TradeProposal> proposals;
    private Character character;
}
