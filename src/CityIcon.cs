public class CityIcon : UnityEngine.MonoBehaviour, IMapPoint
{
    public UnityEngine.RectTransform cityMap;

    public Map map;

    public CityData data;

    public UnityEngine.Transform icon;

    public UnityEngine.GameObject iconBackground;

    public bool central => Character.controlledCharacter.currentCity == data;

    public UnityEngine.RectTransform rectTransform => transform as UnityEngine.RectTransform;

    public void OnButtonPressed()
    {
        if (RootMenu.instance.ObjectForContext == this)
        {
            RootMenu.instance.Hide();
            return;
        }
        CityMenuItem[] menuItems = GetComponents<CityMenuItem>();
        menuItems = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(menuItems, (CityMenuItem x) => x.allowed));
        RootMenu.instance.Show(menuItems, MenuWillBeLeftOnScreen(), base.transform.position, this);
    }

    private bool MenuWillBeLeftOnScreen()
    {
        return base.transform.position.x - base.transform.root.position.x > 0f;
    }

    public void ShowCityMap()
    {
        map.Load(cityMap);
    }

    public void ShowTravelPanel()
    {
        if (UsuryManager.HasActiveProposals())
        {
            GameMessage.ShowSt(UsuryManager.MaxTimeLeftMessage());
            return;
        }
        CityData currentCity = Character.controlledCharacter.currentCity;
        TransportRoomExt transportRoom = TransportManager.instance.TransportRoomFor(data, currentCity);
        TransportInfo.instance.Load(transportRoom, data);
    }

    public bool TravelHereIsAllowed()
    {
        CityData currentCity = Character.controlledCharacter.currentCity;
        if (Character.controlledCharacter.CityIsCurrent(data))
        {
            return false;
        }
        if (RoomManager.instance.NextRoomIsTravelling)
        {
            return false;
        }
        return TransportManager.instance.TransportRoomFor(data, currentCity) != null;
    }

    public void AssignIcon()
    {
        Character controlledCharacter = Character.controlledCharacter;
        if (controlledCharacter.currentCity == data)
        {
            controlledCharacter.AttachIconTo(icon, LookingRightwards());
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

    private void ResetCharacterIcon()
    {
        foreach (UnityEngine.Transform child in icon)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }
}
