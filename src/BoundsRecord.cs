/*
 * Maps a fixed 160-byte record by explicit offsets, leaving the bytes between named fields
 * unnamed. Kind and Enabled are adjacent bytes at 111 and 112.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 160)]
internal struct BoundsRecord
{
    [FieldOffset(32)]
    public MemoryVector Minimum;
    [FieldOffset(48)]
    public MemoryVector Maximum;
    [FieldOffset(96)]
    public uint Flags;
    [FieldOffset(111)]
    public byte Kind;
    [FieldOffset(112)]
    public byte Enabled;
    [FieldOffset(116)]
    public uint Timestamp;
    [FieldOffset(156)]
    public uint Version;
}
