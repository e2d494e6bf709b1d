/*
 * Records criminal deeds in one list and the characters who committed them in another. A stolen
 * pledge appends a deed and the controlled character together. The criminals list is kept through
 * hash interconnections instead of being serialized.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class CriminalData : IConnectedToMono
{
	public List<CriminalDeedType> deeds = new List<CriminalDeedType>();

	[NonSerialized]
	[HashReferenceList]
	public List<Character> criminals = new List<Character>();

	SerializationHashInfo interconnections;

	public void OnCharacterStolenPledge()
	{
		deeds.Add(CriminalDeedType.StolePledge);
		criminals.Add(Character.controlledCharacter);
	}

	public void CreateInterconnections()
	{
		interconnections = new SerializationHashInfo(this);
	}

	public void SetInterconnections()
	{
		interconnections.RestoreFieldsTo(this);
	}
}
