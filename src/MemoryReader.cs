using Rage;
using System;
using System.Runtime.CompilerServices;
internal static partial class MemoryReader
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static T0 ReadValue<T0>(this IAddressable e, int f) where T0 : struct
    {
        return ReadValue<T0>(e.MemoryAddress, f);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void WriteValue<T0>(this IAddressable e, int f, T0 x, int? y = null) where T0 : struct
    {
        WriteValue<T0>(e.MemoryAddress, f, x, y);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe bool GetBit(this IAddressable e, int f, int x)
    {
        // The offset f counts bytes from the address, and x is a bit index. For example, x = 3
        // tests mask 0x08. For x of 8 or more this is always false.
        return (*(byte*)(e.MemoryAddress + f)
        & (1 << x)) != 0;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void SetBit(this IAddressable e, int f, int x, bool y)
    {
        // Non-atomic read-modify-write. Other bits in the byte are kept. Clearing x = 3 ANDs with
        // 0xF7.
        if (y)
            *(byte*)(e.MemoryAddress + f) |= (byte)(1 << x);
        else
            *(byte*)(e.MemoryAddress + f) &= (byte)~(1 << x);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe bool GetFlag(this IAddressable e, int f, byte x)
    {
        // x is a mask. The result is true if any of its bits is set, not all of them.
        return (*(byte*)(e.MemoryAddress + f)
        & x) != 0;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void SetFlag(this IAddressable e, int f, byte x, bool y)
    {
        // Setting ORs the mask in and clearing ANDs with its complement. Bits outside the mask are
        // unchanged.
        if (y)
            *(byte*)(e.MemoryAddress + f) |= x;
        else
            *(byte*)(e.MemoryAddress + f) &= (byte)~x;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe bool GetBit(this IntPtr e, int f, int x)
    {
        return (*(byte*)(e + f)
        & (1 << x)) != 0;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void SetBit(this IntPtr e, int f, int x, bool y)
    {
        if (y)
            *(byte*)(e + f) |= (byte)(1 << x);
        else
            *(byte*)(e + f) &= (byte)~(1 << x);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe bool GetFlag(this IntPtr e, int f, byte x)
    {
        return (*(byte*)(e + f)
        & x) != 0;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void SetFlag(this IntPtr e, int f, byte x, bool y)
    {
        if (y)
            *(byte*)(e + f) |= x;
        else
            *(byte*)(e + f) &= (byte)~x;
    }
    /// <summary>Reads a value of the game's memory at an offset from an address.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe T0 ReadValue<T0>(IntPtr e, int f) where T0 : struct
    {
        return System.Runtime.InteropServices.Marshal.PtrToStructure<T0>(e + f);
    }
    /// <summary>Writes a value into the game's memory at an offset from an address; y, where given, is how many of its bytes.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void WriteValue<T0>(IntPtr e, int f, T0 x, int? y = null) where T0 : struct
    {
        int size = System.Runtime.InteropServices.Marshal.SizeOf<T0>();
        byte* bytes = stackalloc byte[size];
        System.Runtime.InteropServices.Marshal.StructureToPtr(x, (IntPtr)bytes, false);
        Buffer.MemoryCopy(bytes, (byte*)(e + f), size, y ?? size);
    }
}
