/*
 * Holds one city's settings and its criminal record, and provides scene-wide lookups of cities and
 * their rooms. Awake makes sure a CriminalData exists, which the save hooks then use.
 * CreateInterconnections records this object's references and then has the criminal data do the
 * same. SetInterconnections restores them in the same order. The hash is the Unity instance id
 * taken by FormHash, and GetState wraps the whole component in a scene memento.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public sealed class CityData : MonoBehaviour, IMonoSerializable, IConnectedToMono
{
    public int nameId;

    public int population;

    public CrimeLevel crimeLevel;

    public Sprite coatOfArms;

    public List<Room> rooms;

    public RectTransform cityMap;

    public RifeItems rifeItems;

    [SerializedDirectly]
    private CriminalData _criminalData;

    [SerializedDirectly]
    private int? _hash;

    [SerializedDirectly]
    private SerializationHashInfo interconnections;

    public string nameString => GlobalText.GetText(nameId);

    public CriminalData criminalData
    {
        get
        {
            return _criminalData;
        }
        set
        {
            _criminalData = value;
        }
    }

    public int? hash
    {
        get
        {
            return _hash;
        }
        set
        {
            _hash = value;
        }
    }

    private void Awake()
    {
        // A CriminalData is created only when none is present, so a value assigned before Awake is
        // kept.
        if (criminalData == null)
        {
            criminalData = new CriminalData();
        }
    }

    public static IList<CityData> AllCities()
    {
        return (CityData[])FindObjectsOfType(typeof(CityData));
    }

    public static IList<Room> AllRooms()
    {
        IList<CityData> cities = AllCities();
        IEnumerable<Room> rooms = new List<Room>();
        foreach (CityData city in cities)
        {
            // Concat is lazy, so ToList below builds the list in one pass. Rooms stay in city
            // order, and duplicates are kept.
            rooms = rooms.Concat(city.rooms);
        }
        return rooms.ToList();
    }

    public float PercentOfReturningOfStolenItems()
    {
        // High gives 0.2, Medium gives 0.4, and any other level gives 0.8.
        if (crimeLevel == CrimeLevel.High)
        {
            return 0.2f;
        }
        if (crimeLevel == CrimeLevel.Medium)
        {
            return 0.4f;
        }
        return 0.8f;
    }

    public void FormHash()
    {
        hash = GetInstanceID();
    }

    public IMonoMemento GetState()
    {
        return new SceneObjectMemento<CityData>(this);
    }

    public void CreateInterconnections()
    {
        interconnections = new SerializationHashInfo(this);
        criminalData.CreateInterconnections();
    }

    public void SetInterconnections()
    {
        interconnections.RestoreFieldsTo(this);
        criminalData.SetInterconnections();
    }
}
