// Stand-in for the game's world: its entities (peds, horses, vehicles, props) with their models, the local
// player and its ped, flat ground at height 0, and the line and box probes against them. The world's state
// lives in the host AppDomain; what the hook reads from the game's memory is kept in step in unmanaged memory:
// - each entity is a 0x200-byte blob in its kind's pool: +0x00 the vtable (slot 1, the game's type check,
//   answers true as native code, so plug-in domains can call it too), +0x20 its model info, +0x28 its kind
//   (3 vehicle, 4 ped, 5 prop), +0x40/+0x50/+0x60 its right, forward and up rows, +0x70 its position, +0x9C
//   a ped's index into the ped infos, +0x1F8 its handle;
// - a pool is {items, one flag byte per slot (0x80 free, low 7 bits the slot's generation), capacity, item
//   size, slots used}; the ped, vehicle and prop pools hold the blobs, the handle pool one {0, entity} item per
//   entity, and a handle is its handle pool slot shifted left 8 bits plus the slot's flag byte;
// - each ped slot has a 328-byte info entry whose +0x128 points at a block holding the ped's last vehicle
//   (+0x158) and last mount (+0x178);
// - each model has a 0x1E0-byte model info, +0x60 its hash, +0xA3 its kind (5 vehicle, 6 ped, 7 prop), +0x1D0
//   not null for a horse, listed in a table {count, entries}.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

public sealed unsafe partial class StandInGame
{
    private const int BlobSize = 0x200, ModelInfoOffset = 0x20, KindOffset = 0x28, RowsOffset = 0x40, PositionOffset = 0x70,
        PedIndexOffset = 0x9C, InfoOffset = 0x100, HandleOffset = 0x1F8;
    private const int PedInfoSize = 328, PedBlockOffset = 0x128, PedBlockSize = 768, LastVehicleOffset = 0x158, LastMountOffset = 0x178;
    private const int ModelInfoSize = 0x1E0, ModelHashOffset = 0x60, ModelKindOffset = 0xA3, HorseDataOffset = 0x1D0;
    private const int VTableSlots = 32, MaxModels = 64, ModelNameSlots = 4110;
    private const byte KindVehicle = 3, KindPed = 4, KindProp = 5, ModelVehicle = 5, ModelPed = 6, ModelProp = 7;

    [StructLayout(LayoutKind.Sequential)]
    private struct Pool
    {
        public byte* Items;
        public byte* Flags;
        public int Capacity;
        public int ItemSize;
        public int Count;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct HandleItem
    {
        public IntPtr Pointer;
        public IntPtr Entity;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct ModelTable
    {
        public int Count;
        public IntPtr* Entries;
    }

    private struct Vec
    {
        public float X, Y, Z;

        public Vec(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float Length => (float)Math.Sqrt(Dot(this, this));

        public static Vec operator +(Vec a, Vec b) => new Vec(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vec operator -(Vec a, Vec b) => new Vec(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Vec operator *(Vec a, float s) => new Vec(a.X * s, a.Y * s, a.Z * s);

        public static float Dot(Vec a, Vec b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public float this[int axis] => axis == 0 ? X : axis == 1 ? Y : Z;
    }

    /// <summary>The point in arguments x, x + 1 and x + 2.</summary>
    private static Vec At(NativeCall call, int x) => new Vec(call.Float(x), call.Float(x + 1), call.Float(x + 2));

    /// <summary>An orientation: rotated X (right), Y (forward) and Z (up) axes, as the game's quaternions.</summary>
    private struct Quat
    {
        public float X, Y, Z, W;

        public Quat(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public Vec Right => new Vec(1f - 2f * (Y * Y + Z * Z), 2f * (X * Y + Z * W), 2f * (X * Z - Y * W));

        public Vec Forward => new Vec(2f * (X * Y - Z * W), 1f - 2f * (X * X + Z * Z), 2f * (Y * Z + X * W));

        public Vec Up => new Vec(2f * (X * Z + Y * W), 2f * (Y * Z - X * W), 1f - 2f * (X * X + Y * Y));

        public Vec Axis(int axis) => axis == 0 ? Right : axis == 1 ? Forward : Up;

        public static Quat About(float x, float y, float z, float degrees)
        {
            double half = degrees * Math.PI / 360.0;
            float sine = (float)Math.Sin(half);
            return new Quat(x * sine, y * sine, z * sine, (float)Math.Cos(half));
        }

        public static Quat operator *(Quat a, Quat b) => new Quat(
            a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
            a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
            a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
            a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);

        /// <summary>Pitch about X, roll about Y and yaw about Z in degrees, roll applied first and yaw last.</summary>
        public static Quat FromRotation(float pitch, float roll, float yaw) =>
            About(0f, 0f, 1f, yaw) * About(1f, 0f, 0f, pitch) * About(0f, 1f, 0f, roll);

        public Vec ToRotation()
        {
            Vec x = Right, y = Forward, z = Up;
            double pitch = Math.Atan2(y.Z, Math.Sqrt(y.X * y.X + y.Y * y.Y)), roll = 0.0, yaw;
            if (Math.Abs(y.Z) < 0.99999f)
            {
                roll = Math.Atan2(-x.Z, z.Z);
                yaw = Math.Atan2(-y.X, y.Y);
            }
            else
            {
                yaw = Math.Atan2(x.Y, x.X);
            }
            return new Vec((float)(pitch * 180.0 / Math.PI), (float)(roll * 180.0 / Math.PI), (float)(yaw * 180.0 / Math.PI));
        }
    }

    /// <summary>A model of the game: what it makes, and the bounds of what it makes around its origin.</summary>
    private sealed class ModelDef
    {
        public string Name;
        public uint Hash;
        public byte Kind;
        public bool IsHorse;
        public int Seats;
        public int Health;
        public Vec Min, Max;
        public byte* Info;
        public bool Requested;
    }

    private sealed class WorldEntity
    {
        public uint Handle;
        public byte Kind;
        public ModelDef Model;
        public byte* Blob;
        public int Slot, HandleSlot;
        public Vec Position, Velocity;
        public Quat Orientation = new Quat(0f, 0f, 0f, 1f);
        public int Health, MaxHealth;
        public bool Dead, Mission, Visible = true, Frozen, Invincible;

        /// <summary>A vehicle's or a horse's seats, seat 0 the operator's: the handle of the ped on each, or 0.</summary>
        public uint[] Seats, LastSeatPeds;

        /// <summary>The vehicle or horse a ped sits on, and its seat there.</summary>
        public WorldEntity Carrier;
        public int Seat;
        public readonly HashSet<uint> Weapons = new HashSet<uint>();
        public uint CurrentWeapon;

        /// <summary>A ped's rounds of each ammo type, in the clip of each weapon, its attribute ranks, and what it says.</summary>
        public readonly Dictionary<uint, int> Ammo = new Dictionary<uint, int>(), Clips = new Dictionary<uint, int>();
        public readonly Dictionary<int, int> Ranks = new Dictionary<int, int>();
        public string Speech;

        /// <summary>The entity's decorators: each name's value, a bool, an int or a float.</summary>
        public readonly Dictionary<string, object> Decorators = new Dictionary<string, object>();

        public bool IsHorse => Kind == KindPed && Model.IsHorse;
    }

    private const int PedCapacity = 256, VehicleCapacity = 64, PropCapacity = 256, HandleCapacity = 1024;

    private readonly Dictionary<uint, ModelDef> models = new Dictionary<uint, ModelDef>();
    private readonly Dictionary<uint, WorldEntity> entities = new Dictionary<uint, WorldEntity>();
    private Pool* pedPool, vehiclePool, propPool, handlePool;
    private IntPtr* entityVTable;
    private byte* pedInfos;
    private ModelTable* modelTable;
    private WorldEntity playerPed;
    private bool playerControl = true;

    /// <summary>The ped of the local player (player 0).</summary>
    public uint PlayerPed => playerPed?.Handle ?? 0;

    /// <summary>
    /// The game's function from an entity to its handle: the handle the entity keeps in its memory. It reads
    /// memory only, so it answers in any AppDomain.
    /// </summary>
    public static uint GetEntityHandle(IntPtr entity) => entity == IntPtr.Zero ? 0 : *(uint*)((byte*)entity + HandleOffset);

    private static byte* Zeroed(int size)
    {
        var memory = (byte*)Marshal.AllocHGlobal(size);
        NativeWindow.SetMemory(memory, 0, size);
        return memory;
    }

    private void CreateWorld()
    {
        entityVTable = (IntPtr*)Zeroed(VTableSlots * sizeof(IntPtr));
        for (int i = 0; i < VTableSlots; i++)
            entityVTable[i] = NativeModule.genericZeroFunc;
        entityVTable[1] = NativeModule.genericTrue;
        // Slot 2 gives the entity's info block, which lies in the entity itself: lea rax, [rdi + InfoOffset]; ret
        entityVTable[2] = NativeModule.MachineCode(0x48, 0x8D, 0x87, 0x00, 0x01, 0x00, 0x00, 0xC3);
        state->PedPool = (IntPtr)(pedPool = CreatePool(PedCapacity, BlobSize));
        state->VehiclePool = (IntPtr)(vehiclePool = CreatePool(VehicleCapacity, BlobSize));
        state->PropPool = (IntPtr)(propPool = CreatePool(PropCapacity, BlobSize));
        state->EntityHandles = (IntPtr)(handlePool = CreatePool(HandleCapacity, sizeof(HandleItem)));
        pedInfos = Zeroed(PedCapacity * PedInfoSize);
        byte* pedBlocks = Zeroed(PedCapacity * PedBlockSize);
        for (int i = 0; i < PedCapacity; i++)
            *(IntPtr*)(PedInfo(i) + PedBlockOffset) = (IntPtr)(pedBlocks + i * PedBlockSize);
        state->PedInfos = (IntPtr)pedInfos;
        modelTable = (ModelTable*)Zeroed(sizeof(ModelTable));
        modelTable->Entries = (IntPtr*)Zeroed(MaxModels * sizeof(IntPtr));
        state->ModelInfos = (IntPtr)modelTable;
        state->ModelEntries = (IntPtr)Zeroed(ModelNameSlots * sizeof(IntPtr));
        state->BlipPool = IntPtr.Zero;

        AddModel("PLAYER_ZERO", ModelPed, false, 0, 200, new Vec(-0.35f, -0.25f, -1f), new Vec(0.35f, 0.25f, 0.9f));
        AddModel("PLAYER_THREE", ModelPed, false, 0, 200, new Vec(-0.35f, -0.25f, -1f), new Vec(0.35f, 0.25f, 0.9f));
        AddModel("A_M_M_VALTOWNFOLK_01", ModelPed, false, 0, 150, new Vec(-0.35f, -0.25f, -1f), new Vec(0.35f, 0.25f, 0.9f));
        AddModel("A_F_M_VALTOWNFOLK_01", ModelPed, false, 0, 150, new Vec(-0.35f, -0.25f, -1f), new Vec(0.35f, 0.25f, 0.85f));
        AddModel("A_C_HORSE_ARABIAN_WHITE", ModelPed, true, 2, 300, new Vec(-0.45f, -1.3f, -1.1f), new Vec(0.45f, 1.3f, 1.2f));
        AddModel("A_C_HORSE_MORGAN_BAY", ModelPed, true, 2, 300, new Vec(-0.45f, -1.3f, -1.1f), new Vec(0.45f, 1.3f, 1.2f));
        AddModel("CART01", ModelVehicle, false, 2, 1000, new Vec(-1f, -2.4f, -0.2f), new Vec(1f, 2.4f, 1.6f));
        AddModel("WAGON02X", ModelVehicle, false, 4, 1000, new Vec(-1.2f, -3.4f, -0.2f), new Vec(1.2f, 3.4f, 2.6f));
        AddModel("P_CHAIR05X", ModelProp, false, 0, 1000, new Vec(-0.3f, -0.3f, 0f), new Vec(0.3f, 0.3f, 1f));
        AddModel("P_BARREL02X", ModelProp, false, 0, 1000, new Vec(-0.35f, -0.35f, 0f), new Vec(0.35f, 0.35f, 0.9f));

        playerPed = Spawn(models[StandInNatives.Joaat("PLAYER_ZERO")], new Vec(0f, 0f, 0f), 0f, false);
    }

    private static Pool* CreatePool(int capacity, int itemSize)
    {
        var pool = (Pool*)Zeroed(sizeof(Pool));
        pool->Items = Zeroed(capacity * itemSize);
        pool->Flags = Zeroed(capacity);
        for (int i = 0; i < capacity; i++)
            pool->Flags[i] = 0x80;
        pool->Capacity = capacity;
        pool->ItemSize = itemSize;
        return pool;
    }

    /// <summary>Takes the first free slot of a pool, one generation on from its last use; -1 when it is full.</summary>
    private static int Allocate(Pool* pool)
    {
        for (int i = 0; i < pool->Capacity; i++)
        {
            if ((pool->Flags[i] & 0x80) == 0)
                continue;
            pool->Flags[i] = (byte)((pool->Flags[i] & 0x7F) % 0x7F + 1);
            pool->Count = Math.Max(pool->Count, i + 1);
            return i;
        }
        return -1;
    }

    private static void Release(Pool* pool, int slot)
    {
        NativeWindow.SetMemory(pool->Items + slot * pool->ItemSize, 0, pool->ItemSize);
        pool->Flags[slot] |= 0x80;
    }

    private void AddModel(string name, byte kind, bool horse, int seats, int health, Vec min, Vec max)
    {
        var model = new ModelDef { Name = name, Hash = StandInNatives.Joaat(name), Kind = kind, IsHorse = horse, Seats = seats, Health = health, Min = min, Max = max };
        model.Info = Zeroed(ModelInfoSize);
        *(uint*)(model.Info + ModelHashOffset) = model.Hash;
        model.Info[ModelKindOffset] = kind;
        if (horse)
            *(IntPtr*)(model.Info + HorseDataOffset) = (IntPtr)Zeroed(0x100);
        modelTable->Entries[modelTable->Count++] = (IntPtr)model.Info;
        models.Add(model.Hash, model);
    }

    private ModelDef FindModel(uint hash)
    {
        models.TryGetValue(hash, out ModelDef model);
        return model;
    }

    /// <summary>A model is loaded while a script has asked for it or an entity of the world is made from it.</summary>
    private bool IsLoaded(ModelDef model) => model.Requested || entities.Values.Any(e => e.Model == model);

    private WorldEntity Find(uint handle)
    {
        entities.TryGetValue(handle, out WorldEntity entity);
        return entity;
    }

    private WorldEntity FindByAddress(IntPtr blob) => Find(GetEntityHandle(blob));

    private WorldEntity Spawn(ModelDef model, Vec position, float heading, bool mission)
    {
        byte kind = model.Kind == ModelPed ? KindPed : model.Kind == ModelVehicle ? KindVehicle : KindProp;
        Pool* pool = PoolOf(kind);
        int slot = Allocate(pool);
        if (slot < 0)
            return null;
        int handleSlot = Allocate(handlePool);
        if (handleSlot < 0)
        {
            Release(pool, slot);
            return null;
        }
        var entity = new WorldEntity
        {
            Handle = (uint)(handleSlot << 8 | handlePool->Flags[handleSlot]),
            Kind = kind,
            Model = model,
            Blob = pool->Items + slot * BlobSize,
            Slot = slot,
            HandleSlot = handleSlot,
            Position = position,
            Orientation = Quat.About(0f, 0f, 1f, heading),
            Health = model.Health,
            MaxHealth = model.Health,
            Mission = mission,
        };
        if (model.Seats > 0)
        {
            entity.Seats = new uint[model.Seats];
            entity.LastSeatPeds = new uint[model.Seats];
        }
        ((HandleItem*)handlePool->Items)[handleSlot].Entity = (IntPtr)entity.Blob;
        *(IntPtr*)entity.Blob = (IntPtr)entityVTable;
        *(IntPtr*)(entity.Blob + ModelInfoOffset) = (IntPtr)model.Info;
        entity.Blob[KindOffset] = kind;
        *(uint*)(entity.Blob + PedIndexOffset) = kind == KindPed ? (uint)slot : 0;
        if (kind == KindPed)
        {
            // A ped slot is used again: nothing of the ped it held before stays in its info or its block
            byte* info = PedInfo(slot);
            byte* block = *(byte**)(info + PedBlockOffset);
            NativeWindow.SetMemory(info, 0, PedInfoSize);
            NativeWindow.SetMemory(block, 0, PedBlockSize);
            *(byte**)(info + PedBlockOffset) = block;
        }
        *(uint*)(entity.Blob + HandleOffset) = entity.Handle;
        entities.Add(entity.Handle, entity);
        Sync(entity);
        return entity;
    }

    private void Remove(WorldEntity entity)
    {
        Unseat(entity, false);
        if (entity.Seats != null)
        {
            foreach (uint occupant in entity.Seats.Where(h => h != 0).ToArray())
                Unseat(Find(occupant), true);
        }
        foreach (WorldEntity other in entities.Values)
        {
            if (other.Kind == KindPed)
            {
                ForgetCarrier(other, LastVehicleOffset, entity);
                ForgetCarrier(other, LastMountOffset, entity);
            }
            if (other.LastSeatPeds != null)
            {
                for (int i = 0; i < other.LastSeatPeds.Length; i++)
                {
                    if (other.LastSeatPeds[i] == entity.Handle)
                        other.LastSeatPeds[i] = 0;
                }
            }
        }
        entities.Remove(entity.Handle);
        Release(handlePool, entity.HandleSlot);
        Release(PoolOf(entity.Kind), entity.Slot);
        if (entity == playerPed)
            playerPed = null;
    }

    /// <summary>The pool of the entities of a kind.</summary>
    private Pool* PoolOf(byte kind) => kind == KindPed ? pedPool : kind == KindVehicle ? vehiclePool : propPool;

    /// <summary>The info of the ped in a slot of the ped pool.</summary>
    private byte* PedInfo(int slot) => pedInfos + slot * PedInfoSize;

    private byte* PedBlock(WorldEntity ped) => *(byte**)(PedInfo(ped.Slot) + PedBlockOffset);

    private void ForgetCarrier(WorldEntity ped, int offset, WorldEntity carrier)
    {
        if (*(IntPtr*)(PedBlock(ped) + offset) == (IntPtr)carrier.Blob)
            *(IntPtr*)(PedBlock(ped) + offset) = IntPtr.Zero;
    }

    /// <summary>The vehicle or horse a ped was last on.</summary>
    private WorldEntity LastCarrier(WorldEntity ped, int offset) => FindByAddress(*(IntPtr*)(PedBlock(ped) + offset));

    /// <summary>Writes an entity's orientation and position into its memory, and moves whoever sits on it along.</summary>
    private void Sync(WorldEntity entity)
    {
        var rows = (float*)(entity.Blob + RowsOffset);
        for (int axis = 0; axis < 3; axis++)
        {
            Vec row = entity.Orientation.Axis(axis);
            rows[axis * 4] = row.X;
            rows[axis * 4 + 1] = row.Y;
            rows[axis * 4 + 2] = row.Z;
            rows[axis * 4 + 3] = 0f;
        }
        var position = (float*)(entity.Blob + PositionOffset);
        position[0] = entity.Position.X;
        position[1] = entity.Position.Y;
        position[2] = entity.Position.Z;
        position[3] = 1f;
        if (entity.Seats == null)
            return;
        foreach (uint occupant in entity.Seats)
        {
            WorldEntity ped = Find(occupant);
            if (ped == null)
                continue;
            ped.Position = entity.Position + entity.Orientation.Up * (entity.IsHorse ? 1f : 0.5f);
            ped.Orientation = entity.Orientation;
            Sync(ped);
        }
    }

    private static float HeadingOf(Quat orientation)
    {
        Vec forward = orientation.Forward;
        double heading = Math.Atan2(-forward.X, forward.Y) * 180.0 / Math.PI;
        return (float)(heading < 0 ? heading + 360.0 : heading);
    }

    /// <summary>
    /// Puts a ped on a vehicle's or horse's seat as the game numbers it (-1 the operator, -2 any free passenger
    /// seat); a ped already on that seat is put off beside it.
    /// </summary>
    private void SeatPed(WorldEntity ped, WorldEntity carrier, int gameSeat)
    {
        if (ped == null || carrier == null || carrier.Seats == null || ped == carrier || ped.Kind != KindPed || ped.IsHorse)
            return;
        int seat = gameSeat + 1;
        if (gameSeat == -2)
            seat = Array.FindIndex(carrier.Seats, 1, h => h == 0);
        if (seat < 0 || seat >= carrier.Seats.Length)
            return;
        Unseat(ped, false);
        if (carrier.Seats[seat] != 0)
            Unseat(Find(carrier.Seats[seat]), true);
        carrier.Seats[seat] = ped.Handle;
        ped.Carrier = carrier;
        ped.Seat = seat;
        ped.Velocity = default(Vec);
        if (carrier.LastSeatPeds != null && carrier.Kind == KindVehicle)
            carrier.LastSeatPeds[seat] = ped.Handle;
        *(IntPtr*)(PedBlock(ped) + (carrier.Kind == KindVehicle ? LastVehicleOffset : LastMountOffset)) = (IntPtr)carrier.Blob;
        Sync(carrier);
    }

    /// <summary>Takes a ped off the vehicle or horse it sits on; beside puts it down 2 units to the carrier's left.</summary>
    private void Unseat(WorldEntity ped, bool beside)
    {
        WorldEntity carrier = ped?.Carrier;
        if (carrier == null)
            return;
        carrier.Seats[ped.Seat] = 0;
        ped.Carrier = null;
        if (beside)
        {
            ped.Position = carrier.Position - carrier.Orientation.Right * 2f;
            Sync(ped);
        }
    }

    private void Move(WorldEntity entity, Vec position)
    {
        Unseat(entity, false);
        entity.Position = position;
        Sync(entity);
    }

    private void Damage(WorldEntity entity, int health)
    {
        entity.Health = Math.Max(0, Math.Min(health, entity.MaxHealth));
        if (entity.Health == 0)
            entity.Dead = true;
    }

    private struct ProbeResult
    {
        public bool Hit;
        public Vec Position, Normal;
        public uint Entity;
    }

    private readonly Dictionary<int, ProbeResult> probes = new Dictionary<int, ProbeResult>();
    private int nextProbe = 1;

    private int KeepProbe(ProbeResult result)
    {
        probes[nextProbe] = result;
        return nextProbe++;
    }

    /// <summary>Whether a probe with these flags meets an entity: 2 vehicles, 4 and 8 peds, 16 objects.</summary>
    private static bool Probes(uint flags, WorldEntity entity) =>
        (flags & (entity.Kind == KindVehicle ? 2u : entity.Kind == KindPed ? 12u : 16u)) != 0;

    /// <summary>The first thing on the line from a to b: the ground (flag 1) or an entity's bounds.</summary>
    private ProbeResult ProbeLine(Vec a, Vec b, uint flags, uint ignored)
    {
        var result = new ProbeResult();
        float nearest = float.MaxValue;
        Vec direction = b - a;
        if ((flags & 1u) != 0 && (a.Z >= 0f) != (b.Z >= 0f))
        {
            nearest = a.Z / (a.Z - b.Z);
            result = new ProbeResult { Hit = true, Position = a + direction * nearest, Normal = new Vec(0f, 0f, a.Z >= 0f ? 1f : -1f) };
        }
        foreach (WorldEntity entity in entities.Values)
        {
            if (entity.Handle == ignored || !Probes(flags, entity))
                continue;
            // The line in the entity's own axes, clipped against its model's bounds, one axis at a time.
            Vec start = a - entity.Position;
            float enter = 0f, leave = 1f;
            int enterAxis = -1;
            float enterSign = 0f;
            bool misses = false;
            for (int axis = 0; axis < 3 && !misses; axis++)
            {
                Vec unit = entity.Orientation.Axis(axis);
                float origin = Vec.Dot(start, unit), step = Vec.Dot(direction, unit);
                float min = entity.Model.Min[axis], max = entity.Model.Max[axis];
                if (Math.Abs(step) < 1e-6f)
                {
                    misses = origin < min || origin > max;
                    continue;
                }
                float t1 = (min - origin) / step, t2 = (max - origin) / step;
                float sign = -1f;
                if (t1 > t2)
                {
                    float t = t1;
                    t1 = t2;
                    t2 = t;
                    sign = 1f;
                }
                if (t1 > enter)
                {
                    enter = t1;
                    enterAxis = axis;
                    enterSign = sign;
                }
                leave = Math.Min(leave, t2);
                misses = enter > leave;
            }
            if (misses || enter >= nearest)
                continue;
            nearest = enter;
            Vec normal = enterAxis < 0 ? direction * (-1f / Math.Max(direction.Length, 1e-6f)) : entity.Orientation.Axis(enterAxis) * enterSign;
            result = new ProbeResult { Hit = true, Position = a + direction * enter, Normal = normal, Entity = entity.Handle };
        }
        return result;
    }

    /// <summary>Whether a box (centre, size, orientation) meets the ground (flag 1) or an entity's bounding sphere.</summary>
    private ProbeResult ProbeBox(Vec centre, Vec size, Quat orientation, uint flags, uint ignored)
    {
        Vec half = size * 0.5f;
        if ((flags & 1u) != 0)
        {
            float reach = Math.Abs(orientation.Right.Z) * half.X + Math.Abs(orientation.Forward.Z) * half.Y + Math.Abs(orientation.Up.Z) * half.Z;
            if (centre.Z - reach < 0f)
                return new ProbeResult { Hit = true, Position = new Vec(centre.X, centre.Y, 0f), Normal = new Vec(0f, 0f, 1f) };
        }
        foreach (WorldEntity entity in entities.Values)
        {
            if (entity.Handle == ignored || !Probes(flags, entity))
                continue;
            Vec middle = entity.Position + LocalToWorld(entity.Orientation, (entity.Model.Min + entity.Model.Max) * 0.5f);
            float radius = (entity.Model.Max - entity.Model.Min).Length * 0.5f;
            // The point of the box nearest the sphere's centre, found in the box's own axes.
            Vec offset = middle - centre, nearest = centre;
            for (int axis = 0; axis < 3; axis++)
            {
                Vec unit = orientation.Axis(axis);
                float along = Math.Max(-half[axis], Math.Min(half[axis], Vec.Dot(offset, unit)));
                nearest = nearest + unit * along;
            }
            Vec away = nearest - middle;
            if (away.Length <= radius)
                return new ProbeResult { Hit = true, Position = nearest, Normal = away * (1f / Math.Max(away.Length, 1e-6f)), Entity = entity.Handle };
        }
        return new ProbeResult();
    }

    private static Vec LocalToWorld(Quat orientation, Vec local) =>
        orientation.Right * local.X + orientation.Forward * local.Y + orientation.Up * local.Z;
}
