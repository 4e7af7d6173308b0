/*
 * Core sits at offset 0, followed by a 4-byte Timestamp at offset 8.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct TimestampRecord2
{
    [FieldOffset(0)]
    public NativePointerRegistry Core;
    [FieldOffset(8)]
    public uint Timestamp;
}
