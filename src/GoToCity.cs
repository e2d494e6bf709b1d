/// <summary>
/// Menu entry that is listed only when the icon permits travel there. Pressing it opens the travel
/// panel.
/// </summary>
public class GoToCity : CityMenuItem
{
    private CityData currentCity => Character.controlledCharacter.currentCity;

    public override bool allowed => cityIcon.TravelHereIsAllowed();

    public override void OnButtonPressed()
    {
        cityIcon.ShowTravelPanel();
    }
}
