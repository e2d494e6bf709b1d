/*
 * One offer to buy or sell an item with a visitor. Price and count can be edited through
 * EnterValuePanel bindings, totalPrice multiplies them, and ProcessPurchase hands the deal to a
 * TradeProcess built for the visitor. SetInterconnections rebuilds the fields the serializer
 * skips, using values that CreateInterconnections stored beforehand.
 */
using UnityEngine;
using System;
 
[Serializable]
public sealed class TradeProposal : IConnectedToMono 
{
    private TradeDealType _dealType;

	[NonSerialized]
    [HashReference]
    private Item _item;

    [NonSerialized]
    [HashReference]
	private Character _visitor;

	private int _price;
	private int _proposeCount;
	private bool _proposed;
    private bool _dealComplete;

    [NonSerialized]
	private Vector2 costRelativeLimit;
	
    [NonSerialized]
	private TradeProcess tradeProcess;

    private SerializationHashInfo interconnections;
    private float costRelativeLimitX;
    private float costRelativeLimitY;

    /// <summary>
    /// price starts at the corrected cost and proposeCount at the full stack. A zero limit, which
    /// is the default, means 0 to 2.5 times the cost.
    /// </summary>
    public TradeProposal(TradeDealType _dealType, Item _item, Character _visitor, Vector2 _costRelativeLimit = default(Vector2))
	{
        dealType = _dealType;
        item = _item;
        proposed = false;
        visitor = _visitor;
        price = item.costManager.correctedCost;
        proposeCount = item.count;
        tradeProcess = new TradeProcess(visitor, this);
        dealComplete = false;

        if(_costRelativeLimit == default(Vector2))
        {
            costRelativeLimit = new Vector2(0f, 2.5f);
        }
        else
        {
            costRelativeLimit = _costRelativeLimit;
        }
	}

    public TradeDealType dealType
    {
        get
        {
            return _dealType;
        }
        private set
        {
            _dealType = value;
        }
    }
    public Item item
    {
        get
        {
            return _item;
        }
        private set
        {
            _item = value;
        }
    }
    public Character visitor
    {
        get
        {
            return _visitor;
        }
        private set
        {
            _visitor = value;
        }
    }
	public int price
	{
		get
		{
			return _price;
		}
		set
		{
			_price = value;
		}
	}
	public int proposeCount
	{
		get
		{
			return _proposeCount;
		}
		set
		{
			_proposeCount = value;
		}
	}
	public bool proposed
	{
		get
		{
			return _proposed;
		}
		set
		{
			_proposed = value;
		}
	}
    public bool dealComplete
    {
        get
        {
            return _dealComplete;
        }
        set
        {
            _dealComplete = value;
        }
    }

	public int totalPrice
	{
		get
		{
			// Example: a price of 30 for 4 items gives 120.
			return price * proposeCount;
		}
	}

	public float priceFraction
	{
		get
		{
			return (float)price / (float)item.costManager.correctedCost;
		}
	}

	public void ProcessPurchase()
	{
		tradeProcess.PerformDeal();
	}

	public void LoadPricePanel(EnterValuePanel panel)
	{
        // The panel reads and writes price through these lambdas, so edits change this proposal
        // directly; CostLimit supplies the bounds.
        panel.Load(() => price, value => price = value, CostLimit());
    }

    public void LoadCountPanel(EnterValuePanel panel)
    {
        // The count can be set from 1 up to the item's current stack size.
        panel.Load(() => proposeCount, value => proposeCount = value, 1, item.count);
    }

	public Vector2 CostLimit()
	{
		// Example: a corrected cost of 40 with the default limit gives 0 to 100.
		return (float)item.costManager.correctedCost * costRelativeLimit;
	}

    public void CreateInterconnections()
    {
        interconnections = new SerializationHashInfo(this);
        // The Vector2 is not serialized, so its parts are kept in these floats.
        costRelativeLimitX = costRelativeLimit.x;
        costRelativeLimitY = costRelativeLimit.y;
    }

    public void SetInterconnections()
    {
        interconnections.RestoreFieldsTo(this);
        costRelativeLimit.x = costRelativeLimitX;
        costRelativeLimit.y = costRelativeLimitY;
        // Rebuilt because tradeProcess is not serialized; it takes the visitor restored above.
        tradeProcess = new TradeProcess(visitor, this);
    }
}
