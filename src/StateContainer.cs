/*
 * Reserves a 10000-byte block and places a payload wrapper at offset zero.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=10000)]
internal struct StateContainer
{
    [FieldOffset(0)]
    public PayloadWrapper Payload;
}
