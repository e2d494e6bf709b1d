// Outfitting, the requirement list, the smithy and the legacy inventory of the scene.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Scene
{
    public Character warrior, citizen, courier;

    void BuildOutfitting()
    {
        // Male, 400 money, Fighting 70 and one intention of two visits; its goods come from a
        // PledgeInitializer.
        warrior = MakeVisitor<PledgeInitializer>("Warrior", 400, true);
        warrior.skills = new List<SkillData> { new SkillData { name = SkillName.Fighting, value = 70 } };
        warrior.intentions = new List<Intention> { new Intention { visits = 2 } };
        // Female, 250 money, with a NullContainerInitializer as its goods.
        citizen = MakeVisitor<NullContainerInitializer>("Citizen", 250, false);
        courier = MakeCharacter("Courier", 100, true);
        // No content, so no ContainerPrefabInitializer; a RequirementBringerInitializer sits on
        // its inventory instead.
        courier.inventory.gameObject.AddComponent<RequirementBringerInitializer>();
        foreach (var character in new[] { warrior, citizen, courier })
        {
            // Reads amberton and shop, so this has to run after the builder that sets them; all
            // three start in the shop.
            character.currentCity = amberton;
            character.currentRoom = shop;
        }

        var manager = Make<RequirementListManager>("RequirementListManager", canvas);
        manager.count = 2;
        manager.requirementList = Make<Container>("RequirementList", manager.transform);
        manager.demoContainer = MakeDemo("Requirement", manager.transform, manager.requirementList);
    }

    // A visitor whose inventory's initializer dresses it, then gives it its goods.
    Character MakeVisitor<TGoods>(string name, int money, bool male) where TGoods : Component
    {
        // No content is passed, so no ContainerPrefabInitializer; the VisitorContainerInitializer
        // is handed two child objects, a RandomEquipmentGenerator and a TGoods.
        var character = MakeCharacter(name, money, male);
        var outfit = character.inventory.gameObject.AddComponent<VisitorContainerInitializer>();
        outfit.equipmentInitializerGO = Make<RandomEquipmentGenerator>(name + "Equipment", character.transform).gameObject;
        outfit.unequipmentInitializerGO = Make<TGoods>(name + "Goods", character.transform).gameObject;
        return character;
    }

    void BuildWorkshop()
    {
        var smithy = Make<Workshop>("Smithy", shop.transform);
        smithy.room = shop;
        // Materials are blacksmith and weaving kinds, products weapons only; productAttributes is
        // an empty array rather than null, and Smithing keeps SkillData's default value.
        smithy.materialsTypes = new[] { ItemType.BlacksmithMaterial, ItemType.WeavingMaterial };
        smithy.productsTypes = new[] { ItemType.Weapon };
        smithy.productAttributes = new MaterialAttribute[0];
        smithy.requiredSkills = new List<SkillData> { new SkillData { name = SkillName.Smithing } };
        var all = Make<AllWorkshops>("AllWorkshops");
        all.workshops = new List<Workshop> { smithy };
        // SmithyReady is the only warning icon; dropping it from toActivate keeps it hidden after
        // Load.
        all.warningIcons = new List<GameObject> { MakeText("SmithyReady", canvas, "Something is ready in the smithy.").gameObject };
        all.warningIcons[0].SetActive(false);
        toActivate.Remove(all.warningIcons[0]);

        var screen = Make<WorkshopUVCController>("WorkshopScreen", canvas);
        screen.workshop = smithy;
        screen.materialsPanel = MakeView("Materials", screen.transform, null);
        screen.productsPanel = MakeView("Products", screen.transform, null);
        screen.requirementsPanel = Make("Requirements", screen.transform).transform;
        screen.realizationPrefab = realizationPrefab;
        // Starts off, so the screen shows LaunchCraft [off].
        screen.launchButton = Make<Button>("LaunchCraft", screen.transform);
        screen.launchButton.interactable = false;
    }

    void BuildLegacyInventory()
    {
        // The Hero's Saw starts frozen; the legacy tests expect using slot 0 to unfreeze it.
        var hero = Make<CharacterState>("Hero");
        hero.saw = hero.gameObject.AddComponent<Saw>();
        hero.saw.frozen = true;
        hero.gameObject.AddComponent<BoxCollider2D>();
        // Wolf carries a collider so a press can pass it to OnTriggerEnter2D by name; WolfEyes is
        // the child whose layer the tests check.
        var wolf = Make<TouchTrigger>("Wolf");
        wolf.meatEater = true;
        wolf.gameObject.AddComponent<SpriteRenderer>();
        wolf.gameObject.AddComponent<BoxCollider2D>();
        Make("WolfEyes", wolf.transform);

        var question = Make<QuestionImage>("Question");
        question.animator = question.gameObject.AddComponent<Animator>();

        var inventory = Make("Inventory");
        var legacy = inventory.AddComponent<InventoryLegacy>();
        inventory.AddComponent<InventoryTestbench>();
        legacy.characterState = hero;
        legacy.livesTextField = MakeText("Lives", inventory.transform);
        legacy.cookiesTextField = MakeText("Cookies", inventory.transform);
        var meat = MakeSlot<MeatSlot>("MeatSlot", inventory.transform);
        meat.meatPrefab = meatPrefab;
        var device = MakeSlot<DeviceSlot>("LampSlot", inventory.transform);
        device.devicePrefab = lampPrefab;
        // Order matters: the tests and the cast below rely on these indices, 0 Antifreeze to 4
        // Lamp.
        legacy.slots = new InventorySlotLegacy[]
        {
            MakeSlot<AntifreezeSlot>("AntifreezeSlot", inventory.transform),
            MakeSlot<TurpentineSlot>("TurpentineSlot", inventory.transform),
            MakeSlot<SaturationSlot>("SaturationSlot", inventory.transform),
            meat,
            device
        };
        ((SaturationSlot)legacy.slots[2]).saturationChangeDirection = 1;
    }

    T MakeSlot<T>(string name, Transform parent) where T : InventorySlotLegacy
    {
        var slot = Make<T>(name, parent);
        // Each slot starts with one item; its Text sits on the slot object, so the screen lists
        // the count under the slot's name.
        slot.itemsCount = 1;
        slot.button = slot.gameObject.AddComponent<ItemButton>();
        slot.button.text = slot.gameObject.AddComponent<Text>();
        return slot;
    }
}
