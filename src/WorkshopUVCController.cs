/*
 * Drives the workshop screen. Load rebuilds the material and product panels. StartCraft adds one
 * realization panel per craft requirement of the selected product. OnAnyCountChanged sends the
 * chosen materials to the workshop and enables launch only when every requirement is met.
 * LaunchCraft or AbortCraft ends the attempt and removes the panels.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class WorkshopUVCController : MonoBehaviour
{
	public static WorkshopUVCController instance;

	public Workshop workshop;
	public ContainerUVCController materialsPanel;
	public ContainerUVCController productsPanel;
	public RequirementRealization realizationPrefab;
	public Transform requirementsPanel;
	public Button launchButton;
	List<RequirementRealization> realizations = new List<RequirementRealization>();

	void Awake()
	{
		instance = this;
	}

	public void Load()
	{
		// Products instantiated by an earlier load are destroyed before reloading; on the first
		// load, productItems is null and this step is skipped.
		if (workshop.productItems != null)
		{
			workshop.DestroyInstantiatedPrefabs();
		}
		workshop.LoadAllMaterialsAndAvailableProducts();
		materialsPanel.Show(workshop.materialItems);
		productsPanel.Show(workshop.productItems);
	}

	public void StartCraft()
	{
		SlotIcon product = SelectedProduct();
		if (product == null)
		{
			return;
		}
		// The workshop receives the product first, so the realizations can read the
		// selectedMaterials it set up.
		workshop.StartCraft(product.item, materialsPanel);
		ClearRealizations();
		foreach (var requirement in product.item.craftRequirements)
		{
			RequirementRealization realization = Instantiate(realizationPrefab, requirementsPanel, false);
			realization.name = "Requirement" + realizations.Count;
			realization.requirement = requirement;
			realization.header.text = GlobalText.GetText(requirement.Id()) + " x" + requirement.count;
			realization.Set(workshop.selectedMaterials);
			realizations.Add(realization);
		}
		OnAnyCountChanged();
	}

	SlotIcon SelectedProduct()
	{
		foreach (Transform child in productsPanel.transform)
		{
			SlotIcon icon = child.GetComponent<SlotIcon>();
			if (icon != null && icon.selected)
			{
				return icon;
			}
		}
		return null;
	}

	public void OnAnyCountChanged()
	{
		workshop.UpdateBillet(new CountPanelsAggregator(realizations));
		// All is true for an empty list, so a product without requirements can be launched at
		// once.
		launchButton.interactable = realizations.All(x => x.RequirementComplies());
	}

	public void LaunchCraft()
	{
		// Ignores calls that arrive while launch is disabled.
		if (!launchButton.interactable)
		{
			return;
		}
		workshop.LaunchCraft();
		ClearRealizations();
		Load();
	}

	public void AbortCraft()
	{
		workshop.AbortCraft();
		ClearRealizations();
	}

	void ClearRealizations()
	{
		foreach (var realization in realizations)
		{
			Destroy(realization.gameObject);
		}
		realizations.Clear();
		// Clearing also disables launch until the next count check.
		launchButton.interactable = false;
	}
}
