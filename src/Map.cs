/*
 * Shows one map at a time inside a pull-out panel by re-parenting the map's RectTransform under
 * this object, so child 0 is the current map. Loading first sends the previous map back to the
 * root. It then sizes this object to the new map, anchors it at zero, scrolls so the central point
 * is in view, and lets the map's points place their icons. The back button goes from a city map to
 * the world map, and from the world map it closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Map : MonoBehaviour
{
    public PulloutPanel panel;

    public RectTransform worldMap;

    public Button backButton;

    public ScrollRect scrollRect;

    public RectTransform rectTransform => transform as RectTransform;

    public void Load(RectTransform mapTransform)
    {
        // This must run before PullOutMap. Otherwise the new map would not be child 0, and
        // CurrentMapIsWorld would read the old one.
        HideCurrentChild();
        rectTransform.sizeDelta = mapTransform.sizeDelta;
        PullOutMap(mapTransform);
        MapRect mapRect = mapTransform.GetComponent<MapRect>();
        mapRect.Snap(scrollRect, rectTransform);
        mapRect.AssignIcons();
    }

    private void PullOutMap(RectTransform mapTransform)
    {
        mapTransform.SetParent(transform, worldPositionStays: true);
        mapTransform.anchoredPosition = Vector2.zero;
    }

    [System.Obsolete]
    public void Instantiate(RectTransform mapTransform)
    {
        RectTransform copy = Object.Instantiate(mapTransform, transform, true);
        copy.anchoredPosition = Vector2.zero;
    }

    public void LoadWorldMap()
    {
        Load(worldMap);
    }

    private void HideCurrentChild()
    {
        if (transform.childCount == 0)
        {
            return;
        }
        Transform child = transform.GetChild(0);
        // The map is moved to the root rather than destroyed, so the same map object can be loaded
        // again later.
        child.SetParent(transform.root, worldPositionStays: true);
        PointPulloutPanel pulloutPanel = child.GetComponent<PointPulloutPanel>();
        if (pulloutPanel != null)
        {
            pulloutPanel.Hide();
        }
    }

    public void Show(bool backButtonInteractable = true)
    {
        LoadWorldMap();
        panel.PullOut();
        backButton.interactable = backButtonInteractable;
    }

    public void Show(RectTransform map, bool backButtonInteractable = true)
    {
        Load(map);
        panel.PullOut();
        backButton.interactable = backButtonInteractable;
    }

    public void OnBackButtonPressed()
    {
        if (CurrentMapIsWorld())
        {
            Hide();
        }
        else
        {
            LoadWorldMap();
        }
    }

    private bool CurrentMapIsWorld()
    {
        if (transform.childCount == 0)
        {
            return false;
        }
        RectTransform currentMap = transform.GetChild(0) as RectTransform;
        return currentMap == worldMap;
    }

    public void Hide()
    {
        panel.PuttIn();
        HideCurrentChild();
    }
}
