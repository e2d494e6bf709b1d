public sealed class CityData : UnityEngine.MonoBehaviour, IMonoSerializable, IConnectedToMono
{
    public int nameId;

    public int population;

    public CrimeLevel crimeLevel;

    public UnityEngine.Sprite coatOfArms;

    public System.Collections.Generic.List<Room> rooms;

    public UnityEngine.RectTransform cityMap;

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
        if (criminalData == null)
        {
            criminalData = new CriminalData();
        }
    }

    public static System.Collections.Generic.IList<CityData> AllCities()
    {
        return (CityData[])UnityEngine.Object.FindObjectsOfType(typeof(CityData));
    }

    public static System.Collections.Generic.IList<Room> AllRooms()
    {
        System.Collections.Generic.IList<CityData> cities = AllCities();
        System.Collections.Generic.IEnumerable<Room> rooms = new System.Collections.Generic.List<Room>();
        foreach (CityData city in cities)
        {
            rooms = System.Linq.Enumerable.Concat(rooms, city.rooms);
        }
        return System.Linq.Enumerable.ToList(rooms);
    }

    public float PercentOfReturningOfStolenItems()
    {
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
        hash = base.GetInstanceID();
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
