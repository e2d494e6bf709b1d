/*
 * Tracks crafting in one room. Initialize sets the billet, LaunchCraftProcess starts a countdown
 * from its craft hours, and UpdateAfterMoves subtracts the elapsed hours until the item is ready.
 * MoveBilletTo adds a ready billet to a container under the room owner's ownership and destroys
 * the billet's object. The room and billet references are not serialized; CreateInterconnections
 * and SetInterconnections keep them through a SerializationHashInfo.
 */
using System;
using UnityEngine;

[Serializable]
public class CraftProcessor : IConnectedToMono
{
	[NonSerialized]
	[HashReference]
	Room room;

	[NonSerialized]
	[HashReference]
	Item _billet;

	public bool craftingInProcess;
	public bool itemIsReady;
	public int hoursLeft;
	SerializationHashInfo interconnections;

	public CraftProcessor(Room _room)
	{
		room = _room;
	}

	public Item billet
	{
		get
		{
			return _billet;
		}
	}

	public void Initialize(Item billetItem)
	{
		_billet = billetItem;
	}

	public void LaunchCraftProcess()
	{
		craftingInProcess = true;
		itemIsReady = false;
		// Reads the billet, so Initialize must have run first.
		hoursLeft = _billet.craftHours;
	}

	public void UpdateAfterMoves(int div)
	{
		if (!craftingInProcess)
		{
			return;
		}
		hoursLeft -= div;
		// The countdown can go below zero. For example, 3 hours left with div 5 gives -2, which
		// still counts as ready.
		if (hoursLeft <= 0)
		{
			craftingInProcess = false;
			itemIsReady = true;
		}
	}

	public void AbortCraft()
	{
		craftingInProcess = false;
		itemIsReady = false;
		_billet = null;
	}

	public void MoveBilletTo(Container container)
	{
		if (!itemIsReady)
		{
			return;
		}
		_billet.owner = room.owner;
		container.Add(_billet, _billet.count);
		UnityEngine.Object.Destroy(_billet.gameObject);
		_billet = null;
		itemIsReady = false;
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
