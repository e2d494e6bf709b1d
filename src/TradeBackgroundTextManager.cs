/*
 * Shows the trade panel's background text: the trade text or the no-proposals text, chosen by
 * tradeData.hasProposals. It adds an illegal-items note when the player has no specialization, the
 * same case in which GoodsSearcher removes illegal goods.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TradeBackgroundTextManager
{
    public TextFinder backgroundMessage;
    public Text illegalItemsBackgroundMessage;
    public int tradeId;
    public int noProposalsId;
    /// <summary>
    /// Must be assigned before ShowBackgroundText is called; TradePanel.Awake does this.
    /// </summary>
    public TradeData tradeData{get; set;}

    public void ShowBackgroundText()
    {
        backgroundMessage.gameObject.SetActive(true);
        ShowMessage();
    }

    public void HideBackgroundText()
    {
        backgroundMessage.gameObject.SetActive(false);
    }

    private void ShowMessage()
    {
        backgroundMessage.ApplyText(tradeData.hasProposals ? tradeId : noProposalsId);
        bool showIllegalMessage = !Character.controlledCharacter.HasAnySpecialization();
        illegalItemsBackgroundMessage.gameObject.SetActive(showIllegalMessage);
    }
}
