/*
 * Fills the trade parameter panel for one proposal. It binds the price editor and, when a count
 * panel is set, the count editor to the proposal. It then picks the buy or sell text from the deal
 * type, sets each state text by whether the proposal was made, and pulls the panel out.
 */
using UnityEngine;

public sealed class TradeParametersPanel : MonoBehaviour 
{
    public EnterValuePanel pricePanel;
    public EnterValuePanel countPanel;
    public TextFinder buyOrSellText;
    public System.Collections.Generic.List<BoolTextAssigner> stateDependingTexts;
    private PointPulloutPanel pulloutPanel;

    private void Awake()
    {
        pulloutPanel = GetComponent<PointPulloutPanel>();
    }

    public void Hide()
    {
        pulloutPanel.Hide();
    }

    public void Show(TradeProposal tradeProposal)
    {
        tradeProposal.LoadPricePanel(pricePanel);
        
        // The count panel is optional; without it, the count stays as the proposal holds it.
        if(countPanel != null)
        {
            tradeProposal.LoadCountPanel(countPanel);
        }
        
        // The deal type's integer value selects the text.
        buyOrSellText.ApplyText((int)tradeProposal.dealType);

        foreach(BoolTextAssigner assigner in stateDependingTexts)
        {
            assigner.Set(tradeProposal.proposed);
        }

        pulloutPanel.Show();
    }
}
