/*
 * Checks save and restore. Chosen objects become mementos, which are binary-serialized to bytes.
 * The scene is then changed, and the bytes are read back so that each memento finds its object in
 * the scene and relinks its references. The cases are an open pawn deal with a journey under way,
 * a container's order together with a vehicle rebuilt from its prefab, and a city's crimes with a
 * workshop's craft in progress.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SavingTests : SceneTest
{
    // Saves as the game does: each object forms its hash and its interconnections, then gives its memento.
    static byte[] Save(params IMonoSerializable[] objects)
    {
        var mementos = objects.Select(x => { x.FormHash(); x.CreateInterconnections(); return x.GetState(); }).ToArray();
        using (var stream = new MemoryStream())
        {
            // The mementos are written as one array, so Restore must read them back as an
            // IMonoMemento array.
            new BinaryFormatter().Serialize(stream, mementos);
            return stream.ToArray();
        }
    }

    static void Restore(byte[] data)
    {
        var mementos = (IMonoMemento[])new BinaryFormatter().Deserialize(new MemoryStream(data));
        // ToList calls GetObjectInScene on every memento before any SetInterconnections runs, so
        // all objects are in place before references are relinked. Without it, the two calls would
        // alternate per memento.
        foreach (var restored in mementos.Select(x => x.GetObjectInScene()).ToList()) restored.SetInterconnections();
    }

    [Fact]
    public void AnOpenPawnDealAndAStartedJourneyComeBack()
    {
        Press("BrookportIcon OnButtonPressed");
        Press("RootMenu OnEntryPressed 2");
        Press("DrayPanel OnButtonPressed");
        Press("UsuryManager ShowProposal (UsuryManager GetProposal Pawner)");
        Press("UsuryPrice Enter 600");
        Press("AcceptPledge Perform");
        Item pledgeClone = UsuryManager.instance.proposals[0].item;
        Press("MoveManager Move");
        var road = scene.road.GetComponent<TransportRoomExt>();
        // The state is saved after one hour of the six-hour dray trip, so five hours are left. The
        // second move, the cleared proposals, the reset and the lost factory must all be undone by
        // Restore.
        byte[] saved = Save(UsuryManager.instance, TransportManager.instance, road);

        Press("MoveManager Move");
        UsuryManager.instance.proposals.Clear();
        TransportManager.instance.Reset();
        scene.road.factory = null;
        Restore(saved);

        TradeProposal proposal = UsuryManager.instance.proposals.Single();
        // Assert.Same shows that references come back to the same scene objects, the pledge clone
        // included, rather than to copies.
        Assert.Same(pledgeClone, proposal.item);
        Assert.Same(scene.pawner, proposal.visitor);
        Assert.Equal(TradeDealType.Selling, proposal.dealType);
        Assert.Equal(5, road.timeLeft.totalHours);
        Assert.Same(scene.brookport, road.destinationCity);
        Assert.Equal("RoadTravellers", scene.road.factory.name);
        Assert.Equal("Road", scene.road.background.name);
        Assert.True(TransportManager.instance.travelling);
        Assert.Same(scene.brookport, TransportManager.instance.destinationCity);
    }

    [Fact]
    public void AContainersItemsComeBackInOrderAndALostVehicleIsMadeAgainFromItsPrefab()
    {
        var shopMain = scene.shop.mainContainer;
        var items = shopMain.slots.ToList();
        Press("BrookportIcon OnButtonPressed");
        Press("RootMenu OnEntryPressed 2");
        Press("DrayPanel OnButtonPressed");
        Container vehicle = scene.player.vehicle;
        vehicle.numberLimit = 7;
        vehicle.Add(items[0], 1);
        Item cargo = vehicle.slots[0];
        byte[] saved = Save(shopMain, vehicle);

        // The slots are reversed and the last original item is dropped. The vehicle is destroyed
        // and unlinked, so Restore must both reorder the slots and rebuild the vehicle.
        shopMain.slots = items.AsEnumerable().Reverse().Skip(1).ToList();
        Object.Destroy(vehicle.gameObject);
        scene.player.vehicle = null;
        Restore(saved);

        Assert.Equal(items, shopMain.slots);
        Container remade = scene.player.vehicle;
        // Unity's overloaded operators make a destroyed object compare equal to null, so remade
        // must be a live object distinct from the old one.
        Assert.True(remade != null && remade != vehicle);
        // The rebuilt vehicle keeps the saved 7-item limit and the Dray prefab's 300 mass limit,
        // and it holds the same cargo item.
        Assert.Equal(("Dray", 7, 300), (remade.prefabName, remade.numberLimit, remade.massLimit));
        Assert.Equal(new[] { cargo }, remade.slots);
    }

    [Fact]
    public void ACitysCrimesAndAWorkshopsCraftComeBackWithTheirReferences()
    {
        Press("UsuryManager ShowProposal (UsuryManager GetProposal Pawner)");
        Press("AcceptPledge Perform");
        Press("UsuryManager ShowProposal (UsuryManager GetProposal Pawner)");
        Press("KeepPledge Perform");
        var smithy = scene.Get<Workshop>("Smithy");
        foreach (var press in new[] { "WorkshopScreen Load", "MaterialsIron OnButtonPressed", "MaterialsLeather OnButtonPressed", "ProductsDagger OnButtonPressed",
            "WorkshopScreen StartCraft", "Requirement0Iron SetCount 2", "Requirement1Leather SetCount 1", "WorkshopScreen LaunchCraft" }) Press(press);
        Item billet = smithy.craftingItem;
        byte[] saved = Save(scene.amberton, smithy);

        scene.amberton.criminalData = new CriminalData();
        // The criminal data is replaced and three moves run. The assertions show that Restore
        // brings back the state saved before those moves.
        for (int hour = 0; hour < 3; hour++) Press("MoveManager Move");
        smithy.room = null;
        Restore(saved);

        Assert.Equal(new[] { CriminalDeedType.StolePledge }, scene.amberton.criminalData.deeds);
        Assert.Equal(new[] { scene.player }, scene.amberton.criminalData.criminals);
        Assert.Same(scene.shop, smithy.room);
        Assert.True(smithy.craftingInProcess);
        Assert.Same(billet, smithy.craftingItem);
    }
}
