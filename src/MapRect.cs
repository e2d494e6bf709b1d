/*
 * Works on the direct children of a map that carry IMapPoint. Snap scrolls the content so the
 * first central point is in view, and AssignIcons tells each point to place its icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapRect : MonoBehaviour
{
    public void Snap(ScrollRect scrollRect, RectTransform contentPanel)
    {
        // Layout is refreshed first so positions reflect the map that was just re-parented and
        // resized.
        Canvas.ForceUpdateCanvases();
        RectTransform target = Target();
        if (target != null)
        {
            // Example: content at (0,0) and target at (200,100) in scroll-rect space gives
            // anchoredPosition (-200,-100).
            contentPanel.anchoredPosition = scrollRect.transform.InverseTransformPoint(contentPanel.position) - scrollRect.transform.InverseTransformPoint(target.position);
        }
    }

    private RectTransform Target()
    {
        foreach (Transform child in transform)
        {
            IMapPoint point = child.GetComponent<IMapPoint>();
            // Only the first central child is used. When none is central, Snap leaves the content
            // where it is.
            if (point != null && point.central)
            {
                return point.rectTransform;
            }
        }
        return null;
    }

    public void AssignIcons()
    {
        foreach (Transform child in transform)
        {
            IMapPoint point = child.GetComponent<IMapPoint>();
            if (point != null)
            {
                point.AssignIcon();
            }
        }
    }
}
