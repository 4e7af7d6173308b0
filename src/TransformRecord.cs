/*
 * Maps a 112-byte transform record by explicit offsets. Fields start every 16 bytes from Position
 * at 16 through Pivot at 80, and the bytes after Pivot up to 112 are unnamed.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 112)]
internal struct TransformRecord
{
    [FieldOffset(0)]
    public nint Id;
    [FieldOffset(16)]
    public MemoryVector Position;
    [FieldOffset(32)]
    public MemoryVector Rotation;
    [FieldOffset(48)]
    public PackedVector2 Parent;
    [FieldOffset(64)]
    public MemoryVector Scale;
    [FieldOffset(80)]
    public MemoryVector Pivot;
}
