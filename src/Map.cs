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
        MapRect component = mapTransform.GetComponent<MapRect>();
        component.Snap(scrollRect, rectTransform);
        component.AssignIcons();
    }

    private void PullOutMap(UnityEngine.RectTransform mapTransform)
    {
        mapTransform.SetParent(base.transform, worldPositionStays: true);
        mapTransform.anchoredPosition = UnityEngine.Vector2.zero;
    }

    [System.Obsolete]
    public void Instantiate(UnityEngine.RectTransform mapTransform)
    {
        UnityEngine.RectTransform rectTransform = UnityEngine.Object.Instantiate(mapTransform, base.transform, true);
        rectTransform.anchoredPosition = UnityEngine.Vector2.zero;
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
        PointPulloutPanel component = child.GetComponent<PointPulloutPanel>();
        if (!(component == (UnityEngine.Object)null))
        {
            component.Hide();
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
        UnityEngine.RectTransform rectTransform = base.transform.GetChild(0) as UnityEngine.RectTransform;
        return rectTransform == worldMap;
    }

    public void Hide()
    {
        panel.PuttIn();
        HideCurrentChild();
    }
}
