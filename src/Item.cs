/*
 * Scene component for an item stack: its identity (prefab name, name id, type, magic effects), its
 * price and size data, its owners and its craft data. Compare decides whether two stacks are the
 * same kind. Add merges a stack only when the owner and next owner also match, and Add and Remove
 * only change count. SetNextOwner starts the transformer countdown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Item : MonoBehaviour, IEntityWithItemType
{
	public string prefabName;
	public int nameId;
	public ItemType type;
	public MaterialAttribute attribute;
	public int cost;
	public int mass;
	public int volume;
	public int count = 1;
	public bool legality = true;
	public Item prefab;
	public Character owner;
	public Character nextOwner;
	public TransformerCounter transformerCounter = new TransformerCounter();
	public List<MagicEffect> magicEffects = new List<MagicEffect>();
	public CraftOrderTemplate templateWithMagicEffects;
	public List<CraftRequirement> craftRequirements = new List<CraftRequirement>();
	public int craftHours;

	public CostManager costManager
	{
		get
		{
			// A new CostManager is built on every access.
			return new CostManager(this);
		}
	}

	public ItemType itemType
	{
		get
		{
			return type;
		}
	}

	public bool isLegal
	{
		get
		{
			return legality;
		}
	}

	public Item Clone()
	{
		Item clone = Instantiate(this);
		// Instantiate adds "(Clone)" to the name, and this line puts the source name back.
		clone.name = name;
		// Keeps the first source across repeated cloning: a clone of a clone copies the original's
		// prefab field instead of pointing at the intermediate clone.
		clone.prefab = prefab != null ? prefab : this;
		return clone;
	}

	public void ApplyName()
	{
		name = GlobalText.GetText(nameId);
	}

	public bool Compare(Item other, bool sameOwner)
	{
		if (other == null || prefabName != other.prefabName || nameId != other.nameId || type != other.type)
		{
			return false;
		}
		// Magic effects must match by name id in the same order, so the same effects listed in
		// another order count as different.
		if (!magicEffects.Select(x => x.nameId).SequenceEqual(other.magicEffects.Select(x => x.nameId)))
		{
			return false;
		}
		return !sameOwner || (owner == other.owner && nextOwner == other.nextOwner);
	}

	public bool Add(Item other, int n)
	{
		if (!Compare(other, true))
		{
			return false;
		}
		count += n;
		return true;
	}

	public void Remove(int n)
	{
		count -= n;
	}

	public void SetNextOwner(Character _nextOwner, GameTime time)
	{
		nextOwner = _nextOwner;
		transformerCounter.timeForTransformation = time.Clone();
	}

	public bool HasAttribute(DressAttribute dressAttribute, bool male)
	{
		EquippableItem equippable = GetComponent<EquippableItem>();
		// Weapons never count as dress, even when their EquippableItem has the matching attribute.
		if (equippable == null || equippable.dressAttribute != dressAttribute || type == ItemType.Weapon)
		{
			return false;
		}
		return equippable.universal || equippable.male == male;
	}

	public bool NoGreaves()
	{
		EquippableItem equippable = GetComponent<EquippableItem>();
		return equippable != null && equippable.noGreaves;
	}

	public void SetRandomMagicEffects()
	{
		// Candidates are the global effects whose name id the item lacks. One of them is added at
		// random, or none if the item already has them all.
		var absent = PrefabsInstantiator.magicEffects.Where(x => !magicEffects.Any(m => m.nameId == x.nameId)).ToList();
		if (absent.Count == 0)
		{
			return;
		}
		magicEffects.Add(absent.Random());
	}
}
