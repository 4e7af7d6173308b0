// Stand-in for the game's blips: the markers scripts put on the map at a position, on an entity, for a radius or an
// area, or in a style alone. What the hook reads of them lives in unmanaged memory, where GameGlobal.BlipPool points
// (zero until the first blip): a pool (as in StandInGame.World.cs) of 0x2C0-byte blips, a blip's handle being its
// slot (slot 0 is kept, so that 0 names no blip), laid out as
// - +0x00 the entity it is on, +0x08/+0x0C the width and height of its area, +0x10 its rotation, +0x14/+0x18 its
//   colour and area colour (alpha, blue, green, red from the high byte down), +0x1C the hash of its localized name,
//   +0x20 its own name (UTF-8, or null), +0x28 the hashes of its styles, +0x38 all its commands, +0x48 its commands
//   of each of 34 kinds (16 bytes a kind, the latest last), +0x2BC its sprite; a list is {items, count, capacity};
// - a command is a 32-byte game object, its vtable first (one per kind, whose checks at +0x58/+0x60 answer as native
//   code, so plug-in domains can call them), its values from +0x08. In the stand-in every style gives a blip one
//   command of each kind 0 to 6: where it appears (+0x08 screen modes, +0x18 visible), flashes (+0x08 count),
//   colour (+0x08 hash, the style's), overlay (+0x08 sprite, +0x0C name hash), range (+0x08 pairs), scale
//   (+0x08/+0x0C/+0x10 base, x and y) and height arrows (+0x09).
// Where a blip is and the entity it follows are kept in the host AppDomain.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed unsafe partial class StandInGame
{
    private const int BlipCapacity = 512, BlipSize = 0x2C0, BlipAreaOffset = 0x08, BlipAngleOffset = 0x10, BlipColorOffset = 0x14,
        BlipAreaColorOffset = 0x18, BlipNameHashOffset = 0x1C, BlipNameOffset = 0x20, BlipStylesOffset = 0x28,
        BlipCommandsOffset = 0x38, BlipKindsOffset = 0x48, BlipSpriteOffset = 0x2BC;
    private const int CommandKinds = 34, StyleCommandKinds = 7, CommandSize = 32, CommandVTableSize = 0x68;
    private const int AppearsOn = 0, Flash = 1, SetColor = 2, SetRange = 4, SetScale = 5;

    /// <summary>A list in the game's memory: its items, how many it holds and how many it has room for.</summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct GameList
    {
        public byte* Items;
        public int Count;
        public int Capacity;
    }

    private sealed class MapBlip
    {
        public uint Handle;
        public byte* Blob;
        public Vec Position;
        public uint Entity;
    }

    private readonly Dictionary<uint, MapBlip> blips = new Dictionary<uint, MapBlip>();
    private Pool* blipPool;
    private byte* commandVTables;

    private MapBlip FindBlip(NativeCall call) => blips.TryGetValue(call.UInt(0), out MapBlip blip) ? blip : null;

    private static GameList* BlipList(MapBlip blip, int offset) => (GameList*)(blip.Blob + offset);

    private static GameList* BlipCommands(MapBlip blip, int kind) => BlipList(blip, BlipKindsOffset + kind * 16);

    /// <summary>The blip's latest command of a kind, which is the one in force.</summary>
    private static byte* LatestCommand(MapBlip blip, int kind)
    {
        GameList* commands = BlipCommands(blip, kind);
        return commands->Count == 0 ? null : ((byte**)commands->Items)[commands->Count - 1];
    }

    private static void Append<T>(GameList* list, T item) where T : unmanaged
    {
        if (list->Count == list->Capacity)
        {
            int capacity = list->Capacity == 0 ? 4 : list->Capacity * 2;
            var items = (byte*)Marshal.AllocHGlobal(capacity * sizeof(T));
            Buffer.MemoryCopy(list->Items, items, capacity * sizeof(T), list->Count * sizeof(T));
            FreeGameMemory(list->Items);
            list->Items = items;
            list->Capacity = capacity;
        }
        ((T*)list->Items)[list->Count++] = item;
    }

    private static void FreeGameMemory(void* memory)
    {
        if (memory != null)
            Marshal.FreeHGlobal((IntPtr)memory);
    }

    private void CreateBlipPool()
    {
        blipPool = CreatePool(BlipCapacity, BlipSize);
        Allocate(blipPool);
        commandVTables = Zeroed(CommandKinds * CommandVTableSize);
        for (int kind = 0; kind < CommandKinds; kind++)
        {
            var vtable = (IntPtr*)(commandVTables + kind * CommandVTableSize);
            for (int i = 0; i < CommandVTableSize / sizeof(IntPtr); i++)
                vtable[i] = NativeModule.genericZeroFunc;
            vtable[0x18 / sizeof(IntPtr)] = IntPtr.Zero;
            vtable[0x58 / sizeof(IntPtr)] = NativeModule.genericTrue;
            vtable[0x60 / sizeof(IntPtr)] = NativeModule.genericFalse;
        }
        state->BlipPool = (IntPtr)blipPool;
    }

    private MapBlip AddBlip(uint style, Vec position, WorldEntity entity)
    {
        if (blipPool == null)
            CreateBlipPool();
        int slot = Allocate(blipPool);
        if (slot < 0)
            return null;
        var blip = new MapBlip { Handle = (uint)slot, Blob = blipPool->Items + slot * BlipSize, Position = position, Entity = entity?.Handle ?? 0 };
        *(IntPtr*)blip.Blob = entity == null ? IntPtr.Zero : (IntPtr)entity.Blob;
        *(uint*)(blip.Blob + BlipColorOffset) = 0xFFFFFFFF;
        *(uint*)(blip.Blob + BlipAreaColorOffset) = 0xFFFFFFFF;
        blips.Add(blip.Handle, blip);
        AddStyle(blip, style);
        return blip;
    }

    private MapBlip AddAreaBlip(NativeCall call, float width, float height)
    {
        MapBlip blip = AddBlip(call.UInt(0), At(call, 1), null);
        if (blip != null)
        {
            *(float*)(blip.Blob + BlipAreaOffset) = width;
            *(float*)(blip.Blob + BlipAreaOffset + 4) = height;
        }
        return blip;
    }

    /// <summary>Applies a style to a blip once: its hash joins the blip's styles, and it gives the blip its commands.</summary>
    private bool AddStyle(MapBlip blip, uint style)
    {
        GameList* styles = BlipList(blip, BlipStylesOffset);
        for (int i = 0; i < styles->Count; i++)
        {
            if (((uint*)styles->Items)[i] == style)
                return false;
        }
        Append(styles, style);
        for (int kind = 0; kind < StyleCommandKinds; kind++)
        {
            byte* command = Zeroed(CommandSize);
            *(IntPtr*)command = (IntPtr)(commandVTables + kind * CommandVTableSize);
            if (kind == AppearsOn)
                command[0x18] = 1;
            else if (kind == SetColor)
                *(uint*)(command + 0x08) = style;
            else if (kind == SetScale)
                *(float*)(command + 0x08) = *(float*)(command + 0x0C) = *(float*)(command + 0x10) = 1f;
            Append(BlipList(blip, BlipCommandsOffset), (IntPtr)command);
            Append(BlipCommands(blip, kind), (IntPtr)command);
        }
        return true;
    }

    private void DeleteBlip(MapBlip blip)
    {
        for (int kind = 0; kind < CommandKinds; kind++)
        {
            GameList* commands = BlipCommands(blip, kind);
            for (int i = 0; i < commands->Count; i++)
            {
                byte* command = ((byte**)commands->Items)[i];
                if (kind == AppearsOn || kind == SetRange)
                    FreeGameMemory(((GameList*)(command + 0x08))->Items);
                FreeGameMemory(command);
            }
            FreeGameMemory(commands->Items);
        }
        FreeGameMemory(BlipList(blip, BlipStylesOffset)->Items);
        FreeGameMemory(BlipList(blip, BlipCommandsOffset)->Items);
        FreeGameMemory(*(byte**)(blip.Blob + BlipNameOffset));
        Release(blipPool, (int)blip.Handle);
        blips.Remove(blip.Handle);
    }

    private static void NameBlip(MapBlip blip, string name)
    {
        var text = (byte**)(blip.Blob + BlipNameOffset);
        FreeGameMemory(*text);
        *text = name == null ? null : StandInNatives.NewUtf8(name);
    }

    [Native(0x3E593DF9C2962EC6)]
    private void BlipAddForStyle(NativeCall call) => call.Return(AddBlip(call.UInt(0), default(Vec), null)?.Handle ?? 0);

    [Native(0x554D9D53F696D002)]
    private void BlipAddForCoords(NativeCall call) => call.Return(AddBlip(call.UInt(0), At(call, 1), null)?.Handle ?? 0);

    [Native(0x23F74C2FDA6E7C61)]
    private void BlipAddForEntity(NativeCall call)
    {
        WorldEntity entity = Entity(call, 1);
        call.Return(entity == null ? 0 : AddBlip(call.UInt(0), entity.Position, entity)?.Handle ?? 0);
    }

    /// <summary>A radius blip: its area is as wide and as high as the radius given.</summary>
    [Native(0x45F13B7E0A15C880)]
    private void BlipAddForRadius(NativeCall call) => call.Return(AddAreaBlip(call, call.Float(4), call.Float(4))?.Handle ?? 0);

    /// <summary>An area blip: its width and height, and the alpha of its area colour.</summary>
    [Native(0xEC174ADBCB611ECC)]
    private void BlipAddForArea(NativeCall call)
    {
        MapBlip blip = AddAreaBlip(call, call.Float(4), call.Float(5));
        if (blip != null)
            *(uint*)(blip.Blob + BlipAreaColorOffset) = (uint)(call.Int(7) & 0xFF) << 24 | 0xFFFFFF;
        call.Return(blip?.Handle ?? 0);
    }

    [Native(0xA6DB27D19ECBB7DA)]
    private void DoesBlipExist(NativeCall call) => call.Return(blips.ContainsKey(call.UInt(0)));

    /// <summary>Removes the blip whose handle the argument points at, and clears the handle.</summary>
    [Native(0x86A652570E5F25DD)]
    private void RemoveBlip(NativeCall call)
    {
        if (blips.TryGetValue(*(uint*)call.Pointer(0), out MapBlip blip))
            DeleteBlip(blip);
        call.WriteInt(0, 0);
    }

    [Native(0x662D364ABF16DE2F)]
    private void BlipAddModifier(NativeCall call)
    {
        MapBlip blip = FindBlip(call);
        call.Return(blip != null && AddStyle(blip, call.UInt(1)));
    }

    /// <summary>Sets the sprite; with the third argument set, the blip's name goes back to the sprite's.</summary>
    [Native(0xDF735600A4696DAF)]
    private void SetBlipSprite(NativeCall call)
    {
        MapBlip blip = FindBlip(call);
        if (blip == null)
            return;
        *(uint*)(blip.Blob + BlipSpriteOffset) = call.UInt(1);
        if (call.Bool(2))
        {
            NameBlip(blip, null);
            *(uint*)(blip.Blob + BlipNameHashOffset) = call.UInt(1);
        }
    }

    [Native(0x1FC877464A04FC4F)]
    private void GetBlipSprite(NativeCall call)
    {
        MapBlip blip = FindBlip(call);
        call.Return(blip == null ? 0 : *(uint*)(blip.Blob + BlipSpriteOffset));
    }

    [Native(0x9CB1A1623062F402)]
    private void SetBlipName(NativeCall call)
    {
        MapBlip blip = FindBlip(call);
        if (blip != null)
            NameBlip(blip, call.String(1));
    }

    [Native(0xF87683CDF73C3F6E)]
    private void SetBlipRotation(NativeCall call)
    {
        MapBlip blip = FindBlip(call);
        if (blip != null)
            *(int*)(blip.Blob + BlipAngleOffset) = call.Int(1);
    }

    /// <summary>Scales the blip through its scale command in force.</summary>
    [Native(0xD38744167B2FA257)]
    private void SetBlipScale(NativeCall call)
    {
        MapBlip blip = FindBlip(call);
        byte* scale = blip == null ? null : LatestCommand(blip, SetScale);
        if (scale != null)
            *(float*)(scale + 0x08) = call.Float(1);
    }

    /// <summary>Makes the blip flash three times, as a new flash command does, or stop flashing.</summary>
    [Native(0xB14552383D39CE3E)]
    private void SetBlipFlashes(NativeCall call)
    {
        MapBlip blip = FindBlip(call);
        byte* flash = blip == null ? null : LatestCommand(blip, Flash);
        if (flash != null)
            *(int*)(flash + 0x08) = call.Bool(1) ? 3 : 0;
    }

    /// <summary>Where the blip is: on its entity while that exists.</summary>
    [Native(0x586AFE3FF72D996E)]
    private void GetBlipCoords(NativeCall call)
    {
        MapBlip blip = FindBlip(call);
        Vec position = blip == null ? default(Vec) : Find(blip.Entity)?.Position ?? blip.Position;
        call.Return(position.X, position.Y, position.Z);
    }

    [Native(0xAE2AF67E9D9AF65D)]
    private void SetBlipCoords(NativeCall call)
    {
        MapBlip blip = FindBlip(call);
        if (blip != null)
            blip.Position = At(call, 1);
    }

    /// <summary>The minimap shows every blip whose appearance command in force makes it visible.</summary>
    [Native(0xE41CA53051197A27)]
    private void IsBlipOnMinimap(NativeCall call)
    {
        MapBlip blip = FindBlip(call);
        byte* appearsOn = blip == null ? null : LatestCommand(blip, AppearsOn);
        call.Return(appearsOn != null && appearsOn[0x18] != 0);
    }
}
