/*
 * Rebuilds the equipped list from a set of items, replacing any earlier list. For each dress
 * attribute it takes the first item that has it for the given sex, then adds the first weapon.
 * Attributes with no matching item are skipped.
 */
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class EquipmentManager
{
	public List<Item> equipped = new List<Item>();

	public bool isEquipped(Item item)
	{
		return equipped.Contains(item);
	}

	public void Equip(IList<Item> items, bool male)
	{
		equipped = new List<Item>();
		foreach (DressAttribute attribute in System.Enum.GetValues(typeof(DressAttribute)))
		{
			Item dress = items.FirstOrDefault(x => x.HasAttribute(attribute, male));
			if (dress != null)
			{
				equipped.Add(dress);
			}
		}
		Item weapon = items.FirstOrDefault(x => x.type == ItemType.Weapon);
		if (weapon != null)
		{
			equipped.Add(weapon);
		}
	}
}
