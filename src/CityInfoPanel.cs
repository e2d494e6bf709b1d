/*
 * Fills an info panel from a city icon's data and remembers the icon. Its two buttons forward to
 * that icon's map or travel action and then close the panel. Load must run before currentCity or
 * either button is used, because they read the stored icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityInfoPanel : MapInfoPanel
{
    public Text nameT;

    public Text population;

    public Text crimeLevel;

    public Image coatOfArms;

    public CityRifeItemsRepresentation rifeRepresentation;

    private CityIcon currentIcon;

    public static CityInfoPanel instance;

    public CityData currentCity => currentIcon.data;

    private void Awake()
    {
        instance = this;
    }

    public void Load(CityIcon icon)
    {
        currentIcon = icon;
        CityData data = icon.data;
        nameT.text = data.nameString;
        population.text = data.population.ToString();
        crimeLevel.text = GlobalText.GetText((int)data.crimeLevel);
        coatOfArms.sprite = data.coatOfArms;
        rifeRepresentation.InitializeRifeItemsPrefabs();
        Show();
    }

    public void ShowCityMap()
    {
        currentIcon.ShowCityMap();
        Hide();
    }

    public void ShowTravelPanel()
    {
        currentIcon.ShowTravelPanel();
        Hide();
    }
}
