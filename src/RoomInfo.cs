/*
 * Fills the room info panel with a room's cost, daily tax, wealth and name. It sets the action
 * button from RoomManager's choice of operation. The loaded room is stored so the button later
 * performs that same operation and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomInfo : MapInfoPanel
{
    public Text cost;

    public Text dayTax;

    public IntToPic wealth;

    public TextFinder Name;

    public TextFinder buttonText;

    public Button button;
    
    private Room currentRoom;

    public static RoomInfo instance;
    
    public void Awake()
    {
        instance = this;
    }

    public void Load(Room room)
    {
        cost.text = room.cost.ToString();
        // Cost shows white when it is affordable or when the controlled character already owns the
        // room. For example, cost 100 with 80 money and another owner shows red.
        if (MatchesCostCondition(room) || room.owner == Character.controlledCharacter)
        {
            cost.color = Color.white;
        }
        else
        {
            cost.color = Color.red;
        }
        dayTax.text = room.dayTax.ToString();
        wealth.val = room.wealth;
        Name.ApplyText(room.nameId);
        currentRoom = room;
        int nameId = RoomManager.instance.AppropriateOperationNameIdFor(room);
        SetButton(nameId, room);
        Show();
    }

    public void OnButtonPressed()
    {
        RoomManager.instance.PerformAppropriateActionFor(currentRoom);
        Hide();
    }

    private void SetButton(int nameId, Room room)
    {
        buttonText.ApplyText(nameId);
        // The no-operation id still sets the button label but makes the button not clickable.
        if (nameId == RoomManager.instance.noOperationId)
        {
            button.interactable = false;
        }
        else
        {
            button.interactable = true;
        }
    }

    public static bool MatchesCostCondition(Room room)
    {
        return room.cost <= Character.controlledCharacter.money;
    }
}
