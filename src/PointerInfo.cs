/*
 * Places an origin record at 0 and pan, tilt and zoom floats at 8, 12 and 16; with no Size given,
 * the struct ends after Zoom.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1)]
internal struct PointerInfo
{
    [FieldOffset(0)]
    public NativePointerRegistry Origin;

    [FieldOffset(8)]
    public float Pan;

    [FieldOffset(12)]
    public float Tilt;

    [FieldOffset(16)]
    public float Zoom;
}
