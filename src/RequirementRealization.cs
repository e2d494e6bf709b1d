public sealed class RequirementRealization : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Text header;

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

    public void Set(System.Collections.Generic.IList<Item> allSelectedMaterials)
    {
        System.Collections.Generic.IList<Item> list = AppropriatePrefabs(allSelectedMaterials);
        for (int i = 0; i < list.Count; i++)
        {
            InstantiateIcon(list[i], i, 0);
        }
    }

    public bool RequirementComplies()
    {
        int num = GetOverallCount();
        if (requirement.count == 0)
        {
            return num > 0;
        }
        return num == requirement.count;
    }

    private int GetOverallCount()
    {
        int num = 0;
        foreach (UnityEngine.Transform item in base.transform)
        {
            MaterialIcon materialIcon = item.GetComponent<MaterialIcon>();
            if (!(materialIcon == (UnityEngine.Object)null))
            {
                num += materialIcon.count;
            }
        }
        return num;
    }

    private int GetSlotsCount()
    {
        int num = 0;
        foreach (UnityEngine.Transform item in base.transform)
        {
            MaterialIcon materialIcon = item.GetComponent<MaterialIcon>();
            if (!(materialIcon == (UnityEngine.Object)null))
            {
                num++;
            }
        }
        return num;
    }

    private System.Collections.Generic.IList<Item> AppropriatePrefabs(System.Collections.Generic.IList<Item> allSelectedMaterials)
    {
        System.Collections.Generic.List<Item> list = new System.Collections.Generic.List<Item>();
        foreach (Item allSelectedMaterial in allSelectedMaterials)
        {
            if (requirement.MaterialMatchesRequirement(allSelectedMaterial))
            {
                list.Add(allSelectedMaterial);
            }
        }
        return list;
    }

    public void InstantiateIcon(Item s, int r, int c)
    {
        MaterialIcon materialIcon = UnityEngine.Object.Instantiate(slotIconPrefab, base.transform, false);
        materialIcon.Load(s, GetComponent<ContainerUVCController>());
        materialIcon.SetPosition(r, c, header.rectTransform.sizeDelta.y - header.rectTransform.anchoredPosition.y);
        materialIcon.realization = this;
    }

    public void OnCountChanged()
    {
        WorkshopUVCController.instance.OnAnyCountChanged();
    }

    public float HeaderLowerBorder()
    {
        return header.rectTransform.anchoredPosition.y - header.rectTransform.sizeDelta.y;
    }

    public System.Collections.Generic.IList<MaterialIcon> GetActiveMaterials()
    {
        System.Collections.Generic.List<MaterialIcon> list = new System.Collections.Generic.List<MaterialIcon>();
        foreach (UnityEngine.Transform item in base.transform)
        {
            MaterialIcon materialIcon = item.GetComponent<MaterialIcon>();
            if (!(materialIcon == (UnityEngine.Object)null) && materialIcon.count != 0)
            {
                list.Add(materialIcon);
            }
        }
        return list;
    }

    public System.Collections.Generic.IList<MaterialIcon> GetAllMaterials()
    {
        System.Collections.Generic.List<MaterialIcon> list = new System.Collections.Generic.List<MaterialIcon>();
        foreach (UnityEngine.Transform item in base.transform)
        {
            MaterialIcon component = item.GetComponent<MaterialIcon>();
            if (!(component == (UnityEngine.Object)null))
            {
                list.Add(component);
            }
        }
        return list;
    }
}
