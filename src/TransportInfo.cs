/*
 * Fills the road and water travel panels from a transport room, writes a header naming the
 * destination, and shows the panel. Choosing a mode hands the room to TransportManager and hides
 * the panel. The last instance to wake is kept in a static field, which is how the panels reach
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransportInfo : MapInfoPanel
{
    public TransportPanel drayPanel, shipPanel;    
    public int headerId;
    public Text header;

    TransportRoomExt transportRoom;
    static public TransportInfo instance;

    void Awake()
    {
        instance = this;
    }

    public void Load(TransportRoomExt _transportRoom, CityData destination)
    {
        transportRoom = _transportRoom;
        drayPanel.Set(transportRoom.roadPath, transportRoom.hoursByRoad);
        shipPanel.Set(transportRoom.waterPath, transportRoom.hoursByWater);
        // These labels get the hour counts even for an unavailable path, where Set returned before
        // writing them.
        drayPanel.days.text = transportRoom.hoursByRoad.ToString();
        shipPanel.days.text = transportRoom.hoursByWater.ToString();
        SetHeader(destination);
        Show();
    }   

    void SetHeader(CityData destination)
    {
        // The header is the text for headerId followed directly by the destination name, with no
        // separator added here.
        header.text = GlobalText.GetText(headerId) + GlobalText.GetText(destination.nameId);        
    }

    public void StartTravelling(bool road)
    {
        TransportManager.instance.StartTravelling(transportRoom, road);
        Hide();
    }
}
