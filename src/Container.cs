/*
 * Unity component holding a list of Item stacks with number, mass and volume limits. Add merges
 * into the first slot whose Item.Add accepts the item, or else appends a clone. Changes that reach
 * the list re-sort it by name and notify a sibling CharacterIconUpdater. The totals are recomputed
 * from the slots on every property read, and Add never refuses, so callers must check the
 * MayBeAdded methods first. The hash and interconnection members let the container be saved and
 * restored through mementos.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

public sealed class Container : MonoBehaviour, IMonoSerializable, IConnectedToMono
{
	public string prefabName;
	[SerializedDirectly]
	public bool viewOnly;

	/// <summary>
	/// Each entry is one stack whose size is its count. Sort, Clear and InitializeItems assign a
	/// new list, so a reference held to the old list stops tracking the container.
	/// </summary>
	[HashReferenceList]
	public IList<Item> slots = new List<Item>();
	[SerializedDirectly]
	public int numberLimit = int.MaxValue;
	[SerializedDirectly]
	public int massLimit = int.MaxValue;
	[SerializedDirectly]
	public int volumeLimit = 600;
	ContainerTransformerManager transformerManager;
	public bool TEST_updateAfterMove;
	public int TEST_i;

	public int number
	{
		get
		{
			return GetNumber();
		}
	}

	public int mass
	{
		get
		{
			return GetMass();
		}
	}

	public int volume
	{
		get
		{
			return GetVolume();
		}
	}

	public int totalCost
	{
		get
		{
			return GetTotalCost();
		}
	}

	public CharacterIconUpdater iconUpdater
	{
		get
		{
			return GetComponent<CharacterIconUpdater>();
		}
	}

	/// <summary>
	/// transformerManager exists only after Awake, so UpdateAfterMoves must not run before it.
	/// </summary>
	void Awake()
	{
		transformerManager = new ContainerTransformerManager(this);
	}

	public void InitializeItems(Item[] initItems)
	{
		// The array's items are taken as they are, not cloned, and they replace all current slots.
		slots = initItems.ToList<Item>();
		Sort();
		UpdateIcon();
	}

	public void UseInitializer(Character character)
	{
		var initializer = GetComponent<IContainerInitializer>();
		if (initializer == null)
		{
			return;
		}
		initializer.Initialize(character);
	}

	public void Clear()
	{
		// Destroys the items' GameObjects as well as dropping the references.
		foreach(var item in slots)
		{
			Destroy(item.gameObject);
		}
		slots = new List<Item>();

		UpdateIcon();
	}

	public bool Add(Item item, int count)
	{
		// The first slot whose Item.Add returns true absorbs the item and the loop stops. No limit
		// is checked here.
		foreach(Item i in slots)
		{
			bool added = i.Add(item, count);
			if (added)
			{
				UpdateIcon();
				return true;
			}
		}
		// No slot accepted the item, so a clone with the requested count becomes a new slot and
		// the passed item itself is left untouched.
		Item clone = item.Clone();
		clone.count = count;
		slots.Add(clone);
		Sort();

		UpdateIcon();
		return true;
	}

	public void Remove(Item item, int count)
	{
		// Item.Remove reduces the stack first. The slot is dropped and destroyed only once count
		// is zero or less. A partial removal returns early without notifying the icon updater.
		item.Remove(count);
		if (item.count > 0)
		{
			return;
		}
			
		bool removed = slots.Remove(item);
		Sort();
		if (removed)
		{
			UnityEngine.Object.Destroy(item.gameObject);
		}

		UpdateIcon();
	}

	public Item Separate(Item item, int count)
	{
		// Returns the item unchanged when it cannot be split: a single unit, a count of zero or
		// less, or a count not smaller than the stack. Example: a stack of 10 with count 3 leaves
		// 7 in the original and adds a new slot of 3. The icon updater is not notified.
		if (item.count == 1)
		{
			return item;
		}
		if (count <= 0)
		{
			return item;
		}
		if (count >= item.count)
		{
			return item;
		}
		Item clone = item.Clone();
		clone.count = count;
		item.count -= count;
		slots.Add(clone);
		Sort();
		return clone;
	}

	public void ReaddAll()
	{
		// The copy is needed because Clear replaces slots. Unity defers Destroy to the end of the
		// frame, so Add can still clone the copied items and merge equal stacks again.
		var itemsCopy = new List<Item>(slots);
		Clear();
		foreach(var item in itemsCopy)
		{
			Add(item, item.count);
		}
	}

	void UpdateIcon()
	{
		if (iconUpdater != null)
		{
			iconUpdater.OnInventoryChanged();
		}
	}

	void MergeAndAdd(Item item)
	{

	}

	int GetNumber()
	{
		int n = 0;
		foreach(var item in slots)
		{
			n += item.count;
		}
		return n;
	}

	/// <summary>
	/// Each stack contributes its per-unit value times its count. For example, stacks of mass 2
	/// with count 3 and mass 5 with count 1 give 11. GetVolume and GetTotalCost use the same
	/// scheme.
	/// </summary>
	int GetMass()
	{
		int m = 0;
		foreach(var item in slots)
		{
			m += item.mass * item.count;
		}
		return m;
	}

	int GetVolume()
	{
		int v = 0;
		foreach (var item in slots)
		{
			v += item.volume * item.count;
		}
		return v;
	}

	int GetTotalCost()
	{
		int cost = 0;
		foreach (var item in slots)
		{
			cost += item.costManager.correctedCost * item.count;
		}
		return cost;
	}

	void Sort()
	{
		// Sorts by the item's name, which is why ApplyItemsNames re-sorts after names change.
		slots = slots.OrderBy(x => x.name).ToList();
	}

	public void ApplyItemsNames()
	{
		foreach(var item in slots)
		{
			item.ApplyName();
		}
		Sort();
	}
	
	/// <summary>
	/// Checks room for one unit with every limit scaled by gain. For example, numberLimit 10 and
	/// gain 1.5 allow up to 15 units in total.
	/// </summary>
	public bool MayBeAdded(Item addingItem, float gain = 1f)
	{
		if (number + 1 > numberLimit * gain)
		{
			return false;
		}
		if (mass + addingItem.mass > massLimit * gain)
		{
			return false;
		}
		if (volume + addingItem.volume > volumeLimit * gain)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same check for count units, but without scaling.
	/// </summary>
	public bool MayBeAdded(Item addingItem, int count)
	{
		if (number + count > numberLimit)
		{
			return false;
		}
		if (mass + addingItem.mass * count > massLimit)
		{
			return false;
		}
		if (volume + addingItem.volume * count > volumeLimit)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Checks a whole batch at once by summing count, mass and volume over all of its stacks before
	/// comparing.
	/// </summary>
	public bool MayBeAddedWithCount(IList<Item> addingItems)
	{
		int totalCount = 0;
		int totalMass = 0;
		int totalVolume = 0;
		foreach(var addingItem in addingItems)
		{
			totalCount += addingItem.count;
			totalMass += addingItem.mass * addingItem.count;
			totalVolume += addingItem.volume * addingItem.count;
		}
		if (number + totalCount > numberLimit)
		{
			return false;
		}
		if (mass + totalMass > massLimit)
		{
			return false;
		}
		if (volume + totalVolume > volumeLimit)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Can be true, because Add does not enforce the limits.
	/// </summary>
	public bool ExceedsLimits()
	{
		return number > numberLimit || mass > massLimit || volume > volumeLimit;
	}

	public void UpdateAfterMoves(int div)
	{
		transformerManager.UpdateAfterMoves(div);
	}

	public void DestroyCompletely()
	{
		foreach(var item in slots)
		{
			GameObject.Destroy(item.gameObject);
		}
		GameObject.Destroy(gameObject);
	}

	/// <summary>
	/// Returns the first slot that Item.Compare matches with false as its second argument, or null
	/// when none matches.
	/// </summary>
	public Item FindEqualTo(Item item)
	{
		return slots.FirstOrDefault(x => x.Compare(item, false));
	}

	public void SetNextOwnerForAllItems(Character nextOwner, GameTime transformTime)
	{
		foreach(var item in slots)
		{
			item.SetNextOwner(nextOwner, transformTime);
		}
	}

	/// <summary>
	/// Removes every whole stack that is illegal or owned by none of possibleOwners. Null owners
	/// are ignored, so with no non-null owner every stack is removed. Candidates are gathered first
	/// because Remove changes slots, which would break the foreach.
	/// </summary>
	public void Confiscate(params Character[] possibleOwners)
	{
		var illegalItems = new List<Item>();
		foreach(var item in slots)
		{
			bool ownedByOthers = !OneOfTheCharactersIsOwnerOf(possibleOwners, item);
			if ((ownedByOthers) || (!item.legality))
			{
				illegalItems.Add(item);
			}
		}

		foreach(var illegalItem in illegalItems)
		{
			bool ownedByOthers = !OneOfTheCharactersIsOwnerOf(possibleOwners, illegalItem);
			if ((ownedByOthers) || (!illegalItem.legality))
			{
				Remove(illegalItem, illegalItem.count);
			}
		}

	}

	bool OneOfTheCharactersIsOwnerOf(IList<Character> possibleOwners, Item i)
	{
		return possibleOwners.Any(x => x != null && i.owner == x);
	}

	public bool ContainsIllegalItems()
	{
		return slots.Any(x => !x.legality);
	}

	[SerializedDirectly]
	private int? _hash;
	public int? hash
	{
		get { return _hash; }
		set { _hash = value; }
	}

	/// <summary>
	/// Uses Unity's instance ID, which is unique only within the running session.
	/// </summary>
	public void FormHash()
	{
		hash = GetInstanceID();
	}

	public IMonoMemento GetState()
	{
		return new ContainerMemento(this, prefabName, hostCharacterHash);
	}

	/// <summary>
	/// Not marked SerializedDirectly. It reaches the save through ContainerMemento.
	/// </summary>
	public int? hostCharacterHash;

	[SerializedDirectly]
	private SerializationHashInfo interconnections;
	/// <summary>
	/// SetInterconnections reads this field, so CreateInterconnections or loading of the field must
	/// come first.
	/// </summary>
	public void CreateInterconnections()
	{
		interconnections = new SerializationHashInfo(this);
	}

	public void SetInterconnections()
	{
		interconnections.RestoreFieldsTo(this);
	}
}
