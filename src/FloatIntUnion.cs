/*
 * FloatValue covers bytes 0–3 and IntValue bytes 4–7, so they never overlap.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 8)]
internal struct FloatIntUnion
{
    [FieldOffset(0)]
    public float FloatValue;
    [FieldOffset(4)]
    public int IntValue;
}
