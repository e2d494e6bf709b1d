/*
 * Map point for one room. It counts as central when the controlled character is in the room or
 * observing it. On icon assignment it shows the character's icon if the character is here, or a
 * self icon if the character owns the room. Otherwise it hides the background.
 */
using UnityEngine;

public class RoomMapPoint : MonoBehaviour, IMapPoint
{
    public Room room;

    public Transform icon;

    public GameObject iconBackground;

    public bool central
    {
        get
        {
            if (Character.controlledCharacter.currentRoom == room)
            {
                return true;
            }
            return Character.controlledCharacter.observedRoom == room;
        }
    }

    public RectTransform rectTransform => transform as RectTransform;

    public void AssignIcon()
    {
        Character controlledCharacter = Character.controlledCharacter;
        // The current-room check comes first, so an owned room the character is standing in gets
        // the plain icon, not the self icon.
        if (controlledCharacter.currentRoom == room)
        {
            controlledCharacter.AttachIconTo(icon, LookingRightwards());
            iconBackground.SetActive(true);
        }
        else if (room.owner == controlledCharacter)
        {
            controlledCharacter.AttachIconTo(icon, LookingRightwards(), isSelfIcon: true);
            iconBackground.SetActive(true);
        }
        else
        {
            iconBackground.SetActive(false);
        }
    }

    private bool LookingRightwards()
    {
        return transform.localPosition.x < 0f;
    }

    public void LoadToInfo()
    {
        RoomInfo.instance.Load(room);
    }
}
