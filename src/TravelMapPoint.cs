/*
 * Shows the controlled character's icon on a travel route between two city icons. When the
 * character is in this point's room, it works out which city icon is the destination, turns the
 * icon to face it, and moves this point along the straight line between the cities by the share of
 * the trip already covered. Otherwise it only hides the icon background.
 */
using UnityEngine;

public class TravelMapPoint : MonoBehaviour, IMapPoint
{
  public Room room;
  public Transform icon;
  public GameObject iconBackground;
  public CityIcon cityIcon1, cityIcon2;

  CityIcon startCityIcon, destinationCityIcon;

  public bool central
  {
    get { return Character.controlledCharacter.currentRoom == room; }
  }

  public RectTransform rectTransform
  {
    get { return transform as RectTransform; }
  }

  public TransportRoomExt transportRoom
  {
    get { return room.GetComponent<TransportRoomExt>(); }
  }

  public void AssignIcon()
  {
    var character = Character.controlledCharacter;
    if (character.currentRoom == room)
    {
      SetStartAndDestination();
      character.AttachIconTo(icon, LookingRightwards(), false);
      iconBackground.SetActive(true);
      // SetPosition and LookingRightwards use the icons chosen by SetStartAndDestination, so that
      // call must come first.
      SetPosition();
      return;
    }
    else
      iconBackground.SetActive(false);
  }

  void SetStartAndDestination()
  {
    // Any destination other than cityIcon1's city, null included, makes cityIcon2 the destination.
    if (transportRoom.destinationCity == cityIcon1.data)
    {
      destinationCityIcon = cityIcon1;
      startCityIcon = cityIcon2;
    }
    else
    {
      destinationCityIcon = cityIcon2;
      startCityIcon = cityIcon1;
    }      
  }

  bool LookingRightwards()
  {
    // Equal x positions count as not rightwards.
    return destinationCityIcon.transform.localPosition.x > startCityIcon.transform.localPosition.x;
  }

  void SetPosition()
  {
    Vector3 r1 = startCityIcon.transform.localPosition;
    Vector3 r2 = destinationCityIcon.transform.localPosition;
    float fraction = transportRoom.FractionOfThePassedWay();
    Vector2 ownPoint = FractionVectorPoint(r1, r2, fraction);

    // Assigning the Vector2 result sets the local z to 0.
    transform.localPosition = ownPoint;
  }

  /// <summary>
  /// The Vector3 positions passed in become Vector2 here, so their z is dropped.
  /// </summary>
  Vector2 FractionVectorPoint(Vector2 r1, Vector2 r2, float fraction)
  {
    return new Vector2(
      FractionCoordinate(r1.x, r2.x, fraction),
      FractionCoordinate(r1.y, r2.y, fraction)
    );
  }

  float FractionCoordinate(float x1, float x2, float k)
  {
    // Straight-line blend with k not clamped: x1 = 0, x2 = 100, k = 0.6 gives 60.
    return x1 + k * (x2 - x1);
  }
}
