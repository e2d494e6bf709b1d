public class MapRect : UnityEngine.MonoBehaviour
{
    public void Snap(UnityEngine.UI.ScrollRect scrollRect, UnityEngine.RectTransform contentPanel)
    {
        UnityEngine.Canvas.ForceUpdateCanvases();
        UnityEngine.RectTransform rectTransform = Target();
        if (!(rectTransform == null))
        {
            contentPanel.anchoredPosition = scrollRect.transform.InverseTransformPoint(contentPanel.position) - scrollRect.transform.InverseTransformPoint(rectTransform.position);
        }
    }

    private UnityEngine.RectTransform Target()
    {
        foreach (UnityEngine.Transform item in base.transform)
        {
            IMapPoint component = item.GetComponent<IMapPoint>();
            if (component != null && component.central)
            {
                return component.rectTransform;
            }
        }
        return null;
    }

    public void AssignIcons()
    {
        foreach (UnityEngine.Transform item in base.transform)
        {
            IMapPoint component = item.GetComponent<IMapPoint>();
            if (component != null)
            {
                component.AssignIcon();
            }
        }
    }
}
