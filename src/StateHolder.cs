/*
 * Reserves a 10000-byte block with a payload wrapper at zero and a pointer-sized context at 80.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=10000)]
internal struct StateHolder
{
    [FieldOffset(0)]
    public PayloadWrapper Payload;

    [FieldOffset(80)]
    public nint Context;
}
