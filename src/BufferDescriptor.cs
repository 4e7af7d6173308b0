/*
 * Lays out a 112-byte native descriptor at fixed offsets: an address, a kind byte, a byte pointer,
 * scale and angle, a code, then a four-part position and a four-part rotation.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=112)]
internal struct BufferDescriptor
{
    [FieldOffset(0)]
    public nint Address;

    [FieldOffset(8)]
    public byte Kind;

    [FieldOffset(16)]
    public unsafe byte* Pointer;

    [FieldOffset(24)]
    public float Scale;

    [FieldOffset(28)]
    public float Angle;

    /// <summary>
    /// Code at 48 leaves bytes 32 to 47 with no named field.
    /// </summary>
    [FieldOffset(48)]
    public uint Code;

    [FieldOffset(64)]
    public float PositionX;

    [FieldOffset(68)]
    public float PositionY;

    [FieldOffset(72)]
    public float PositionZ;

    [FieldOffset(76)]
    public float PositionW;

    [FieldOffset(80)]
    public float RotationX;

    /// <summary>
    /// RotationY sits at 88, so bytes 84 to 87 after RotationX are unnamed.
    /// </summary>
    [FieldOffset(88)]
    public float RotationY;

    [FieldOffset(96)]
    public float RotationZ;

    [FieldOffset(100)]
    public float RotationW;
}
