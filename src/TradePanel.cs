/*
 * Drives the trade UI. Show rebuilds or repairs the proposals for a trader through TradeData and
 * opens the panel on the background text. The navigation methods then show one proposal at a time,
 * falling back to the empty panel on null. ProcessPurchase runs the deal for the current proposal,
 * removes it once complete and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

public sealed class TradePanel : MonoBehaviour
{
    public TradeParametersPanel parametersPanel;
    public ItemInfoPanel itemInfo;
    public Button previous;
    public Button next;
    public TradeData tradeData{get; private set;}
    private PulloutPanel pulloutPanel;
    public TradeBackgroundTextManager backgroundTextManager;
    public static TradePanel instance;

    private void Awake()
    {
        // The static instance that ShowFor uses is whichever panel woke last.
        instance = this;
        tradeData = new TradeData();
        pulloutPanel = GetComponent<PulloutPanel>();
        backgroundTextManager.tradeData = tradeData;
    }

    public static void ShowFor(Character trader)
    {
        instance.Show(trader);
    }

    public void Show(Character trader)
    {
        tradeData.UpdateProposals(trader);
        ShowUIElements();
    }

    public void ShowUIElements()
    {
        // Opens on the background text because UpdateProposals has reset the cursor.
        ShowEmptyPanel();
        SetItemSelectionButtons();
        pulloutPanel.PullOut();
    }

    public void Hide()
    {
        pulloutPanel.PuttIn();
    }

    public void ShowNextItem()
    {
        TradeProposal prop = tradeData.Next();
        Show(prop);
    }

    public void ShowPreviousItem()
    {
        TradeProposal prop = tradeData.Previous();
        Show(prop);
    }

    public void ShowCurrentItem()
    {
        TradeProposal prop = tradeData.Current();
        Show(prop); 
    }

    private void Show(TradeProposal proposal)
    {      
        if(proposal == null)
        {
            ShowEmptyPanel();
            return;
        }
        ShowPanelsFor(proposal);
    }

    private void ShowEmptyPanel()
    {
        HideSubpanels();
        backgroundTextManager.ShowBackgroundText();
    }

    private void ShowPanelsFor(TradeProposal proposal)
    {
        itemInfo.ShowFor(proposal.item);
        parametersPanel.Show(proposal);
    }

    private void HideSubpanels()
    {
        itemInfo.Hide();
        parametersPanel.Hide();
    }

    private void SetItemSelectionButtons()
    {
        // Both buttons depend only on whether any proposal exists.
        next.interactable = tradeData.hasProposals;
        previous.interactable = tradeData.hasProposals;
    }

    public void ProcessPurchase()
    {
        tradeData.Current().ProcessPurchase();
        // A declined or failed deal stays in the list; only a completed one is removed.
        RemoveCompleteDeal();
        // After a removal, the cursor either points at the proposal that took the removed one's
        // place or has reset to -1, which shows the empty panel.
        ShowCurrentItem();
    }

    private void RemoveCompleteDeal()
    {
        if(!tradeData.Current().dealComplete)
        {
            return;
        }

        tradeData.RemoveCurrent();
        // Refreshed because removing the last proposal leaves nothing to browse.
        SetItemSelectionButtons();
    }

    public bool AllItemsAreProposed(Character visitor)
    {
        return tradeData.AllItemsAreProposed(visitor);
    }
}
