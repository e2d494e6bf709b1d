/*
 * Serializable numeric item property whose equality compares only value and valueNameId and
 * ignores dependsOnSkill.
 */
using System;
using UnityEngine;

[System.Serializable]
public sealed class AdditionalItemProperty
{
	public int value;
	public int valueNameId;
	public bool dependsOnSkill;

	public bool Equals(AdditionalItemProperty other)
	{
		return (value == other.value) && (valueNameId == other.valueNameId); 
	}
}
