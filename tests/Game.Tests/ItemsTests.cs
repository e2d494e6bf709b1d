/*
 * Checks Container, Item, GameTime and TransformerCounter rules on the example scene's shop
 * container: merging, mass limits, pledge ownership passed on after game hours, confiscation,
 * splitting, removal down to zero and owner-aware comparison.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemsTests : SceneTest
{
    /// <summary>
    /// Starts with four slots, Bread, Cloak, Iron and Leather, holding 3 Bread and 5 Iron.
    /// </summary>
    Container shopMain => scene.shop.mainContainer;

    Item Slot(Container container, string name) => container.slots.First(x => x.name == name);

    [Fact]
    public void ContainerMergesRefusesConfiscatesAndPassesItemsOnWithTheHours()
    {
        Item iron = Slot(shopMain, "Iron");
        shopMain.Add(iron, 2);
        Assert.Equal(7, Slot(shopMain, "Iron").count);
        Assert.Equal(4, shopMain.slots.Count);

        // This leaves 4 mass to spare: one Iron at mass 5 does not fit, four Bread at mass 1 do,
        // and five do not.
        shopMain.massLimit = shopMain.mass + 4;
        Assert.False(shopMain.MayBeAdded(iron, 1));
        Assert.True(shopMain.MayBeAdded(Slot(shopMain, "Bread"), 4));
        Assert.False(shopMain.MayBeAdded(Slot(shopMain, "Bread"), 5));

        Item pledge = scene.pawner.inventory.slots.First(x => x.name == "Ring");
        shopMain.Add(pledge, 1);
        Item ring = Slot(shopMain, "Ring");
        Assert.Equal(scene.pawner, ring.owner);
        // Ownership passes after two hours; each MoveManager Move advances one hour, so after the
        // first move the pawner still owns the ring.
        ring.SetNextOwner(scene.player, new GameTime { hour = 2 });
        Press("MoveManager Move");
        Assert.Equal(scene.pawner, ring.owner);
        Press("MoveManager Move");
        Assert.Equal(scene.player, ring.owner);
        Assert.Equal(2, MoveManager.instance.time.hour);

        scene.player.inventory.Add(Slot(shopMain, "Bread"), 1);
        scene.player.inventory.Add(scene.visitor.inventory.slots.First(x => x.name == "Poison"), 1);
        scene.player.inventory.slots.First(x => x.name == "Bread").owner = scene.visitor;
        scene.player.inventory.Add(Slot(shopMain, "Cloak"), 1);
        // Of the Bread now owned by the visitor, the Poison and the Cloak, only the Cloak is
        // expected to stay.
        scene.player.inventory.Confiscate(scene.player);
        Assert.Equal(new[] { "Cloak" }, scene.player.inventory.slots.Select(x => x.name));

        Assert.False(shopMain.ExceedsLimits());
        shopMain.massLimit = shopMain.mass - 1;
        Assert.True(shopMain.ExceedsLimits());
    }

    [Fact]
    public void SeparateSplitsRemoveDestroysAtZeroAndSlotsStaySorted()
    {
        Item iron = Slot(shopMain, "Iron");
        // 5 Iron split into 3 and 2, with the new slot sorted in beside the old; separating the
        // whole count returns the item itself.
        Item part = shopMain.Separate(iron, 2);
        Assert.Equal(new[] { 3, 2 }, new[] { iron.count, part.count });
        Assert.Equal(new[] { "Bread", "Cloak", "Iron", "Iron", "Leather" }, shopMain.slots.Select(x => x.name));
        Assert.Same(iron, shopMain.Separate(iron, 3));

        shopMain.Remove(part, 1);
        Assert.True(part != null);
        // The second Remove takes the count to 0 and destroys the item, so Unity's null check
        // turns true.
        shopMain.Remove(part, 1);
        Assert.True(part == null);
        Assert.Equal(4, shopMain.slots.Count);
    }

    [Fact]
    public void ItemsOfOneKindMergeOnlyWithTheSameOwners()
    {
        Item bread = Slot(shopMain, "Bread");
        Item visitorsBread = scene.visitor.inventory.slots.First(x => x.name == "Bread");
        // true makes differing owners count, so the shop's and the visitor's Bread stay in
        // separate slots, 3 and 2.
        Assert.True(bread.Compare(visitorsBread, false));
        Assert.False(bread.Compare(visitorsBread, true));
        Assert.False(bread.Add(visitorsBread, 1));
        Assert.False(bread.Compare(Slot(shopMain, "Iron"), false));
        shopMain.Add(visitorsBread, 2);
        Assert.Equal(new[] { 3, 2 }, shopMain.slots.Where(x => x.name == "Bread").Select(x => x.count));
        Assert.Same(bread, shopMain.FindEqualTo(visitorsBread));
    }

    [Fact]
    public void GameTimeCountsDownAcrossDaysAndComparesByHours()
    {
        var time = new GameTime { day = 1, hour = 0 };
        // Hour 0 of day 1 rolls back to day 0, hour 23; Max compares by total hours.
        time.Decrease();
        Assert.Equal((0, 23), (time.day, time.hour));
        Assert.Equal(23, time.totalHours);
        Assert.Equal("0 d. 23 h.", time.ToString());
        Assert.Equal(time, new[] { new GameTime { hour = 5 }, time, new GameTime() }.Max());

        var counter = new TransformerCounter();
        counter.OnNextHour();
        Assert.False(counter.ready);
        counter.timeForTransformation = new GameTime { hour = 1 };
        counter.OnNextHour();
        Assert.True(counter.ready);
    }
}
