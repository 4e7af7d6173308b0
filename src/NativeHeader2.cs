/*
 * Lays out a 72-byte header: a handle, then unsigned size, capacity, head, tail, stride, usage and
 * access values, a min and max float range, mark and options values, and a label pointer.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=72)]
internal struct NativeHeader2
{
    [FieldOffset(0)]
    public nint Handle;

    [FieldOffset(8)]
    public uint Flags;

    [FieldOffset(12)]
    public uint Size;

    [FieldOffset(16)]
    public uint Capacity;

    [FieldOffset(20)]
    public uint Head;

    [FieldOffset(24)]
    public uint Tail;

    [FieldOffset(28)]
    public uint Stride;

    [FieldOffset(32)]
    public uint Usage;

    [FieldOffset(36)]
    public uint Access;

    [FieldOffset(40)]
    public float MinValue;

    [FieldOffset(44)]
    public float MaxValue;

    [FieldOffset(48)]
    public uint Mark;

    [FieldOffset(52)]
    public uint Options;

    /// <summary>
    /// Label points to C# char data, which is UTF-16, and bytes 64 to 71 after it carry no named
    /// field.
    /// </summary>
    [FieldOffset(56)]
    public unsafe char* Label;
}
