/*
 * Reserves a 31920-byte block and places a payload wrapper at offset zero.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=31920)]
internal struct LargeStateHolder
{
    [FieldOffset(0)]
    public PayloadWrapper Payload;
}
