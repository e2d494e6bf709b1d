public class RoomMapPoint : UnityEngine.MonoBehaviour, IMapPoint
{
    public Room room;

    public UnityEngine.Transform icon;

    public UnityEngine.GameObject iconBackground;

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

    public UnityEngine.RectTransform rectTransform => transform as UnityEngine.RectTransform;

    public void AssignIcon()
    {
        Character controlledCharacter = Character.controlledCharacter;
        if (controlledCharacter.currentRoom == room)
        {
            controlledCharacter.AttachIconTo(icon, LookingRightwards());
            iconBackground.SetActive(value: true);
        }
        else if (room.owner == controlledCharacter)
        {
            controlledCharacter.AttachIconTo(icon, LookingRightwards(), isSelfIcon: true);
            iconBackground.SetActive(value: true);
        }
        else
        {
            iconBackground.SetActive(value: false);
        }
    }

    private bool LookingRightwards()
    {
        return base.transform.localPosition.x < 0f;
    }

    public void LoadToInfo()
    {
        RoomInfo.instance.Load(room);
    }
}
