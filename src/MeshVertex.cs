/*
 * Lays out a 32-byte vertex record: id, radius and angle, a texture pointer at 16, then 16-bit
 * slot and layer values.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=32)]
internal struct MeshVertex
{
    [FieldOffset(0)]
    public int Id;

    [FieldOffset(4)]
    public float Radius;

    [FieldOffset(8)]
    public float Angle;

    /// <summary>
    /// Bytes 12 to 15 are skipped so the pointer starts at 16.
    /// </summary>
    [FieldOffset(16)]
    public unsafe FloatIntUnion* Texture;

    [FieldOffset(24)]
    public short Slot;

    [FieldOffset(26)]
    public short Layer;
}
