/*
 * Two floats stored back to back, with no padding between them.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct PackedVector2 {
    public float X;

    public float Y;

    public PackedVector2(float e, float f) {
        X = e;
        Y = f;
    }
}
