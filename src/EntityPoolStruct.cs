using System;
using System.Runtime.InteropServices;

/// <summary>
/// One of the game's pools, as the game lays it out: its items, one flag byte per slot, how many slots it has,
/// the size of an item, and how many slots from the start have been used. A handle names a slot and one use of
/// it: the slot's index shifted left by 8 bits, plus the slot's flag byte.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct EntityPoolStruct
{
    public byte* Items;
    public PoolSlot* Slots;
    public int Capacity;
    public int ItemSize;
    public int Count;

    /// <summary>The item in slot <paramref name="index"/>, or null where that slot is free.</summary>
    public void* GetItem(uint index)
    {
        if (index >= (uint)Capacity || Slots[index].IsFree)
            return null;
        return Items + index * ItemSize;
    }

    /// <summary>The item a handle names, or null where the slot has been freed or reused since.</summary>
    public void* GetAddress(uint handle)
    {
        void* item = GetItem(handle >> 8);
        return item != null && Slots[handle >> 8].Flags == (byte)handle ? item : null;
    }
}

/// <summary>The flag byte of a pool slot: its top bit marks a free slot, its low seven bits count the slot's uses.</summary>
[StructLayout(LayoutKind.Sequential, Size = 1)]
internal struct PoolSlot
{
    public byte Flags;

    public bool IsFree => (Flags & 0x80) != 0;
}

/// <summary>
/// The game's table from an entity's handle to the entity: the pool of the entities' script handles, whose
/// items ({pointer, entity}, see FunctionTable) point at the entities.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct HandleTable
{
    public EntityPoolStruct Handles;

    /// <summary>The address of the entity a handle names, or zero where it names none.</summary>
    public IntPtr GetAddress(uint handle)
    {
        var item = (FunctionTable*)Handles.GetAddress(handle);
        return item == null ? IntPtr.Zero : (IntPtr)item->Callback;
    }
}
