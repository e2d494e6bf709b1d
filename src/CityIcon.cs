/*
 * Acts as the map marker for a city. It opens a context menu listing only the allowed menu items
 * attached to the same object. It decides whether travel there is possible, and it draws the
 * controlled character on the marker while the character is in this city. The travel check and the
 * travel panel both look up the transport room for the pair (this city, current city) through
 * TransportManager.
 */
using System.Linq;
using UnityEngine;

public class CityIcon : MonoBehaviour, IMapPoint
{
    public RectTransform cityMap;

    public Map map;

    public CityData data;

    public Transform icon;

    public GameObject iconBackground;

    public bool central => Character.controlledCharacter.currentCity == data;

    public RectTransform rectTransform => transform as RectTransform;

    public void OnButtonPressed()
    {
        // Pressing the same icon again while its menu is open closes the menu instead of reopening
        // it.
        if (RootMenu.instance.ObjectForContext == this)
        {
            RootMenu.instance.Hide();
            return;
        }
        CityMenuItem[] menuItems = GetComponents<CityMenuItem>();
        menuItems = menuItems.Where(x => x.allowed).ToArray();
        RootMenu.instance.Show(menuItems, MenuWillBeLeftOnScreen(), transform.position, this);
    }

    private bool MenuWillBeLeftOnScreen()
    {
        // True when the icon sits right of the root's x. For example, icon x 300 with root x 0
        // gives true, and the result is passed to RootMenu.Show.
        return transform.position.x - transform.root.position.x > 0f;
    }

    public void ShowCityMap()
    {
        map.Load(cityMap);
    }

    public void ShowTravelPanel()
    {
        // While usury proposals are pending, travel is blocked and only a message is shown.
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
        // Null means no transport room links the two cities, so travel is not allowed.
        return TransportManager.instance.TransportRoomFor(data, currentCity) != null;
    }

    public void AssignIcon()
    {
        Character controlledCharacter = Character.controlledCharacter;
        if (controlledCharacter.currentCity == data)
        {
            controlledCharacter.AttachIconTo(icon, LookingRightwards());
            iconBackground.SetActive(true);
        }
        else
        {
            iconBackground.SetActive(false);
        }
    }

    private bool LookingRightwards()
    {
        // Icons with a negative local x report that they look rightwards.
        return transform.localPosition.x < 0f;
    }

    private void ResetCharacterIcon()
    {
        foreach (Transform child in icon)
        {
            Destroy(child.gameObject);
        }
    }
}
