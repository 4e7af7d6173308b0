using System;
using System.Linq;
using Rage;
using Rage.Exceptions;
using Xunit;

[Collection("Start")]
public class EntityTests
{
    public EntityTests() => _ = Start.Host;

    private static Ped Player => Game.LocalPlayer.Character;

    [Fact]
    public void EntitiesOfEachKindAreCreatedFromAModelAtAPlaceAndHeading()
    {
        var position = new Vector3(100f, 200f, 0f);
        var ped = new Ped("A_M_M_VALTOWNFOLK_01", position, 90f);
        var horse = new Horse("A_C_HORSE_ARABIAN_WHITE", position + new Vector3(5f, 0f, 0f));
        var vehicle = new Vehicle("CART01", position + new Vector3(10f, 0f, 0f), 180f);
        var prop = new Prop("P_CHAIR05X", position + new Vector3(15f, 0f, 0f), 45f);

        Assert.Equal(position, ped.Position);
        Assert.Equal(90f, ped.Heading, 3);
        Assert.Equal(new Model("A_M_M_VALTOWNFOLK_01"), ped.Model);
        Assert.True(horse.Model.IsHorse);
        Assert.Contains(World.GetAllPeds(), p => p.Handle.Value == horse.Handle.Value);
        Assert.Equal(180f, vehicle.Heading, 3);
        Assert.Equal(45f, prop.Heading, 3);
        Assert.Contains(World.GetAllVehicles(), v => v.Handle.Value == vehicle.Handle.Value);
        Assert.Contains(World.GetAllProps(), p => p.Handle.Value == prop.Handle.Value);
    }

    [Fact]
    public void PlaceHeadingRotationVelocityAndHealthAreReadAndSet()
    {
        var ped = new Ped("A_F_M_VALTOWNFOLK_01", new Vector3(-50f, 0f, 0f), 0f);
        ped.Position = new Vector3(-40f, 10f, 0f);
        ped.Heading = 90f;
        ped.Velocity = new Vector3(1f, 2f, 0f);
        ped.Health = 50;

        Assert.Equal(new Vector3(-40f, 10f, 0f), ped.Position);
        Assert.Equal(90f, ped.Rotation.Yaw, 2);
        Assert.Equal(-1f, ped.ForwardVector.X, 3);
        Assert.Equal(new Vector3(1f, 2f, 0f), ped.Velocity);
        Assert.Equal(50f, ped.Health);
        Assert.Null(ped.HonorOverride);
        ped.HonorOverride = 5;
        Assert.Equal(5, ped.HonorOverride);

        ped.Kill();
        Assert.True(ped.IsDead);
        ped.Resurrect();
        Assert.False(ped.IsDead);
    }

    [Fact]
    public void APedIsSeatedInAVehicleAndOnAHorse()
    {
        var ped = new Ped("A_M_M_VALTOWNFOLK_01", new Vector3(0f, 50f, 0f), 0f);
        var wagon = new Vehicle("WAGON02X", new Vector3(5f, 50f, 0f), 0f);
        ped.WarpIntoVehicle(wagon, 0);
        Assert.Equal(wagon.Handle.Value, ped.CurrentVehicle.Handle.Value);
        Assert.Equal(ped.Handle.Value, wagon.Driver.Handle.Value);

        var horse = new Horse("A_C_HORSE_MORGAN_BAY", new Vector3(0f, 60f, 0f));
        Player.WarpOntoHorse(horse, 0);
        Assert.Equal(horse.Handle.Value, Player.CurrentHorse.Handle.Value);
        Assert.Equal(Player.Handle.Value, horse.Rider.Handle.Value);
    }

    [Fact]
    public void TheClosestEntityIsFound()
    {
        var near = new Prop("P_BARREL02X", Player.Position + new Vector3(1f, 0f, 0f), 0f);
        var far = new Prop("P_BARREL02X", Player.Position + new Vector3(30f, 0f, 0f), 0f);

        Entity closest = World.GetClosest(new Entity[] { far, near }, Player.Position);

        Assert.Equal(near.Handle.Value, closest.Handle.Value);
    }

    [Fact]
    public void ADeletedEntityNoLongerExistsAndItsGuardedMembersThrow()
    {
        var prop = new Prop("P_CHAIR05X", new Vector3(0f, -30f, 0f), 0f);
        prop.Delete();

        Assert.False(prop.Exists());
        Assert.Throws<InvalidHandleableException>(() => prop.Position);
        Assert.DoesNotContain(World.GetAllProps(), p => p.Handle.Value == prop.Handle.Value);

        var horse = new Horse("A_C_HORSE_MORGAN_BAY", new Vector3(0f, -35f, 0f));
        horse.Delete();
        Assert.Throws<InvalidHandleableException>(() => horse.IsMale);
    }

    [Fact]
    public void ModelsKnowTheirKindAndAnUnknownModelCannotBeSpawned()
    {
        Assert.True(new Model("A_C_HORSE_ARABIAN_WHITE").IsHorse);
        Assert.True(new Model("CART01").IsVehicle);
        Assert.True(new Model("P_CHAIR05X").IsProp);
        Assert.True(new Model("A_M_M_VALTOWNFOLK_01").IsPed);
        Assert.False(new Model("NO_SUCH_MODEL").IsValid);
        Assert.Throws<ArgumentException>(() => new Ped("NO_SUCH_MODEL", Vector3.Zero, 0f));
    }

    [Fact]
    public void TempApisHandleBasedWrappersReachTheWorld()
    {
        var ped = new Ped("A_M_M_VALTOWNFOLK_01", new Vector3(3f, 4f, 0f), 0f);
        Assert.Equal(5f, TempApi.GetDistanceBetween(ped.Handle.Value, Vector3.Zero), 3);
    }
}
