/*
 * Reserves a fixed 10000-byte settings block with a PayloadWrapper at its start.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 10000)]
internal struct SettingsBlock
{
    [FieldOffset(0)]
    public PayloadWrapper Core;
}
