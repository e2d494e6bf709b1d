/*
 * Holds a character's money, reputation, skills, place and containers; Awake stores a character
 * marked controlled as the static controlledCharacter. The container queries build on
 * AllContainers: first the inventory, then the vehicle if there is one, then the current room's
 * main container, but only when this character owns that room. Purchases go to that owned room,
 * otherwise to the inventory. The vehicle setter stamps the container with this character's
 * instance id as hostCharacterHash.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Character : MonoBehaviour
{
	public static Character controlledCharacter;

	public bool controlled;
	public int money;
	public float reputation;
	public bool male = true;
	public Character ally;
	public Room currentRoom;
	public Room observedRoom;
	public CityData currentCity;
	public Container inventory;
	public Container _vehicle;
	public GameObject vehicleButton;
	public Sprite iconSprite;
	public Sprite selfIconSprite;
	public List<SkillData> skills = new List<SkillData>();
	public List<Intention> intentions = new List<Intention>();
	public EquipmentManager equipmentManager = new EquipmentManager();

	public Container vehicle
	{
		get
		{
			return _vehicle;
		}
		set
		{
			_vehicle = value;
			if (value != null)
			{
				value.hostCharacterHash = GetInstanceID();
			}
		}
	}

	void Awake()
	{
		if (controlled)
		{
			controlledCharacter = this;
		}
	}

	/// <summary>
	/// No bound is applied. A payer with 100 paying 150 ends at -50, and the receiver gains the
	/// full 150.
	/// </summary>
	public static void ExchangeMoney(int amount, Character payer, Character receiver)
	{
		payer.money -= amount;
		receiver.money += amount;
	}

	public void CorrectReputation(float delta)
	{
		reputation += delta;
	}

	/// <summary>
	/// Returns the first skill with that name, or 0 when there is none. For example, the player in
	/// the example scene gets 40 for Smithing.
	/// </summary>
	public int ValueOfSkill(SkillName skillName)
	{
		SkillData skill = skills.Find(x => x.name == skillName);
		return skill == null ? 0 : skill.value;
	}

	public bool HasAnySpecialization()
	{
		return skills.Any(x => x.hasSpecialization);
	}

	public bool HasOneSpecialisationWithSkill90()
	{
		return skills.Any(x => x.hasSpecialization && x.value >= 90);
	}

	/// <summary>
	/// Each required skill needs a specialised skill of the same name. An empty list gives true.
	/// </summary>
	public bool HasSpecialization(List<SkillData> requiredSkills)
	{
		return requiredSkills.All(r => skills.Any(x => x.name == r.name && x.hasSpecialization));
	}

	public bool CityIsCurrent(CityData city)
	{
		return currentCity == city;
	}

	public List<Container> AllContainers()
	{
		var containers = new List<Container> { inventory };
		if (vehicle != null)
		{
			containers.Add(vehicle);
		}
		if (currentRoom != null && currentRoom.owner == this)
		{
			containers.Add(currentRoom.mainContainer);
		}
		return containers;
	}

	/// <summary>
	/// Searches in AllContainers order and returns null when no container holds the item.
	/// </summary>
	public Container FindContainerWith(Item item)
	{
		return AllContainers().FirstOrDefault(x => x.slots.Contains(item));
	}

	public Container ContainerToPutPurchasedItem()
	{
		if (currentRoom != null && currentRoom.owner == this)
		{
			return currentRoom.mainContainer;
		}
		return inventory;
	}

	public void SetVehicleButton()
	{
		if (vehicleButton != null)
		{
			vehicleButton.SetActive(vehicle != null);
		}
	}

	public void UpdateEquipment(Container container)
	{
		equipmentManager.Equip(container.slots, male);
	}

	public void UpdateEquipmentAndIcon(Container container, List<Transform> icons, bool lookingRightwards)
	{
		UpdateEquipment(container);
		foreach (var icon in icons)
		{
			AttachIconTo(icon, lookingRightwards);
		}
	}

	/// <summary>
	/// Replaces whatever icon children exist with one new image, named after the character plus
	/// "Icon" or "SelfIcon". An x scale of -1 mirrors it when it does not look rightwards, and
	/// SetParent with false keeps those local values.
	/// </summary>
	public void AttachIconTo(Transform icon, bool lookingRightwards, bool isSelfIcon = false)
	{
		foreach (Transform old in icon)
		{
			Destroy(old.gameObject);
		}
		var iconObject = new GameObject(name + (isSelfIcon ? "SelfIcon" : "Icon"), typeof(RectTransform), typeof(Image));
		iconObject.GetComponent<Image>().sprite = isSelfIcon ? selfIconSprite : iconSprite;
		iconObject.transform.localScale = new Vector3(lookingRightwards ? 1f : -1f, 1f, 1f);
		iconObject.transform.SetParent(icon, false);
	}
}
