public class Map : UnityEngine.MonoBehaviour
{
    public PulloutPanel panel;

    public UnityEngine.RectTransform worldMap;

    public UnityEngine.UI.Button backButton;

    public UnityEngine.UI.ScrollRect scrollRect;

    public UnityEngine.RectTransform rectTransform => transform as UnityEngine.RectTransform;

    public void Load(UnityEngine.RectTransform mapTransform)
    {
        HideCurrentChild();
        rectTransform.sizeDelta = mapTransform.sizeDelta;
        PullOutMap(mapTransform);
        MapRect mapRect = mapTransform.GetComponent<MapRect>();
        mapRect.Snap(scrollRect, rectTransform);
        mapRect.AssignIcons();
    }

    private void PullOutMap(UnityEngine.RectTransform mapTransform)
    {
        mapTransform.SetParent(base.transform, worldPositionStays: true);
        mapTransform.anchoredPosition = UnityEngine.Vector2.zero;
    }

    [System.Obsolete]
    public void Instantiate(UnityEngine.RectTransform mapTransform)
    {
        UnityEngine.RectTransform copy = UnityEngine.Object.Instantiate(mapTransform, base.transform, true);
        copy.anchoredPosition = UnityEngine.Vector2.zero;
    }

    public void LoadWorldMap()
    {
        Load(worldMap);
    }

    private void HideCurrentChild()
    {
        if (base.transform.childCount == 0)
        {
            return;
        }
        UnityEngine.Transform child = base.transform.GetChild(0);
        child.SetParent(base.transform.root, worldPositionStays: true);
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

    public void Show(UnityEngine.RectTransform map, bool backButtonInteractable = true)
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
        if (base.transform.childCount == 0)
        {
            return false;
        }
        UnityEngine.RectTransform currentMap = base.transform.GetChild(0) as UnityEngine.RectTransform;
        return currentMap == worldMap;
    }

    public void Hide()
    {
        panel.PuttIn();
        HideCurrentChild();
    }
}
