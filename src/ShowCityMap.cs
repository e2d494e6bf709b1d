/// <summary>
/// Menu entry, always listed, that loads its icon's city map.
/// </summary>
public class ShowCityMap : CityMenuItem
{
    public override bool allowed => true;

    public override void OnButtonPressed()
    {
        cityIcon.ShowCityMap();
    }
}
