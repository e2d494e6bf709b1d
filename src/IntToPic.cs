/*
 * Shows a number as a row of images. Setting val colours the first N images active and the rest
 * inactive, with N capped at the image count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class IntToPic : MonoBehaviour
{
    public Color inactiveColor;

    public Color activeColor;

    public List<Image> images;
    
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
        // Zero or negative numbers leave every image inactive. A value of 5 with three images
        // colours all three.
        int activeCount = Mathf.Min(images.Count, number);
        for (int i = 0; i < activeCount; i++)
        {
            images[i].color = activeColor;
        }
    }

    private void ResetColors()
    {
        foreach (Image image in images)
        {
            image.color = inactiveColor;
        }
    }
}
