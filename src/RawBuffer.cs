/*
 * Reserves a fixed 10000-byte block whose start is read as a PayloadWrapper.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 10000)]
internal struct RawBuffer
{
    [FieldOffset(0)]
    public PayloadWrapper Core;
}
