public class MapRect : UnityEngine.MonoBehaviour
{
    public void Snap(UnityEngine.UI.ScrollRect scrollRect, UnityEngine.RectTransform contentPanel)
    {
        UnityEngine.Canvas.ForceUpdateCanvases();
        UnityEngine.RectTransform target = Target();
        if (target != null)
        {
            contentPanel.anchoredPosition = scrollRect.transform.InverseTransformPoint(contentPanel.position) - scrollRect.transform.InverseTransformPoint(target.position);
        }
    }

    private UnityEngine.RectTransform Target()
    {
        foreach (UnityEngine.Transform child in base.transform)
        {
            IMapPoint point = child.GetComponent<IMapPoint>();
            if (point != null && point.central)
            {
                return point.rectTransform;
            }
        }
        return null;
    }

    public void AssignIcons()
    {
        foreach (UnityEngine.Transform child in base.transform)
        {
            IMapPoint point = child.GetComponent<IMapPoint>();
            if (point != null)
            {
                point.AssignIcon();
            }
        }
    }
}
