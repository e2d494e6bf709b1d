/*
 * Dresses characters whose Fighting skill is at least fighterSkill: an armour-type cuirass,
 * greaves and hat, boots of any type, then a weapon.
 */
using UnityEngine;

public sealed class WarriorDressEquipper : DressEquipper
{
	public int fighterSkill = 50;

	public override bool IsAppropriate()
	{
		return character.ValueOfSkill(SkillName.Fighting) >= fighterSkill;
	}

	public override void GenerateDress()
	{
		EquipArmour(DressAttribute.Cuirass);
		EquipArmour(DressAttribute.Greaves);
		EquipArmour(DressAttribute.Hat);
		Equip(PotentialDress(DressAttribute.Boots));
		EquipWeapon();
	}

	void EquipArmour(DressAttribute dressAttribute)
	{
		Equip(PotentialDress(dressAttribute, x => x.type == ItemType.Armor));
	}
}
