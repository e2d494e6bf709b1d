/*
 * Adds the corrected cost of traded items as experience and turns it into Mercantile levels for
 * the controlled character, up to 100.
 */
using UnityEngine;

public class SkillExperienceManager : MonoBehaviour
{
	public static SkillExperienceManager instance;

	public int experiencePerLevel = 1000;
	public int experience;

	void Awake()
	{
		instance = this;
	}

	public void OnItemTraded(Item item)
	{
		experience += item.costManager.correctedCost;
		SkillData mercantile = Character.controlledCharacter.skills.Find(x => x.name == SkillName.Mercantile);
		// Converts every full level at once: with experiencePerLevel at 1000, 2500 adds two levels
		// and leaves 500. Without a Mercantile skill, experience only accumulates.
		while (mercantile != null && experience >= experiencePerLevel && mercantile.value < 100)
		{
			experience -= experiencePerLevel;
			mercantile.value++;
		}
	}
}
