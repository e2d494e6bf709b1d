/*
 * Base for city context-menu entries. Each entry finds the CityIcon on its own object in Awake,
 * and allowed decides whether the entry is listed.
 */
using UnityEngine;

public abstract class CityMenuItem : MonoBehaviour, IMenuAcceptor
{
    public int _textId;

    protected CityIcon cityIcon;
    
    public abstract bool allowed { get; }

    public int textId => _textId;
    
    private void Awake()
    {
        cityIcon = GetComponent<CityIcon>();
    }

    public abstract void OnButtonPressed();
}
