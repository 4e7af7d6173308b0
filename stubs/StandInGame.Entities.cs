// Stand-in for the game's natives on its world (StandInGame.World.cs): entities and their position,
// orientation, velocity, health and persistence; peds, horses and their riders, vehicles and their seats, the
// player; models; the ground and the shape tests; weapons, ammo and weapon assets; what a ped says; a ped's
// attribute ranks (a horse's bonding level is attribute 7); whether an entity is on screen (the rendering camera's
// view: nothing in the world hides one entity from it). A handle the world does not know answers as the game
// answers for a handle it does not know: nothing happens, and a getter gives 0.
using System;
using System.Linq;

public sealed partial class StandInGame
{
    private static readonly uint Unarmed = StandInNatives.Joaat("WEAPON_UNARMED");

    /// <summary>The game's weapons: the ammo type each fires (0 for none) and the rounds its clip holds.</summary>
    private static readonly System.Collections.Generic.Dictionary<uint, (uint Ammo, int Clip)> Weapons = new[]
    {
        ("WEAPON_UNARMED", "", 0), ("WEAPON_LASSO", "", 0), ("WEAPON_MELEE_KNIFE", "", 0), ("WEAPON_REVOLVER_CATTLEMAN", "AMMO_REVOLVER", 6),
        ("WEAPON_PISTOL_VOLCANIC", "AMMO_PISTOL", 8), ("WEAPON_REPEATER_CARBINE", "AMMO_REPEATER", 7), ("WEAPON_RIFLE_VARMINT", "AMMO_22", 10),
        ("WEAPON_RIFLE_BOLTACTION", "AMMO_RIFLE", 5), ("WEAPON_SHOTGUN_PUMP", "AMMO_SHOTGUN", 5), ("WEAPON_BOW", "AMMO_ARROW", 1),
        ("WEAPON_THROWN_DYNAMITE", "AMMO_DYNAMITE", 1),
    }.ToDictionary(w => StandInNatives.Joaat(w.Item1), w => (w.Item2.Length == 0 ? 0u : StandInNatives.Joaat(w.Item2), w.Item3));

    private readonly System.Collections.Generic.HashSet<uint> weaponAssets = new System.Collections.Generic.HashSet<uint>();

    private WorldEntity Entity(NativeCall call, int index) => Find(call.UInt(index));

    private WorldEntity Ped(NativeCall call, int index)
    {
        WorldEntity entity = Find(call.UInt(index));
        return entity?.Kind == KindPed ? entity : null;
    }

    private WorldEntity Create(ModelDef model, byte kind, NativeCall call, float heading)
    {
        if (model == null || model.Kind != kind || !IsLoaded(model))
            return null;
        return Spawn(model, At(call, 1), heading, true);
    }

    [Native(0xD49F9B0955C367DE)]
    private void CreatePed(NativeCall call) => call.Return(Create(FindModel(call.UInt(0)), ModelPed, call, call.Float(4))?.Handle ?? 0);

    [Native(0xAF35D0D2583051B0)]
    private void CreateVehicle(NativeCall call) => call.Return(Create(FindModel(call.UInt(0)), ModelVehicle, call, call.Float(4))?.Handle ?? 0);

    [Native(0x509D5878EB39E842)]
    private void CreateObject(NativeCall call) => call.Return(Create(FindModel(call.UInt(0)), ModelProp, call, 0f)?.Handle ?? 0);

    [Native(0x7239B21A38F536BA)]
    private void DoesEntityExist(NativeCall call) => call.Return(Entity(call, 0) != null);

    [Native(0x524AC5ECEA15343E)]
    private void IsEntityAPed(NativeCall call) => call.Return(Entity(call, 0)?.Kind == KindPed);

    [Native(0x6AC7003FA6E5575E)]
    private void IsEntityAVehicle(NativeCall call) => call.Return(Entity(call, 0)?.Kind == KindVehicle);

    [Native(0x8D68C8FD0FACA94E)]
    private void IsEntityAnObject(NativeCall call) => call.Return(Entity(call, 0)?.Kind == KindProp);

    [Native(0x9F47B058362C84B5)]
    private void GetEntityModel(NativeCall call) => call.Return(Entity(call, 0)?.Model.Hash ?? 0);

    [Native(0x3FEF770D40960D5A)]
    private void GetEntityCoords(NativeCall call)
    {
        Vec position = Entity(call, 0)?.Position ?? default(Vec);
        call.Return(position.X, position.Y, position.Z);
    }

    [Native(0x239A3351AC1DA385)]
    private void SetEntityCoordsNoOffset(NativeCall call) => SetEntityCoords(call);

    [Native(0x06843DA7060A026B)]
    private void SetEntityCoords(NativeCall call)
    {
        WorldEntity entity = Entity(call, 0);
        if (entity != null)
            Move(entity, At(call, 1));
    }

    [Native(0xE83D4F9BA2A38914)]
    private void GetEntityHeading(NativeCall call) => call.Return(Entity(call, 0) is WorldEntity entity ? HeadingOf(entity.Orientation) : 0f);

    [Native(0x8E2530AA8ADA980E)]
    private void SetEntityHeading(NativeCall call)
    {
        WorldEntity entity = Entity(call, 0);
        if (entity == null)
            return;
        entity.Orientation = Quat.About(0f, 0f, 1f, call.Float(1));
        Sync(entity);
    }

    [Native(0x77B21BE7AC540F07)]
    private void SetEntityQuaternion(NativeCall call)
    {
        WorldEntity entity = Entity(call, 0);
        if (entity == null)
            return;
        var orientation = new Quat(call.Float(1), call.Float(2), call.Float(3), call.Float(4));
        float length = (float)Math.Sqrt(orientation.X * orientation.X + orientation.Y * orientation.Y + orientation.Z * orientation.Z + orientation.W * orientation.W);
        if (length <= 0f)
            return;
        entity.Orientation = new Quat(orientation.X / length, orientation.Y / length, orientation.Z / length, orientation.W / length);
        Sync(entity);
    }

    [Native(0xAFBD61CC738D9EB9)]
    private void GetEntityRotation(NativeCall call)
    {
        Vec rotation = Entity(call, 0)?.Orientation.ToRotation() ?? default(Vec);
        call.Return(rotation.X, rotation.Y, rotation.Z);
    }

    [Native(0x4805D2B1D8CF94A9)]
    private void GetEntityVelocity(NativeCall call)
    {
        Vec velocity = Entity(call, 0)?.Velocity ?? default(Vec);
        call.Return(velocity.X, velocity.Y, velocity.Z);
    }

    [Native(0x1C99BB7B6E96D16F)]
    private void SetEntityVelocity(NativeCall call)
    {
        WorldEntity entity = Entity(call, 0);
        if (entity != null && !entity.Frozen)
            entity.Velocity = At(call, 1);
    }

    [Native(0xEEF059FAD016D209)]
    private void GetEntityHealth(NativeCall call) => call.Return(Entity(call, 0)?.Health ?? 0);

    [Native(0x6B76DC1F3AE6E6A3)]
    private void SetEntityHealth(NativeCall call)
    {
        WorldEntity entity = Entity(call, 0);
        if (entity != null && !entity.Dead)
            Damage(entity, call.Int(1));
    }

    [Native(0x15D757606D170C3C)]
    private void GetEntityMaxHealth(NativeCall call) => call.Return(Entity(call, 0)?.MaxHealth ?? 0);

    [Native(0x166E7CF68597D8B5)]
    private void SetEntityMaxHealth(NativeCall call)
    {
        WorldEntity entity = Entity(call, 0);
        if (entity != null)
            entity.MaxHealth = Math.Max(0, call.Int(1));
    }

    [Native(0x5F9532F3B5CC2551)]
    private void IsEntityDead(NativeCall call) => call.Return(Entity(call, 0)?.Dead ?? false);

    [Native(0x8D8ACD8388CD99CE)]
    private void ResurrectPed(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        if (ped == null)
            return;
        ped.Dead = false;
        ped.Health = ped.MaxHealth;
    }

    [Native(0xAD738C3085FE7E11)]
    private void SetEntityAsMissionEntity(NativeCall call)
    {
        WorldEntity entity = Entity(call, 0);
        if (entity != null)
            entity.Mission = true;
    }

    [Native(0x0A7B270912999B3C)]
    private void IsEntityAMissionEntity(NativeCall call) => call.Return(Entity(call, 0)?.Mission ?? false);

    [Native(0xB736A491E64A32CF)]
    private unsafe void SetEntityAsNoLongerNeeded(NativeCall call)
    {
        WorldEntity entity = Find(*(uint*)call.Pointer(0));
        if (entity != null)
            entity.Mission = false;
    }

    /// <summary>Deletes a mission entity other than the player's ped, and clears the caller's handle.</summary>
    [Native(0xAE3CBE5BF394C9C9)]
    private unsafe void DeleteEntity(NativeCall call)
    {
        WorldEntity entity = Find(*(uint*)call.Pointer(0));
        if (entity == null || !entity.Mission || entity == playerPed)
            return;
        Remove(entity);
        call.WriteInt(0, 0);
    }

    [Native(0x710311ADF0E20730)]
    private void ActivatePhysics(NativeCall call)
    {
    }

    [Native(0x47D6F43D77935C75)]
    private void IsEntityVisible(NativeCall call) => call.Return(Entity(call, 0)?.Visible ?? false);

    [Native(0xEA1C610A04DB6BBB)]
    private void SetEntityVisible(NativeCall call)
    {
        WorldEntity entity = Entity(call, 0);
        if (entity != null)
            entity.Visible = call.Bool(1);
    }

    [Native(0x428CA6DBD1094446)]
    private void FreezeEntityPosition(NativeCall call)
    {
        WorldEntity entity = Entity(call, 0);
        if (entity == null)
            return;
        entity.Frozen = call.Bool(1);
        if (entity.Frozen)
            entity.Velocity = default(Vec);
    }

    [Native(0x3882114BDE571AD4)]
    private void SetEntityInvincible(NativeCall call)
    {
        WorldEntity entity = Entity(call, 0);
        if (entity != null)
            entity.Invincible = call.Bool(1);
    }

    [Native(0x12534C348C6CB68B)]
    private void IsPedAPlayer(NativeCall call) => call.Return(Ped(call, 0) is WorldEntity ped && ped == playerPed);

    [Native(0xB980061DA992779D)]
    private void IsPedHuman(NativeCall call) => call.Return(Ped(call, 0) is WorldEntity ped && !ped.IsHorse);

    [Native(0x283978A15512B2FE)]
    private void SetRandomOutfitVariation(NativeCall call)
    {
    }

    [Native(0x9F8AA94D6D97DBF4)]
    private void SetBlockingOfNonTemporaryEvents(NativeCall call)
    {
    }

    [Native(0x25ACFC650B65C538)]
    private void SetPedScale(NativeCall call)
    {
    }

    [Native(0x4F8644AF03D0E0D6)]
    private void PlayerId(NativeCall call) => call.Return(0);

    [Native(0x43A66C31C68491C0)]
    private void GetPlayerPed(NativeCall call) => call.Return(call.Int(0) == 0 ? PlayerPed : 0);

    [Native(0x49C32D60007AFA47)]
    private void IsPlayerControlOn(NativeCall call) => call.Return(call.Int(0) == 0 && playerControl);

    [Native(0x8D32347D6D4C40A2)]
    private void SetPlayerControl(NativeCall call)
    {
        if (call.Int(0) == 0)
            playerControl = call.Bool(1);
    }

    /// <summary>The player's group: the game keeps one group per player, numbered as the player.</summary>
    [Native(0x0D127585F77030AF)]
    private void GetPlayerGroup(NativeCall call) => call.Return(call.Int(0) == 0 ? 1 : 0);

    /// <summary>The player's ped takes the model, in place.</summary>
    [Native(0x00A1CADD00108836)]
    private unsafe void SetPlayerModel(NativeCall call)
    {
        ModelDef model = FindModel(call.UInt(1));
        if (call.Int(0) != 0 || playerPed == null || model == null || model.Kind != ModelPed || model.IsHorse || !IsLoaded(model))
            return;
        playerPed.Model = model;
        *(IntPtr*)(playerPed.Blob + ModelInfoOffset) = (IntPtr)model.Info;
    }

    [Native(0x9A9112A0FE9A4713)]
    private void GetVehiclePedIsIn(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        WorldEntity vehicle = ped?.Carrier?.Kind == KindVehicle ? ped.Carrier : null;
        if (vehicle == null && ped != null && call.Bool(1))
            vehicle = LastCarrier(ped, LastVehicleOffset);
        call.Return(vehicle?.Handle ?? 0);
    }

    [Native(0x997ABD671D25CA0B)]
    private void IsPedInAnyVehicle(NativeCall call) => call.Return(Ped(call, 0)?.Carrier?.Kind == KindVehicle);

    [Native(0xA3EE4A07279BB9DB)]
    private void IsPedInVehicle(NativeCall call)
    {
        WorldEntity vehicle = Ped(call, 0)?.Carrier;
        call.Return(vehicle != null && vehicle.Kind == KindVehicle && vehicle.Handle == call.UInt(1));
    }

    [Native(0xF75B0D629E1C063D)]
    private void SetPedIntoVehicle(NativeCall call)
    {
        WorldEntity vehicle = Entity(call, 1);
        if (vehicle?.Kind == KindVehicle)
            SeatPed(Ped(call, 0), vehicle, call.Int(2));
    }

    [Native(0xE7E11B8DCBED1058)]
    private void GetMount(NativeCall call)
    {
        WorldEntity mount = Ped(call, 0)?.Carrier;
        call.Return(mount != null && mount.IsHorse ? mount.Handle : 0);
    }

    [Native(0x460BC76A0E10655E)]
    private void IsPedOnMount(NativeCall call) => call.Return(Ped(call, 0)?.Carrier?.IsHorse ?? false);

    [Native(0x028F76B6E78246EB)]
    private void SetPedOntoMount(NativeCall call)
    {
        WorldEntity mount = Ped(call, 1);
        if (mount != null && mount.IsHorse && !mount.Dead)
            SeatPed(Ped(call, 0), mount, call.Int(2));
    }

    [Native(0xB676EFDA03DADA52)]
    private void GetRiderOfMount(NativeCall call)
    {
        WorldEntity mount = Ped(call, 0);
        call.Return(mount != null && mount.IsHorse ? mount.Seats[0] : 0);
    }

    /// <summary>Seats as the game numbers them: -1 the driver, 0 and on the passengers.</summary>
    private static bool HasSeat(WorldEntity vehicle, int gameSeat) =>
        vehicle?.Kind == KindVehicle && gameSeat >= -1 && gameSeat + 1 < vehicle.Seats.Length;

    [Native(0xBB40DD2270B65366)]
    private void GetPedInVehicleSeat(NativeCall call)
    {
        WorldEntity vehicle = Entity(call, 0);
        call.Return(HasSeat(vehicle, call.Int(1)) ? vehicle.Seats[call.Int(1) + 1] : 0);
    }

    [Native(0x83F969AA1EE2A664)]
    private void GetLastPedInVehicleSeat(NativeCall call)
    {
        WorldEntity vehicle = Entity(call, 0);
        call.Return(HasSeat(vehicle, call.Int(1)) ? vehicle.LastSeatPeds[call.Int(1) + 1] : 0);
    }

    [Native(0x22AC59A870E6A669)]
    private void IsVehicleSeatFree(NativeCall call)
    {
        WorldEntity vehicle = Entity(call, 0);
        call.Return(HasSeat(vehicle, call.Int(1)) && vehicle.Seats[call.Int(1) + 1] == 0);
    }

    [Native(0xA7C4F2C6E744A550)]
    private void GetVehicleMaxNumberOfPassengers(NativeCall call)
    {
        WorldEntity vehicle = Entity(call, 0);
        call.Return(vehicle?.Kind == KindVehicle ? vehicle.Seats.Length - 1 : 0);
    }

    [Native(0x2AD93716F184EDA4)]
    private void GetVehicleModelNumberOfSeats(NativeCall call)
    {
        ModelDef model = FindModel(call.UInt(0));
        call.Return(model?.Kind == ModelVehicle ? model.Seats : 0);
    }

    [Native(0xBA71116ADF5B514C)]
    private void ExplodeVehicle(NativeCall call)
    {
        WorldEntity vehicle = Entity(call, 0);
        if (vehicle?.Kind == KindVehicle && !vehicle.Invincible)
            Damage(vehicle, 0);
    }

    [Native(0xC0296A2EDF545E92)]
    private void IsModelValid(NativeCall call) => call.Return(FindModel(call.UInt(0)) != null);

    [Native(0x35B9E0803292B641)]
    private void IsModelInCdimage(NativeCall call) => call.Return(FindModel(call.UInt(0)) != null);

    /// <summary>The stand-in streams a model at once.</summary>
    [Native(0x963D27A58DF860AC)]
    private void RequestModel(NativeCall call)
    {
        ModelDef model = FindModel(call.UInt(0));
        if (model != null)
            model.Requested = true;
    }

    [Native(0x98A4EB5D89A0C952)]
    private void HasModelLoaded(NativeCall call) => call.Return(FindModel(call.UInt(0)) is ModelDef model && IsLoaded(model));

    [Native(0x22CCA434E368F03A)]
    private void HasCollisionForModelLoaded(NativeCall call) => HasModelLoaded(call);

    [Native(0xE532F5D78798DAAB)]
    private void SetModelAsNoLongerNeeded(NativeCall call)
    {
        ModelDef model = FindModel(call.UInt(0));
        if (model != null)
            model.Requested = false;
    }

    [Native(0xAB935175B22E822B)]
    private void IsThisModelATrain(NativeCall call) => call.Return(false);

    [Native(0x45A9187928F4B9E3)]
    private void IsThisModelABoat(NativeCall call) => call.Return(false);

    [Native(0x03E8D3D5F549087A)]
    private void GetModelDimensions(NativeCall call)
    {
        ModelDef model = FindModel(call.UInt(0));
        Vec min = model?.Min ?? default(Vec), max = model?.Max ?? default(Vec);
        call.WriteVector(1, min.X, min.Y, min.Z);
        call.WriteVector(2, max.X, max.Y, max.Z);
    }

    /// <summary>The ground is flat at height 0: found below any point at or above it.</summary>
    [Native(0xC906A7DAB05C8D2B)]
    private void GetGroundZFor3dCoord(NativeCall call)
    {
        bool found = call.Float(2) >= 0f;
        call.WriteFloat(3, 0f);
        call.Return(found);
    }

    /// <summary>On flat open ground the way from one point to another is the straight line.</summary>
    [Native(0xADD95C7005C4A197)]
    private void CalculateTravelDistanceBetweenPoints(NativeCall call) =>
        call.Return((At(call, 3) - At(call, 0)).Length);

    [Native(0x07503F7948F491A7)]
    private void RequestCollisionAtCoord(NativeCall call)
    {
    }

    [Native(0xB61C8E878A4199CA)]
    private void GetSafeCoordForPed(NativeCall call)
    {
        call.WriteVector(4, call.Float(0), call.Float(1), 0f);
        call.Return(true);
    }

    [Native(0x377906D8A31E5586)]
    private void StartExpensiveSynchronousShapeTestLosProbe(NativeCall call) =>
        call.Return(KeepProbe(ProbeLine(At(call, 0), At(call, 3), call.UInt(6), call.UInt(7))));

    [Native(0xFE466162C4401D18)]
    private void StartShapeTestBox(NativeCall call) => call.Return(KeepProbe(ProbeBox(At(call, 0), At(call, 3),
        Quat.FromRotation(call.Float(6), call.Float(7), call.Float(8)), call.UInt(10), call.UInt(11))));

    /// <summary>A probe's result, once: 2 when it is ready, 0 for a probe the game does not know.</summary>
    [Native(0x3D87450E15D98694)]
    private void GetShapeTestResult(NativeCall call)
    {
        if (!probes.TryGetValue(call.Int(0), out ProbeResult result))
        {
            call.Return(0);
            return;
        }
        probes.Remove(call.Int(0));
        call.WriteBool(1, result.Hit);
        call.WriteVector(2, result.Position.X, result.Position.Y, result.Position.Z);
        call.WriteVector(3, result.Normal.X, result.Normal.Y, result.Normal.Z);
        call.WriteInt(4, (int)result.Entity);
        call.Return(2);
    }

    [Native(0xB282DC6EBD803C75)]
    private void GiveDelayedWeaponToPed(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        if (ped == null || !Weapons.ContainsKey(call.UInt(1)))
            return;
        ped.Weapons.Add(call.UInt(1));
        if (call.Bool(3))
            ped.CurrentWeapon = call.UInt(1);
    }

    [Native(0xF25DF915FA38C5F3)]
    private void RemoveAllPedWeapons(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        if (ped == null)
            return;
        ped.Weapons.Clear();
        ped.CurrentWeapon = Unarmed;
    }

    [Native(0xADF692B254977C0C)]
    private void SetCurrentPedWeapon(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        if (ped != null && (ped.Weapons.Contains(call.UInt(1)) || call.UInt(1) == Unarmed))
            ped.CurrentWeapon = call.UInt(1);
    }

    [Native(0x937C71165CF334B3)]
    private void IsWeaponValid(NativeCall call) => call.Return(Weapons.ContainsKey(call.UInt(0)));

    [Native(0x5443438F033E29C3)]
    private void RequestWeaponAsset(NativeCall call)
    {
        if (Weapons.ContainsKey(call.UInt(0)))
            weaponAssets.Add(call.UInt(0));
    }

    [Native(0x36E353271F0E90EC)]
    private void HasWeaponAssetLoaded(NativeCall call) => call.Return(weaponAssets.Contains(call.UInt(0)));

    [Native(0xAA08EF13F341C8FC)]
    private void RemoveWeaponAsset(NativeCall call) => weaponAssets.Remove(call.UInt(0));

    /// <summary>The ammo type a weapon fires: 0 for one that fires none, or that the game does not know.</summary>
    [Native(0x5C2EA6C44F515F34)]
    private void GetAmmoTypeForWeapon(NativeCall call) => call.Return(Weapons.TryGetValue(call.UInt(0), out var weapon) ? weapon.Ammo : 0);

    private static int AmmoOf(WorldEntity ped, uint ammoType) => ped.Ammo.TryGetValue(ammoType, out int rounds) ? rounds : 0;

    /// <summary>Gives a ped a weapon and rounds of its ammo, in its hand when argument 3 is set; the weapon, or 0.</summary>
    [Native(0x5E3BDDBCB83F3D84)]
    private void GiveWeaponToPed(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        uint weapon = call.UInt(1);
        if (ped == null || !Weapons.TryGetValue(weapon, out var kind))
        {
            call.Return(0);
            return;
        }
        ped.Weapons.Add(weapon);
        if (kind.Ammo != 0)
            ped.Ammo[kind.Ammo] = Math.Max(0, AmmoOf(ped, kind.Ammo) + call.Int(2));
        if (call.Bool(3))
            ped.CurrentWeapon = weapon;
        call.Return(weapon);
    }

    [Native(0x39D22031557946C1)]
    private void GetPedAmmoByType(NativeCall call) => call.Return(Ped(call, 0) is WorldEntity ped ? AmmoOf(ped, call.UInt(1)) : 0);

    [Native(0x5FD1E1F011E76D7E)]
    private void SetPedAmmoByType(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        if (ped != null && call.UInt(1) != 0)
            ped.Ammo[call.UInt(1)] = Math.Max(0, call.Int(2));
    }

    /// <summary>Fills the clip of a weapon the ped has, up to what the clip holds; whether it could.</summary>
    [Native(0xDCD2A934D65CB497)]
    private void SetAmmoInClip(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        bool fills = ped != null && ped.Weapons.Contains(call.UInt(1)) && Weapons[call.UInt(1)].Clip > 0;
        if (fills)
            ped.Clips[call.UInt(1)] = Math.Max(0, Math.Min(call.Int(2), Weapons[call.UInt(1)].Clip));
        call.Return(fills);
    }

    /// <summary>The weapons a ped has.</summary>
    public uint[] WeaponsOf(uint ped) => Find(ped)?.Weapons.ToArray() ?? new uint[0];

    /// <summary>The weapon in a ped's hand.</summary>
    public uint CurrentWeaponOf(uint ped) => Find(ped)?.CurrentWeapon ?? 0;

    /// <summary>A ped's rounds of an ammo type.</summary>
    public int AmmoOf(uint ped, uint ammoType) => Find(ped) is WorldEntity entity ? AmmoOf(entity, ammoType) : 0;

    /// <summary>The rounds in the clip of a ped's weapon.</summary>
    public int ClipOf(uint ped, uint weapon) => Find(ped) is WorldEntity entity && entity.Clips.TryGetValue(weapon, out int rounds) ? rounds : 0;

    [Native(0x7A73D05A607734C7)]
    private void StopCurrentPlayingSpeech(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        if (ped != null)
            ped.Speech = null;
    }

    [Native(0xB8BEC0CA6F0EDB0F)]
    private void StopCurrentPlayingAmbientSpeech(NativeCall call) => StopCurrentPlayingSpeech(call);

    /// <summary>The ped says the line whose name the parameters (argument 1) point at first; whether it does.</summary>
    [Native(0x8E04FEDD28D42462)]
    private unsafe void PlayPedAmbientSpeechNative(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        string speech = call.Pointer(1) == IntPtr.Zero ? null : StandInNatives.Utf8(*(byte**)call.Pointer(1));
        bool plays = ped != null && !ped.Dead && speech != null;
        if (plays)
            ped.Speech = speech;
        call.Return(plays);
    }

    /// <summary>The line a ped says, or null.</summary>
    public string SpeechOf(uint ped) => Find(ped)?.Speech;

    /// <summary>The stand-in's peds have no voices to choose from.</summary>
    [Native(0x6C8065A3B780185B)]
    private void SetAmbientVoiceName(NativeCall call)
    {
    }

    /// <summary>The stand-in's peds have no outfit components.</summary>
    [Native(0xC8A9481A01E63C28)]
    private void SetPedRandomComponentVariation(NativeCall call)
    {
    }

    [Native(0xA4C8E23E29040DE0)]
    private void GetAttributeRank(NativeCall call) => call.Return(Ped(call, 0) is WorldEntity ped && ped.Ranks.TryGetValue(call.Int(1), out int rank) ? rank : 0);

    [Native(0x5DA12E025D47D4E5)]
    private void SetAttributeBaseRank(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        if (ped != null)
            ped.Ranks[call.Int(1)] = call.Int(2);
    }

    [Native(0xE659E47AF827484B)]
    private void IsEntityOnScreen(NativeCall call) => call.Return(Entity(call, 0) is WorldEntity entity && ToScreen(entity.Position, out _, out _));

    [Native(0xE31C2C72B8692B64)]
    private void IsEntityOccluded(NativeCall call) => call.Return(!(Entity(call, 0) is WorldEntity entity && ToScreen(entity.Position, out _, out _)));

    [Native(0x34E82F05DF2974F5)]
    private void GetScreenCoordFromWorldCoord(NativeCall call)
    {
        bool shown = ToScreen(At(call, 0), out float x, out float y);
        call.WriteFloat(3, x);
        call.WriteFloat(4, y);
        call.Return(shown);
    }
}
