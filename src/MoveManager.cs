/*
 * Each move advances game time by one hour, then updates, in a fixed order, containers, workshops,
 * workshop warning icons, transport rooms, usury and rooms.
 */
using UnityEngine;

public class MoveManager : MonoBehaviour
{
	public static MoveManager instance;

	public GameTime time = new GameTime();
	public AllItemPrefabsCollections collection;

	void Awake()
	{
		instance = this;
	}

	public void Move()
	{
		time.Increase();
		UpdateAfterMoves(1);
	}

	void UpdateAfterMoves(int div)
	{
		// Without the inactive flag, FindObjectsOfType skips objects that are not active in the
		// hierarchy.
		foreach (Container container in FindObjectsOfType(typeof(Container)))
		{
			container.UpdateAfterMoves(div);
		}
		foreach (Workshop workshop in FindObjectsOfType(typeof(Workshop)))
		{
			workshop.UpdateAfterMoves(div);
		}
		AllWorkshops.instance.UpdateWarningIcons();
		foreach (TransportRoomExt transportRoom in FindObjectsOfType(typeof(TransportRoomExt)))
		{
			transportRoom.UpdateAfterMoves(div);
			transportRoom.TryLastHourAction();
		}
		UsuryManager.instance.UpdateTime();
		// Runs after the transport rooms, so RoomManager reads each room's timeLeft after that
		// room's update for this hour.
		RoomManager.instance.UpdateAfterMoves();
	}
}
