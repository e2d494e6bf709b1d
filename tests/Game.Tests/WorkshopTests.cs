/*
 * Checks crafting in the smithy. The workshop screen loads the owner's materials and the products
 * they allow, then a product is chosen, the craft is started and each requirement is given a
 * count. Launching takes the materials, and after three moves the item is ready to be moved into
 * the main container. A failed launch followed by an abort, and owner matching by specialization,
 * are covered too.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class WorkshopTests : SceneTest
{
    /// <summary>
    /// Looked up again through scene.Get on each use.
    /// </summary>
    Workshop smithy => scene.Get<Workshop>("Smithy");

    void ChooseDaggerWithItsMaterials()
    {
        Press("WorkshopScreen Load");
        Press("MaterialsIron OnButtonPressed");
        Press("MaterialsLeather OnButtonPressed");
        Press("ProductsDagger OnButtonPressed");
        Press("WorkshopScreen StartCraft");
    }

    [Fact]
    public void MaterialsBecomeAFinishedItemInTheMainContainer()
    {
        ChooseDaggerWithItsMaterials();
        Assert.Equal("Dagger", smithy.billet.name);
        Assert.Equal("Iron x2", scene.Get<Text>("RequirementHeader").text);
        // The dagger needs 2 Iron and 1 Leather, and launching stays disabled until both counts
        // are set.
        Press("Requirement0Iron SetCount 2");
        Assert.False(scene.Get<Button>("LaunchCraft").interactable);
        Press("Requirement1Leather SetCount 1");
        Assert.True(scene.Get<Button>("LaunchCraft").interactable);
        Press("WorkshopScreen LaunchCraft");

        // Launching takes 2 of the 5 Iron and 1 of the 2 Leather from the shop's main container.
        Assert.Equal(new[] { "Bread x3", "Cloak x1", "Iron x3", "Leather x1" }, scene.shop.mainContainer.slots.Select(x => x.name + " x" + x.count));
        Press("MoveManager Move");
        Press("MoveManager Move");
        Assert.False(smithy.itemIsReady);
        Press("MoveManager Move");
        // The item is ready only after the third move.
        Assert.True(smithy.itemIsReady);
        Assert.True(scene.Find("SmithyReady").activeSelf);

        Press("Smithy MoveToMain");
        Item dagger = scene.shop.mainContainer.slots.Single(x => x.name == "Dagger");
        Assert.Equal(scene.player, dagger.owner);
        Assert.False(smithy.itemIsReady);
        Assert.False(scene.Find("SmithyReady").activeSelf);
    }

    [Fact]
    public void OnlyTheOwnersMaterialsAndCraftableProductsAreOffered()
    {
        scene.shop.mainContainer.Add(scene.visitor.inventory.slots.First(x => x.name == "Iron"), 3);
        Press("WorkshopScreen Load");
        // Even with three of the visitor's Iron added, only the player's Iron and Leather are
        // offered, and Bread cannot be used here.
        Assert.Equal(new[] { "Iron", "Leather" }, smithy.materialItems.Select(x => x.name));
        Assert.All(smithy.materialItems, x => Assert.Equal(scene.player, x.owner));
        Assert.Equal(new[] { "Dagger" }, smithy.productItems.Select(x => x.name));
        Assert.True(smithy.MayBeUsedHere(scene.shop.mainContainer.slots.First(x => x.name == "Iron")));
        Assert.False(smithy.MayBeUsedHere(scene.shop.mainContainer.slots.First(x => x.name == "Bread")));
    }

    [Fact]
    public void ARequirementNotMetKeepsTheCraftFromLaunchingAndAbortDropsTheBillet()
    {
        ChooseDaggerWithItsMaterials();
        Press("Requirement0Iron SetCount 1");
        Press("Requirement1Leather SetCount 1");
        Assert.False(scene.Get<RequirementRealization>("Requirement0").RequirementComplies());
        Press("WorkshopScreen LaunchCraft");
        Assert.False(smithy.craftingInProcess);

        Item billet = smithy.billet;
        Press("WorkshopScreen AbortCraft");
        // The billet is destroyed, which Unity's == reports as null. The Iron stays at 5 because
        // the launch never happened, and the requirement rows are removed.
        Assert.True(billet == null);
        Assert.Equal(5, scene.shop.mainContainer.slots.First(x => x.name == "Iron").count);
        Assert.Null(scene.Find("Requirement0"));
    }

    [Fact]
    public void TheOwnerMatchesWhenTheWorkshopAsksNoSpecializationOrTheOwnerHasIt()
    {
        Assert.True(smithy.MatchesForOwner());
        smithy.requiredSkills[0].hasSpecialization = true;
        // Once the workshop's first skill asks for specialization, the owner matches only after
        // its second skill has one. Changing that skill's name and value keeps the match.
        Assert.False(smithy.MatchesForOwner());
        scene.player.skills[1].hasSpecialization = true;
        Assert.True(smithy.MatchesForOwner());
        scene.player.skills[1].name = SkillName.Mercantile;
        scene.player.skills[1].value = 95;
        Assert.True(smithy.MatchesForOwner());
    }
}
