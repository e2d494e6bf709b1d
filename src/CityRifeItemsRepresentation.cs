/*
 * Puts the container view into a prefab-demonstration mode that shows the current city's rife
 * items without counts. Reset restores normal mode with counts and resets the demo container.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CityRifeItemsRepresentation : MonoBehaviour
{
	ContainerUVCController containerController;
	ItemsPanel itemsPanel;
	public CityInfoPanel cityInfoPanel;
	public DemoContainerHandler rifePrefabsContainer;

	void Awake()
	{
		// Needs a ContainerButton on the same object, because its controller supplies the items
		// panel used below.
		containerController = GetComponent<ContainerButton>().controller;
		itemsPanel = containerController.panel;
	}

	public void InitializeRifeItemsPrefabs()
	{
		containerController.SetPrefabsDemonstrationMode(true);
		InstantiatePrefabs();
		itemsPanel.showCount = false;
	}

	public void Reset()
	{
		rifePrefabsContainer.ResetState();
		containerController.SetPrefabsDemonstrationMode(false);
		itemsPanel.showCount = true;
	}

	void InstantiatePrefabs()
	{
		// Reads the city selected in cityInfoPanel at call time, so that panel must already hold a
		// city.
		var items = cityInfoPanel.currentCity.rifeItems.items;
		rifePrefabsContainer.Load(items);
	}
}
