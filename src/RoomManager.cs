/*
 * Lets the controlled character buy or sell a room and moves that character after each hour. A
 * pending next room takes priority; otherwise the character arrives when a journey ends. The three
 * operation ids serve both as decision codes and as return values for callers.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomManager : MonoBehaviour
{
	public static RoomManager instance;

	public Image background;
	public int buyOperationId = 568;
	public int sellOperationId = 569;
	public int noOperationId = 570;
	public Room nextCharacterRoom;

	public bool NextRoomIsTravelling
	{
		get
		{
			return nextCharacterRoom != null && nextCharacterRoom.GetComponent<TransportRoomExt>() != null;
		}
	}

	void Awake()
	{
		instance = this;
	}

	public int AppropriateOperationNameIdFor(Room room)
	{
		Character player = Character.controlledCharacter;
		// Owning the room always gives the sell operation, before any cost check.
		if (room.owner == player)
		{
			return sellOperationId;
		}
		if (room.owner == null && RoomInfo.MatchesCostCondition(room))
		{
			return buyOperationId;
		}
		return noOperationId;
	}

	public void PerformAppropriateActionFor(Room room)
	{
		Character player = Character.controlledCharacter;
		int operation = AppropriateOperationNameIdFor(room);
		if (operation == buyOperationId)
		{
			player.money -= room.cost;
			room.owner = player;
		}
		else if (operation == sellOperationId)
		{
			// Selling refunds the full cost and leaves the room unowned.
			player.money += room.cost;
			room.owner = null;
		}
	}

	public void SetBackgroundColour(Color colour)
	{
		background.color = colour;
	}

	public void UpdateAfterMoves()
	{
		Character player = Character.controlledCharacter;
		if (nextCharacterRoom != null)
		{
			MoveInto(player, nextCharacterRoom);
			return;
		}
		TransportRoomExt transportRoom = player.currentRoom == null ? null : player.currentRoom.GetComponent<TransportRoomExt>();
		// Arrival happens while travelling once the transport room's time left reaches 0. The
		// player moves to the destination city, into a room they own there or else the city's
		// first room, and the transport state is reset.
		if (transportRoom != null && TransportManager.instance.travelling && transportRoom.timeLeft.totalHours == 0)
		{
			player.currentCity = transportRoom.destinationCity;
			MoveInto(player, player.currentCity.rooms.Find(x => x.owner == player) ?? player.currentCity.rooms[0]);
			TransportManager.instance.Reset();
		}
	}

	void MoveInto(Character character, Room room)
	{
		character.currentRoom = room;
		// Only the sprite changes, so a colour set by SetBackgroundColour stays.
		background.sprite = room.background;
	}
}
