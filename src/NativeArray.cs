/*
 * Describes an unmanaged run of T0 through a pointer, length, capacity and flags within 24 bytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1, Size=24)]
internal struct NativeArray<T0> where T0 : unmanaged
{
    public unsafe T0* Elements;

    public nint Length;

    public int Capacity;

    public uint Flags;
}
