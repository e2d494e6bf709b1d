/*
 * Describes a route between two cities that turns its room into a travel room. StartTravelling
 * sets the remaining time, the background, the character factory and the destination; each move
 * then refreshes the daytime tint and, when div is not zero, counts the time down.
 * FractionOfThePassedWay turns the remaining time into progress for the map icon. For saving, it
 * gives a hash and a memento, writes the factory and background names, and SetInterconnections
 * puts them back.
 */
using UnityEngine;
using System.Linq;

public sealed class TransportRoomExt : MonoBehaviour, IMonoSerializable
{
    public bool roadPath, waterPath;    
    public CityData city1, city2;
    public Sprite roadBackground, shipBackground;

    public int hoursByWater;
    [SerializedDirectly]
    public GameTime timeLeft;

    /// <summary>
    /// Road time is water time times 1.5, cut to an int: 10 water hours give 15, 7 give 10.
    /// </summary>
    public int hoursByRoad { get { return (int)(hoursByWater * 1.5f); } }

    [SerializedDirectly]
      int _wholeTravelHours;

    [HashReference]
      CityData _destinaionCity;
    public CharacterFactory roadFactory, shipFactory;

    public Room room {
        get { return GetComponent<Room>(); }        
    }

    public CityData destinationCity
    {
        get { return _destinaionCity; }
        private set { _destinaionCity = value; }
    }

    public int wholeTravelHours
    {
        get { return _wholeTravelHours; }
        private set { _wholeTravelHours = value; }
    }    

    /// <summary>
    /// The order of the pair does not matter: (city2, city1) matches just as (city1, city2) does.
    /// </summary>
    public bool MatchesFor(CityData c1, CityData c2) 
    {
        if (c1 == city1 && c2 == city2)
            return true;
        if (c2 == city1 && c1 == city2)
            return true;

        return false;
    }

    public void UpdateAfterMoves(int div)
    {
        SetDaytimeColour();
        // A zero div still updates the colour but leaves the remaining time unchanged.
        if (div == 0)
            return;

        timeLeft.Decrease();
    }

    public void TryLastHourAction()
    {
        // True only when exactly one hour is left on day zero.
        if (timeLeft.day == 0 && timeLeft.hour == 1)
            OnLastHour();
    }

    public void StartTravelling(bool road)
    {
        SetTimeLeft(road);
        SetBackground(road);
        SetCharactersFactory(road);
        SetDestination();
    }

    void SetCharactersFactory(bool road)
    {
        room.factory = road ? roadFactory : shipFactory;
    }

    /// <summary>
    /// All travel hours go into the hour field of a fresh GameTime; wholeTravelHours keeps that
    /// starting total as a fixed base for FractionOfThePassedWay.
    /// </summary>
    void SetTimeLeft(bool road)
    {
        timeLeft = new GameTime();
        timeLeft.hour = road ? hoursByRoad : hoursByWater;
        wholeTravelHours = timeLeft.totalHours;
    }

    void SetBackground(bool road)
    {
        room.background = road ? roadBackground : shipBackground;
    }

    void SetDestination()
    {
        // The destination is whichever of the two cities the controlled character is not in when
        // travel starts.
        if (Character.controlledCharacter.currentCity == city1)
            destinationCity = city2;
        else
            destinationCity = city1;
    }

    void OnLastHour()
    {        
        RoomManager.instance.nextCharacterRoom = null;
    }       

    void SetDaytimeColour()
    {
        int hour = MoveManager.instance.time.hour;
        Color col = DetermineHour(hour);
        RoomManager.instance.SetBackgroundColour(col);
    }

    /// <summary>
    /// Hours 5 to 9 give white. Before 5, the morning saturation is scaled by (5 − hour) / 5, so
    /// hour 0 keeps it whole and hour 4 keeps a fifth. From 10, part = |hour − 14| / 5: at hour 10
    /// part is 0.8, so saturation falls to 0.2 of its value and brightness becomes 0.2·z + 0.8; at
    /// 14 the evening colour is used as is.
    /// </summary>
    Color DetermineHour(int hour)
    {
        //normal daylight
        if (4 < hour && hour < 10)
            return Color.white;

        int endHour = hour < 5 ? 5 : 14;
        int diff = Mathf.Abs(hour - endHour);
        float part = diff / 5f;
        // Vector3 is a struct, so scaling hsb below leaves the colours stored on TransportManager
        // unchanged.
        Vector3 hsb = hour < 5 ? TransportManager.instance.morningLightHSB : TransportManager.instance.eveningLightHSB;
        if (hour < 5)
            hsb.y *= part;
        else
        {
            hsb.y *= 1 - part;
            hsb.z *= 1 - part;
            hsb.z += part;
        }
        return Color.HSVToRGB(hsb.x, hsb.y, hsb.z);
    }

    public float FractionOfThePassedWay()
    {
        // The float cast avoids integer division: 15 hours in total with 6 left gives 1 − 6/15 =
        // 0.6.
        return 1 - timeLeft.totalHours / (float)wholeTravelHours;
    }

    #region implementation of IMonoSerializable

    [SerializedDirectly]
      int? _hash;

    public int? hash
    {
        get { return _hash; }
        set { _hash = value; }
    }

    public void FormHash()
    {
        // The hash is the Unity instance id of this component.
        hash = GetInstanceID();
    }

    public IMonoMemento GetState()
    {
        return new SceneObjectMemento<TransportRoomExt>(this);
    }

    #endregion

    #region implementation of IConnectedToMono

    [SerializedDirectly]
      SerializationHashInfo interconnections;

    [SerializedDirectly]
      string factoryName;

    [SerializedDirectly]
      string backgroundName;

    /// <summary>
    /// SetInterconnections reads interconnections, factoryName and backgroundName, so it depends on
    /// this method having filled them first.
    /// </summary>
    public void CreateInterconnections()
    {
        interconnections = new SerializationHashInfo(this);
        SaveFactoryName();
        SaveBackgroundName();
    }

    public void SetInterconnections()
    {
        interconnections.RestoreFieldsTo(this);
        RestoreFactoryName();
        RestoreBackgroundName();
    }

    void SaveFactoryName()
    {
        factoryName = room.factory.name;
    }

    void RestoreFactoryName()
    {
        // First throws if no CharacterFactory under RoomFactories has the saved name.
        room.factory = Resources.LoadAll<CharacterFactory>("RoomFactories")
                                        .First(x => x.name == factoryName);
        Resources.UnloadUnusedAssets();
    }

    void SaveBackgroundName()
    {
        backgroundName = SpriteResources.NameOf(room.background);
    }

    void RestoreBackgroundName()
    {
        string path = "ResSprites/Prototype/Backgrounds/";
        // The sprite is looked up by its saved name inside the fixed backgrounds folder.
        room.background = SpriteResources.GetBy(path, backgroundName);
    }

    #endregion
}
