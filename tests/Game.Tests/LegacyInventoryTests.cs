/*
 * Presses InventoryLegacy on the scene's Inventory object. It covers using each of the five slots,
 * saving and loading counts, refusals, a hundred cookies becoming a life, the question image, and
 * a save holding a type outside the game.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LegacyInventoryTests : SceneTest
{
    InventoryLegacy inventory => scene.Get<InventoryLegacy>("Inventory");

    /// <summary>
    /// The slot index is passed as text and converted to int by Press; the result is a
    /// SlotFeedback.
    /// </summary>
    SlotFeedback Use(int slot) => (SlotFeedback)Press("Inventory TryToUseSlot " + slot);

    [Fact]
    public void SlotsAreUsedAndTheirCountsSavedAndLoaded()
    {
        Assert.True(Use(0).successful);
        Assert.False(scene.Get<Saw>("Hero").frozen);
        Assert.True(Use(2).successful);
        Assert.Equal(1, scene.Get<CharacterState>("Hero").red);
        Assert.True(Use(3).successful);
        var meat = scene.Get<Collider2D>("Meat(Clone)");
        // Press hands Wolf's collider to the meat's trigger; the wolf turns friendly, its eyes
        // move to the Friends layer and the meat is destroyed.
        Press("Meat(Clone) OnTriggerEnter2D Wolf");
        Assert.True(scene.Get<TouchTrigger>("Wolf").friendlyToPlayer);
        Assert.Equal(LayerMask.NameToLayer("Friends"), scene.Find("WolfEyes").layer);
        Assert.True(meat == null);
        Assert.True(Use(4).successful);
        Assert.NotNull(scene.Find("Lamp(Clone)"));
        Assert.Equal("0", scene.Get<Text>("AntifreezeSlot").text);
        Press("Inventory AddCookie");
        // Saved state: slot counts 0,1,0,0,0, no lives and one cookie; the changes made after it
        // are undone by Load.
        Press("Inventory Save");

        Press("Inventory AddItemToSlot 0");
        Press("Inventory AddLive");
        inventory.cookiesCount = 50;
        Press("Inventory Load");
        Assert.Equal(new[] { 0, 1, 0, 0, 0 }, System.Array.ConvertAll(inventory.slots, x => x.itemsCount));
        Assert.Equal((0, 1), (inventory.livesCount, inventory.cookiesCount));
        Assert.Equal("0", scene.Get<Text>("AntifreezeSlot").text);

        Press("Inventory AddItemToSlot 0");
        // The testbench's load flag makes the next frame load the save, resetting slot 0 to 0.
        scene.Get<InventoryTestbench>("Inventory").load = true;
        scene.RunFrame();
        Assert.Equal(0, inventory.slots[0].itemsCount);
    }

    [Fact]
    public void UseIsRefusedWhenForbiddenForAnEmptySlotOrWhenItDoesNotApply()
    {
        inventory.itemsUsingForbidden = true;
        Assert.Equal(DeclineReason.MapLevel, Use(1).reason);
        inventory.itemsUsingForbidden = false;
        var refused = Use(1);
        Assert.Equal((false, DeclineReason.NotAppropriateOnCurrentLevel), (refused.successful, refused.reason));
        Assert.Equal(1, inventory.slots[1].itemsCount);
        Use(0);
        // Slot 0 is empty after the first use, so both later uses are refused with ZeroCount.
        Assert.Equal((false, DeclineReason.ZeroCount), (Use(0).successful, Use(0).reason));
    }

    [Fact]
    public void AHundredCookiesMakeALife()
    {
        // 99 cookies leave the lives text at 0; the hundredth makes one life and clears the cookie
        // count.
        for (int i = 0; i < 99; i++) inventory.AddCookie();
        Assert.Equal("0", scene.Get<Text>("Lives").text);
        Press("Inventory AddCookie");
        Assert.Equal(("1", "0"), (scene.Get<Text>("Lives").text, scene.Get<Text>("Cookies").text));
    }

    [Fact]
    public void TheQuestionImageIsShownAndLeftToItsAnimatorToHide()
    {
        scene.Find("Question").SetActive(false);
        Press("Question Show");
        Assert.True(scene.Find("Question").activeSelf);
        Press("Question Hide");
        Assert.True(scene.Find("Question").activeSelf);
    }

    [Fact]
    public void ASaveFileNamingATypeOutsideTheGameIsRefused()
    {
        // An ArrayList of one int is written to the save path with BinaryFormatter; Load must
        // throw SerializationException instead of reading it.
        LocalPathFinder.SaveBinary(new BinaryFormatter(), inventory.localSavePath, new System.Collections.ArrayList { 1 });
        Assert.Throws<SerializationException>(() => Press("Inventory Load"));
    }
}
