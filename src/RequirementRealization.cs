/*
 * Shows one row of a workshop recipe for a single craft requirement. It creates a MaterialIcon
 * child for each selected material that matches, and then treats those children as the live state.
 * Counts, slot totals and compliance are recomputed from the children each time they are read. Any
 * count change is forwarded to the workshop controller. requirement must be assigned before Set or
 * any count is read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public sealed class RequirementRealization : MonoBehaviour
{
    public Text header;

    public MaterialIcon slotIconPrefab;

    public CraftRequirement requirement
    {
        get;
        set;
    }

    public int generalId => requirement.Id();

    public int generalCount => requirement.count;

    public int overallCount => GetOverallCount();

    public int slotsCount => GetSlotsCount();

    public void Set(IList<Item> allSelectedMaterials)
    {
        IList<Item> prefabs = AppropriatePrefabs(allSelectedMaterials);
        // Each matching material gets its own row, and all of them go in column 0.
        for (int i = 0; i < prefabs.Count; i++)
        {
            InstantiateIcon(prefabs[i], i, 0);
        }
    }

    public bool RequirementComplies()
    {
        int overall = GetOverallCount();
        // A required count of 0 means any positive amount. Otherwise the total must match exactly:
        // a requirement of 3 accepts 3 but not 2 or 4.
        if (requirement.count == 0)
        {
            return overall > 0;
        }
        return overall == requirement.count;
    }

    private int GetOverallCount()
    {
        int count = 0;
        foreach (Transform child in transform)
        {
            MaterialIcon materialIcon = child.GetComponent<MaterialIcon>();
            if (materialIcon != null)
            {
                // Sums the counts held by the icons, including icons whose count is zero.
                count += materialIcon.count;
            }
        }
        return count;
    }

    private int GetSlotsCount()
    {
        int count = 0;
        foreach (Transform child in transform)
        {
            MaterialIcon materialIcon = child.GetComponent<MaterialIcon>();
            if (materialIcon != null)
            {
                count++;
            }
        }
        return count;
    }

    private IList<Item> AppropriatePrefabs(IList<Item> allSelectedMaterials)
    {
        List<Item> prefabs = new List<Item>();
        foreach (Item material in allSelectedMaterials)
        {
            if (requirement.MaterialMatchesRequirement(material))
            {
                prefabs.Add(material);
            }
        }
        return prefabs;
    }

    public void InstantiateIcon(Item item, int row, int column)
    {
        MaterialIcon materialIcon = Instantiate(slotIconPrefab, transform, false);
        materialIcon.Load(item, GetComponent<ContainerUVCController>());
        // The offset is the header height minus its anchored y. For example, height 40 and y -10
        // give 40 - (-10) = 50.
        materialIcon.SetPosition(row, column, header.rectTransform.sizeDelta.y - header.rectTransform.anchoredPosition.y);
        materialIcon.realization = this;
    }

    public void OnCountChanged()
    {
        WorkshopUVCController.instance.OnAnyCountChanged();
    }

    public float HeaderLowerBorder()
    {
        // Uses the same two values as the icon offset but subtracts them the other way. With y -10
        // and height 40 this gives -50.
        return header.rectTransform.anchoredPosition.y - header.rectTransform.sizeDelta.y;
    }

    public IList<MaterialIcon> GetActiveMaterials()
    {
        List<MaterialIcon> materials = new List<MaterialIcon>();
        foreach (Transform child in transform)
        {
            MaterialIcon materialIcon = child.GetComponent<MaterialIcon>();
            // Icons with a zero count are left out here but kept by GetAllMaterials.
            if (materialIcon != null && materialIcon.count != 0)
            {
                materials.Add(materialIcon);
            }
        }
        return materials;
    }

    public IList<MaterialIcon> GetAllMaterials()
    {
        List<MaterialIcon> materials = new List<MaterialIcon>();
        foreach (Transform child in transform)
        {
            MaterialIcon materialIcon = child.GetComponent<MaterialIcon>();
            if (materialIcon != null)
            {
                materials.Add(materialIcon);
            }
        }
        return materials;
    }
}
