/// <summary>
/// Menu entry, always listed, that loads the city info panel for its icon.
/// </summary>
public class ShowCityInfo : CityMenuItem
{
    public override bool allowed => true;

    public override void OnButtonPressed()
    {
        CityInfoPanel.instance.Load(cityIcon);
    }
}
