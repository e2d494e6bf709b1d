/*
 * Dresses a citizen in a fixed order. Boots, dress and hat are always attempted, while cloak,
 * cuirass, gloves and a weapon each depend on a random draw. Greaves depend on the dress that was
 * chosen. IsAppropriate returns true, so this equipper accepts any character.
 */
using UnityEngine;

public sealed class CitizenDressEquipper : DressEquipper
{
	public override bool IsAppropriate()
	{
		return true;
	}

	public override void GenerateDress()
	{
		EquipDress(DressAttribute.Boots);
		if (Probability.Arises(0, 101, 20))
		{
			EquipDress(DressAttribute.Cloak);
		}
		if (Probability.Arises(0, 101, 20))
		{
			EquipDress(DressAttribute.Cuirass);
		}
		var dress = EquipDress(DressAttribute.Dress);
		if (Probability.Arises(0, 101, 10))
		{
			EquipDress(DressAttribute.Gloves);
		}
		// Greaves are tried only when a dress was equipped and that dress does not rule them out.
		if (dress != null && !dress.NoGreaves())
		{
			EquipDress(DressAttribute.Greaves);
		}
		EquipDress(DressAttribute.Hat);
		if (Probability.Arises(0, 101, 40))
		{
			EquipWeapon();
		}
	}

	/// <summary>
	/// Returns null when no item matches the attribute, and the greaves check above relies on that.
	/// </summary>
	Item EquipDress(DressAttribute dressAttribute)
	{
		var items = PotentialDress(dressAttribute);
		return Equip(items);
	}

}
