/*
 * Core sits at offset 0, Time occupies bytes 8–11, and the Flags byte sits at 12. The struct size
 * follows from these fields.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct TimedValueRecord
{
    [FieldOffset(0)]
    public NativePointerRegistry Core;
    [FieldOffset(8)]
    public float Time;
    [FieldOffset(12)]
    public byte Flags;
}
