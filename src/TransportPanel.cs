/*
 * Shows one travel option: Set switches between an unavailable message and the route details, and
 * disables the button and reddens the cost when the controlled character cannot pay. Pressing the
 * button starts travel, takes the cost and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TransportPanel : MonoBehaviour
{
    public GameObject message;
    public List<GameObject> parameters;

    public Button button;
    public Text costText;
    public Text days;
    
    public bool road;
    public int cost;
    public string travelSoundName;

    public void Set(bool mode, int _days)
    {
        message.SetActive(!mode);
        foreach(var item in parameters)
            item.SetActive(mode);

        button.interactable = mode;
        if (!mode)
            return;

        // Reached only for an available route, so SetMoney can turn off the button the line above
        // enabled: a cost of 30 with 20 money leaves it non-interactable with red cost text.
        SetMoney(cost <= Character.controlledCharacter.money);
        days.text = _days.ToString();
    }

    public void OnButtonPressed()
    {
        TransportInfo.instance.StartTravelling(road);
        // No check of funds happens here; the button state set in Set is the only guard.
        Character.controlledCharacter.money -= cost;
        CollectSoundController.instance.PlayEffect(travelSoundName);                
    }

    private void SetMoney(bool mode)
    {        
        button.interactable = mode;
        Color color = mode ? (Color)new Color32(50, 50, 50, 255) : Color.red;
        costText.color = color;
    }
}
