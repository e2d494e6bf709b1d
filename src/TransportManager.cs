/*
 * Scene-wide manager that finds every transport room once in Awake, answers which one links two
 * cities, and tracks the one in use during a journey. StartTravelling marks the journey and
 * schedules the transport's room as the character's next room. It also makes sure the character
 * has a vehicle container built from the dray or ship prefab. Reset clears the journey. Its save
 * hooks record and restore references through SerializationHashInfo, with the hash taken from the
 * instance id.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TransportManager : MonoBehaviour, IMonoSerializable, IConnectedToMono
{
    public static TransportManager instance;

    /// <summary>
    /// Filled once in Awake, so transport rooms created afterwards are not searched by
    /// TransportRoomFor.
    /// </summary>
    private IList<TransportRoomExt> allTransportRooms;

    public Container drayPrefab;

    public Container shipPrefab;

    public Vector3 morningLightHSB;

    public Vector3 eveningLightHSB;

    [HashReference]
    private TransportRoomExt currentTransportRoom;

    [SerializedDirectly]
    private int? _hash;

    [SerializedDirectly]
    private SerializationHashInfo interconnections;

    /// <summary>
    /// A journey is in progress exactly while a transport room is stored, and Reset clears it.
    /// </summary>
    public bool travelling => currentTransportRoom != null;

    public CityData destinationCity
    {
        get
        {
            if (currentTransportRoom == null)
            {
                return null;
            }
            return currentTransportRoom.destinationCity;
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
        instance = this;
        allTransportRooms = FindAllTransportRooms();
    }

    public TransportRoomExt TransportRoomFor(CityData city1, CityData city2)
    {
        // Returns the first room whose MatchesFor accepts the pair, or null when none does.
        return allTransportRooms.FirstOrDefault(x => x.MatchesFor(city1, city2));
    }

    private IList<TransportRoomExt> FindAllTransportRooms()
    {
        return (TransportRoomExt[])FindObjectsOfType(typeof(TransportRoomExt));
    }

    public void StartTravelling(TransportRoomExt transportRoom, bool road)
    {
        RoomManager.instance.nextCharacterRoom = transportRoom.room;
        currentTransportRoom = transportRoom;
        transportRoom.StartTravelling(road);
        SetVehicleContainer(road);
        GameMessage.ShowSt(587);
    }

    private void SetVehicleContainer(bool road)
    {
        Container container = AppropriatePrefab(road);
        Character controlledCharacter = Character.controlledCharacter;
        // With no vehicle yet, a new one is instantiated from the prefab and its button is set up.
        // An existing vehicle is kept, and only its limits are updated.
        if (controlledCharacter.vehicle == null)
        {
            controlledCharacter.vehicle = Instantiate(container);
            controlledCharacter.SetVehicleButton();
        }
        else if (!HaveSameCharacteristics(controlledCharacter.vehicle, container))
        {
            UpdateCharacterVehicleCharacteristics(controlledCharacter.vehicle, container);
        }
    }

    private Container AppropriatePrefab(bool road)
    {
        return road ? drayPrefab : shipPrefab;
    }

    private bool HaveSameCharacteristics(Container c1, Container c2)
    {
        // Only the mass limit is compared. Two prefabs with equal mass but different number or
        // volume limits count as the same, so no update happens.
        return c1.massLimit == c2.massLimit;
    }

    private void UpdateCharacterVehicleCharacteristics(Container currentContainer, Container prefab)
    {
        currentContainer.massLimit = prefab.massLimit;
        currentContainer.numberLimit = prefab.numberLimit;
        currentContainer.volumeLimit = prefab.volumeLimit;
    }

    public void Reset()
    {
        currentTransportRoom = null;
    }
    
    public void FormHash()
    {
        hash = GetInstanceID();
    }

    public IMonoMemento GetState()
    {
        return new SceneObjectMemento<TransportManager>(this);
    }

    public void CreateInterconnections()
    {
        interconnections = new SerializationHashInfo(this);
    }

    public void SetInterconnections()
    {
        interconnections.RestoreFieldsTo(this);
    }
}
