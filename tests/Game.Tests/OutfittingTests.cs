/*
 * Checks how containers get filled. A UseInitializer press outfits a character's inventory by
 * role, and the requirement list loads from its demo and is handed to a courier. The shop and the
 * debug-filled rooms already hold their stock once the scene's first frame has run. Names lists
 * slot names in slot order, so the array comparisons also check order.
 */
using System.Linq;
using Xunit;

public class OutfittingTests : SceneTest
{
    string[] Names(Container container) => container.slots.Select(x => x.name).ToArray();

    [Fact]
    public void AVisitorIsOutfittedWithWornDressAndAPledgeOfItsOwn()
    {
        Press("WarriorInventory UseInitializer Warrior");
        var inventory = scene.warrior.inventory;

        Assert.All(inventory.slots, x => Assert.Equal(scene.warrior, x.owner));
        Assert.Contains("Ring", Names(inventory));
        // The ring is exempt from the 400 cost cap, and it is carried but not worn.
        Assert.All(inventory.slots.Where(x => x.name != "Ring"), x => Assert.True(x.cost <= 400));
        Assert.Subset(Names(inventory).ToHashSet(), new[] { "Boots", "Greaves", "Helmet" }.ToHashSet());
        var worn = scene.warrior.equipmentManager.equipped;
        // Four items are worn, exactly one of them a weapon, and the first intention has two
        // visits left.
        Assert.Equal(4, worn.Count);
        Assert.Single(worn, x => x.type == ItemType.Weapon);
        Assert.DoesNotContain(worn, x => x.name == "Ring");
        Assert.Equal(2, scene.warrior.intentions[0].visitsLeft);
    }

    [Fact]
    public void ACitizenIsDressedForItsSexInsteadOfArmourAndGivenNothingToSell()
    {
        Press("CitizenInventory UseInitializer Citizen");
        var names = Names(scene.citizen.inventory);
        Assert.Contains("Gown", names);
        Assert.Contains("Boots", names);
        Assert.DoesNotContain("Tunic", names);
        Assert.DoesNotContain("Greaves", names);
        Assert.DoesNotContain("Trousers", names);
        // Every citizen slot carries an EquippableItem component.
        Assert.All(scene.citizen.inventory.slots, x => Assert.NotNull(x.GetComponent<EquippableItem>()));
    }

    [Fact]
    public void TheRequirementListIsFilledFromItsDemoAndBroughtByAVisitor()
    {
        Press("RequirementListManager Load");
        // Load leaves two Iron in the prefab container and keeps Poison out of the demo. No
        // requirement is active until a view is pressed.
        Assert.Equal(2, scene.Get<RequirementListManager>("RequirementListManager").prefabsContainer.slots.First(x => x.name == "Iron").count);
        Assert.DoesNotContain("Poison", Names(scene.Get<Container>("RequirementDemo")));
        Assert.False(RequirementListManager.requirementIsActive);

        Press("RequirementViewIron OnButtonPressed");
        Assert.True(RequirementListManager.instance.HasRequirement());
        Assert.True(RequirementListManager.requirementIsActive);
        Press("CourierInventory UseInitializer Courier");
        // The courier, outfitted while the requirement is active, carries exactly the two Iron.
        Assert.Equal(2, scene.courier.inventory.slots.Single(x => x.name == "Iron").count);

        Press("RequirementListManager ClearRequirement");
        Press("RequirementListManager ResetState");
        // After ClearRequirement and then ResetState, the requirement is gone and the demo is
        // empty.
        Assert.False(RequirementListManager.instance.HasRequirement());
        Assert.Empty(scene.Get<Container>("RequirementDemo").slots);
    }

    [Fact]
    public void ThePrefabInitializerFillsItsContainerWithCountsAndOwner()
    {
        Assert.Equal(new[] { "Bread x3", "Cloak x1", "Iron x5", "Leather x2" }, scene.shop.mainContainer.slots.Select(x => x.name + " x" + x.count));
        Assert.All(scene.shop.mainContainer.slots, x => Assert.Equal(scene.player, x.owner));
        // The shop's slots are ordered by name with their counts and owned by the player. Their
        // object names carry no Clone suffix.
        Assert.All(scene.shop.mainContainer.slots, x => Assert.DoesNotContain("Clone", x.gameObject.name));
    }

    [Fact]
    public void TheDebugFillersFillTheirContainersOnTheFirstFrame()
    {
        var market = scene.market.mainContainer.slots;
        Assert.Equal(new[] { "Bread", "Ring" }, Names(scene.market.mainContainer));
        // These checks accept any market count from 5 to 10 and a tavern of two or three items.
        Assert.All(market, x => Assert.InRange(x.count, 5, 10));
        var tavern = scene.tavern.mainContainer.slots;
        Assert.InRange(tavern.Count, 2, 3);
        Assert.All(tavern, x => Assert.Equal(GlobalText.GetText((int)x.type + 182), x.name));
        Assert.Equal(new[] { "Iron", "Leather" }, Names(scene.harbour.mainContainer));
    }
}
