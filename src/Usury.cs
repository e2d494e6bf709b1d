/*
 * Keeps pending usury trade proposals, one per visiting character, and shows them in a panel.
 * UsuryManager creates a buying proposal from a visitor's first item when none exists, and removes
 * proposals on completion, on a fight, on cancel or once their item's counter reports ready. Items
 * are destroyed only on cancel and on expiry. UsuryParametersPanel picks a buy or sell helper
 * matching the proposal's deal type to fill the price panel. Awake registers the manager in a
 * static instance that the static helpers and the buy helper depend on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public sealed class UsuryManager : MonoBehaviour, IMonoSerializable, IConnectedToMono
{
	[SerializedDirectly]
	public List<TradeProposal> proposals = new List<TradeProposal>();

	[SerializedDirectly]
	UsuryTimeManager timeManager = new UsuryTimeManager();

	public UsuryParametersPanel parametersPanel;
	public ItemInfoPanel itemInfo;
	
	private TradeProposal _currentProposal;
	PulloutPanel pulloutPanel;

	public TradeProposal currentProposal
	{
		get
		{
			return _currentProposal;
		}
		private set
		{
			_currentProposal = value;
		}
	}

	[SerializedDirectly]
	private GameTime _lastDealTime;
	public GameTime lastDealTime
	{
		get
		{
			return _lastDealTime;
		}
		private set
		{
			_lastDealTime = value;
		}
	}

	/// <summary>
	/// Holds the last manager to wake. Static members dereference it, so a manager must have woken
	/// before they run.
	/// </summary>
	public static UsuryManager instance;
	/// <summary>
	/// Text id used as the prefix of MaxTimeLeftMessage.
	/// </summary>
	static int maxTimeLeftMessageId = 745;

	void Awake()
	{
		instance = this;

		pulloutPanel = GetComponent<PulloutPanel>();

		// Fills lastDealTime only while it is still null, so later readers never see null.
		if (lastDealTime == null)
		{
			lastDealTime = new GameTime();
		}
	}

	public TradeProposal GetProposal(Character visitor)
	{
		// Find returns the first match. A new proposal is created and stored only when the visitor
		// has none.
		TradeProposal proposal = proposals.Find(x => x.visitor == visitor);
		if (proposal != null)
		{
			return proposal;
		}
		else
		{
			return CreateProposalFor(visitor);
		}
	}

	TradeProposal CreateProposalFor(Character visitor)
	{
		var itemsByType = GoodsSearcher.ItemsOf(visitor);
		// Expects GoodsSearcher to return at least one item, or this index throws.
		var sellItem = itemsByType[0];
		var proposal = new TradeProposal(TradeDealType.Buying, sellItem, visitor, new Vector2(0.1f, 1f));
		proposals.Add(proposal);
		return proposal;
	}

	public void ShowProposal(TradeProposal proposal)
	{
		this.currentProposal = proposal;
		this.itemInfo.ShowFor(proposal.item);
		this.parametersPanel.Show(proposal);
		pulloutPanel.PullOut();
	}

	/// <summary>
	/// The term in days is the reciprocal of priceFraction, rounded. For example, 0.25 gives 4, 0.3
	/// gives 3 (3.33), and 0.4 gives 2 because Mathf.RoundToInt rounds 2.5 to even.
	/// </summary>
	public GameTime RedeemTerm(TradeProposal proposal)
	{
		return new GameTime
		{
			day = Mathf.RoundToInt(1f / proposal.priceFraction)
		};
	}

	public void SetActiveProposalFor(Character character)
	{
		// Null when the character has no proposal.
		currentProposal = proposals.FirstOrDefault(x => x.visitor == character);
	}

	public void CompleteDeal(int messageId)
	{
		// Without a current proposal, nothing changes: no time is recorded and the panel stays
		// out.
		if (currentProposal == null)
		{
			return;
		}

		// Unlike cancel and expiry, this does not destroy the proposal's item.
		proposals.Remove(currentProposal);
		lastDealTime = MoveManager.instance.time.Clone();
		currentProposal = null;

		// A negative messageId completes the deal without a message.
		if (messageId >= 0)
		{
			GameMessage.ShowSt(messageId);
		}

		pulloutPanel.PuttIn();
	}

	public void AddProposal(TradeProposal proposal)
	{
		proposals.Add(proposal);
	}

	public void UpdateTime()
	{
		timeManager.UpdateTime(proposals);
	}

	public void CancelAllProposals()
	{
		foreach (var proposal in proposals)
		{
			// Items are destroyed before the list is cleared.
			GameObject.Destroy(proposal.item.gameObject);
		}
		currentProposal = null;
		proposals.Clear();
	}

	public static bool HasActiveProposals()
	{
		return instance.proposals.Count != 0;
	}

	public static string MaxTimeLeftMessage()
	{
		// With no proposals, Max over this reference type yields null and ToString throws, so
		// check HasActiveProposals first.
		GameTime maxTimeLeft = instance.proposals.Max(x => x.item.transformerCounter.timeLeft);
		return GlobalText.GetText(maxTimeLeftMessageId) + maxTimeLeft.ToString();
	}

	public void OnStartedFightWith(Character attackVisitor)
	{
		// Drops the attacker's proposals without destroying their items.
		proposals.RemoveAll(x => x.visitor == attackVisitor);
	}

	[SerializedDirectly]
	private int? _hash;
	public int? hash
	{
		get { return _hash; }
		set { _hash = value; }
	}
	
	public void FormHash()
	{
		hash = GetInstanceID();
	}

	public IMonoMemento GetState()
	{
		return new SceneObjectMemento<UsuryManager>(this);
	}

	[SerializedDirectly]
	private SerializationHashInfo interconnections;
	public void CreateInterconnections()
	{
		interconnections = new SerializationHashInfo(this);

		// Each proposal records and restores its own links here, so both methods must stay paired.
		proposals.ForEach(x =>
		{
			x.CreateInterconnections();
		});
	}

	public void SetInterconnections()
	{
		interconnections.RestoreFieldsTo(this);

		proposals.ForEach(x =>
		{
			x.SetInterconnections();
		});
	}

}
public class UsuryParametersPanel : MonoBehaviour
{
	public EnterValuePanel pricePanel;
	public TextFinder buyOrSellText;
	public Text AutoSetParameter;
	public List<BoolTextAssigner> stateDependingTexts;
	public RectTransform buyButtonsPanels;
	public RectTransform sellButtonsPanels;
	PointPulloutPanel pulloutPanel;

	IList<ISpecificUsuryParameters> specificParameters;
	ISpecificUsuryParameters currentSpecificParameters;

	void Awake()
	{
		// The buy helper is tried before the sell helper, and the first whose
		// CheckIfIsAppropriateAndSet accepts the proposal becomes current.
		specificParameters = new List<ISpecificUsuryParameters>
		{
			new UsuryParametersSpecificBuy(this),
			new UsuryParametersSpecificSell(this)
		};	

		pulloutPanel = GetComponent<PointPulloutPanel>();
	}

	public void Hide()
	{
		pulloutPanel.Hide();
	}

	public void Show(TradeProposal tradeProposal)
	{
		// If no helper matches, currentSpecificParameters keeps its previous value, or null on
		// first use.
		FindCurrentSpecificParameters(tradeProposal);
		currentSpecificParameters.SetAutoSetParameter();
		currentSpecificParameters.LoadPricePanel();
		// The deal type's integer value selects the text.
		buyOrSellText.ApplyText((int)tradeProposal.dealType);
		foreach (var stateDependingText in stateDependingTexts)
		{
			stateDependingText.Set(tradeProposal.dealType == TradeDealType.Buying);
		}
		SetButtonsPanels(tradeProposal.dealType);

		pulloutPanel.Show();
	}

	void SetButtonsPanels(TradeDealType dealType)
	{
		buyButtonsPanels.gameObject.SetActive(dealType == TradeDealType.Buying);
		sellButtonsPanels.gameObject.SetActive(dealType == TradeDealType.Selling);
	}

	void FindCurrentSpecificParameters(TradeProposal proposal)
	{
		foreach (var specificParameter in specificParameters)
		{
			if (specificParameter.CheckIfIsAppropriateAndSet(proposal))
			{
				 currentSpecificParameters = specificParameter;
				return;
			}
		}
	}

}
#region Specific Parameters
public class UsuryParametersSpecificBuy : ISpecificUsuryParameters
{
	UsuryParametersPanel panel;
	TradeProposal proposal;

	public UsuryParametersSpecificBuy(UsuryParametersPanel _panel)
	{
		panel = _panel;
	}

	public bool CheckIfIsAppropriateAndSet(TradeProposal _proposal)
	{
		if (_proposal.dealType != TradeDealType.Buying)
		{
			return false;
		}
		else
		{
			proposal = _proposal;
			return true;
		}
	}

	void ShowRedeemTerm()
	{
		panel.AutoSetParameter.text = UsuryManager.instance.RedeemTerm(proposal).ToString();
	}

	public void LoadPricePanel()
	{
		// Buying: the price can be edited within proposal.CostLimit(), and each change refreshes
		// the redeem term shown.
		panel.pricePanel.Load(() => proposal.price, value =>
		{
			proposal.price = value;
			ShowRedeemTerm();
		}, proposal.CostLimit());
		panel.pricePanel.SetInteractable(true);
	}

	public void SetAutoSetParameter()
	{
			
	}

	public void OnAcceptButtonPressed()
	{
			
	}

	public void OnDeclineButtonPressed()
	{
			
	}
}

public class UsuryParametersSpecificSell : ISpecificUsuryParameters
{
	UsuryParametersPanel panel;
	TradeProposal proposal;

	public UsuryParametersSpecificSell(UsuryParametersPanel _panel)
	{
		panel = _panel;
	}

	public bool CheckIfIsAppropriateAndSet(TradeProposal _proposal)
	{
		if (_proposal.dealType != TradeDealType.Selling)
		{
			return false;
		}
		else
		{
			proposal = _proposal;
			return true;
		}
	}

	public void LoadPricePanel()
	{
		// Selling: the panel shows the item's corrected cost with a one-value range and is locked,
		// so the setter ignores input.
		var defaultCost = proposal.item.costManager.correctedCost;
		panel.pricePanel.Load(() => defaultCost, value =>
		{}, new Vector2(defaultCost, defaultCost));
		panel.pricePanel.SetInteractable(false);
	}

	public void SetAutoSetParameter()
	{
		// Selling shows the proposal's price in the auto-set field, while buying fills that field
		// only when the price changes.
		panel.AutoSetParameter.text = proposal.price.ToString();
	}

	public void OnAcceptButtonPressed()
	{
			
	}

	public void OnDeclineButtonPressed()
	{
			
	}
}
#endregion

[System.Serializable]
public class UsuryTimeManager
{
	/// <summary>
	/// Not saved. UpdateTime rebinds it to the manager's list on every call.
	/// </summary>
	[System.NonSerialized]
	List<TradeProposal> proposals;

	/// <summary>
	/// Advances every proposal's item counter by one hour, then removes and destroys the proposals
	/// whose counter is ready. The caller's list is modified in place.
	/// </summary>
	public void UpdateTime(List<TradeProposal> _proposals)
	{
		proposals = _proposals;
		DecreaseTime();
		RemoveProposals();
	}

	void DecreaseTime()
	{
		foreach(var proposal in proposals)
		{
			proposal.item.transformerCounter.OnNextHour();
		}
	}

	void RemoveProposals()
	{
		// Collected first so their items can still be destroyed after RemoveAll drops them from
		// the list.
		var removingProposals = proposals.FindAll(x => RemoveCondition(x));
		proposals.RemoveAll(x => RemoveCondition(x));
		foreach (var removingProposal in removingProposals)
		{
			GameObject.Destroy(removingProposal.item.gameObject);
		}
	}

	bool RemoveCondition(TradeProposal proposal)
	{
		return proposal.item.transformerCounter.ready;
	}

}
