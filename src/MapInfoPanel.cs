/*
 * Base for map info panels. Showing pops the panel and pulls a curtain over the map, and hiding
 * reverses both.
 */
using UnityEngine;

public class MapInfoPanel : MonoBehaviour
{
    public PulloutPanel mapCurtain;

    public void Show()
    {
        GetComponent<PointPulloutPanel>().Show();
        mapCurtain.PullOut();
    }

    public void Hide()
    {
        GetComponent<PointPulloutPanel>().Hide();
        mapCurtain.PuttIn();
    }
}
