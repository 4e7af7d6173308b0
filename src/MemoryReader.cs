using Rage;
using System;
using System.Runtime.CompilerServices;
internal static partial class MemoryReader
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static T0 ReadValue<T0>(this IAddressable addressable, int offset) where T0 : struct
    {
        return ReadValue<T0>(addressable.MemoryAddress, offset);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void WriteValue<T0>(this IAddressable addressable, int offset, T0 value, int? y = null) where T0 : struct
    {
        WriteValue<T0>(addressable.MemoryAddress, offset, value, y);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe bool GetBit(this IAddressable addressable, int offset, int bit)
    {
        // The offset counts bytes from the address, and bit is a bit index. For example, bit = 3
        // tests mask 0x08. For bit of 8 or more this is always false.
        return (*(byte*)(addressable.MemoryAddress + offset)
        & (1 << bit)) != 0;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void SetBit(this IAddressable addressable, int offset, int bit, bool value)
    {
        // Non-atomic read-modify-write. Other bits in the byte are kept. Clearing bit = 3 ANDs with
        // 0xF7.
        if (value)
            *(byte*)(addressable.MemoryAddress + offset) |= (byte)(1 << bit);
        else
            *(byte*)(addressable.MemoryAddress + offset) &= (byte)~(1 << bit);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe bool GetFlag(this IAddressable addressable, int offset, byte mask)
    {
        // The result is true if any of the mask's bits is set, not all of them.
        return (*(byte*)(addressable.MemoryAddress + offset)
        & mask) != 0;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void SetFlag(this IAddressable addressable, int offset, byte mask, bool value)
    {
        // Setting ORs the mask in and clearing ANDs with its complement. Bits outside the mask are
        // unchanged.
        if (value)
            *(byte*)(addressable.MemoryAddress + offset) |= mask;
        else
            *(byte*)(addressable.MemoryAddress + offset) &= (byte)~mask;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe bool GetBit(this IntPtr address, int offset, int bit)
    {
        return (*(byte*)(address + offset)
        & (1 << bit)) != 0;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void SetBit(this IntPtr address, int offset, int bit, bool value)
    {
        if (value)
            *(byte*)(address + offset) |= (byte)(1 << bit);
        else
            *(byte*)(address + offset) &= (byte)~(1 << bit);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe bool GetFlag(this IntPtr address, int offset, byte mask)
    {
        return (*(byte*)(address + offset)
        & mask) != 0;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void SetFlag(this IntPtr address, int offset, byte mask, bool value)
    {
        if (value)
            *(byte*)(address + offset) |= mask;
        else
            *(byte*)(address + offset) &= (byte)~mask;
    }
    /// <summary>Reads a value of the game's memory at an offset from an address.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe T0 ReadValue<T0>(IntPtr address, int offset) where T0 : struct
    {
        return System.Runtime.InteropServices.Marshal.PtrToStructure<T0>(address + offset);
    }
    /// <summary>Writes a value into the game's memory at an offset from an address; y, where given, is how many of its bytes.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void WriteValue<T0>(IntPtr address, int offset, T0 value, int? y = null) where T0 : struct
    {
        int size = System.Runtime.InteropServices.Marshal.SizeOf<T0>();
        byte* bytes = stackalloc byte[size];
        System.Runtime.InteropServices.Marshal.StructureToPtr(value, (IntPtr)bytes, false);
        Buffer.MemoryCopy(bytes, (byte*)(address + offset), size, y ?? size);
    }
}
