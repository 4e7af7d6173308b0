/*
 * A rectangle stored as four packed floats: the position first, then the size.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct Rect {
    public float X;

    public float Y;

    public float Width;

    public float Height;

    public Rect(float e, float f, float x, float y) {
        X = e;
        Y = f;
        Width = x;
        Height = y;
    }
}
