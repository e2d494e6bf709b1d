/*
 * Fills a demo container with filtered item prefabs and reports whether the requirement list has
 * any slots. The manager is found lazily in the scene as a single shared instance.
 */
using System.Linq;
using UnityEngine;

public class RequirementListManager : MonoBehaviour
{
    public DemoContainerHandler demoContainer;
    public Container requirementList;
    private static RequirementListManager _instance;

    /// <summary>
    /// Passed to demoContainer.Load along with the filtered items.
    /// </summary>
    public int count;

    public Container prefabsContainer
    {
        get
        {
            return demoContainer.container;
        }
    }

    ItemsFilter itemsFilter = new ItemsFilter();

    public static bool requirementIsActive
    {
        get
        {
            return instance.requirementList.slots.Count > 0;
        }
    }

    public static RequirementListManager instance
    {
        get
        {
            // If no manager is in the scene, _instance stays null and the search runs again on
            // every access.
            if (_instance == null)
            {
                FindInstance();
            }

            return _instance;
        }
    }

    static void FindInstance()
    {
        _instance = FindObjectOfType(typeof(RequirementListManager)) as RequirementListManager;
    }

    public void Load()
    {
        var items = PrefabsInstantiator.itemPrefabs;

        // The prefabs are viewed as IEntityWithItemType for the filter, then cast back to Item for
        // the container.
        var itemsFiltered = itemsFilter.FilterItemPrefabs(items.Cast<IEntityWithItemType>().ToList(), true);

        items = itemsFiltered.Cast<Item>().ToList();

        demoContainer.Load(items, count);
    }

    public void ResetState()
    {
        demoContainer.ResetState();
    }

    public bool HasRequirement()
    {
        return requirementList.slots.Count > 0;
    }

    public void ClearRequirement()
    {
        requirementList.Clear();
    }
}
