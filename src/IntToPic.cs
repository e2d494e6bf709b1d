public partial class IntToPic : UnityEngine.MonoBehaviour
{
    public UnityEngine.Color inactiveColor;

    public UnityEngine.Color activeColor;

    public System.Collections.Generic.List<UnityEngine.UI.Image> images;
    
    public int val
    {
        get
        {
            return CountValue();
        }
        set
        {
            Load(value);
        }
    }

    private void Start()
    {
        ResetColors();
    }

    private void Load(int number)
    {
        ResetColors();
        int activeCount = UnityEngine.Mathf.Min(images.Count, number);
        for (int i = 0; i < activeCount; i++)
        {
            images[i].color = activeColor;
        }
    }

    private void ResetColors()
    {
        foreach (UnityEngine.UI.Image image in images)
        {
            image.color = inactiveColor;
        }
    }
}
