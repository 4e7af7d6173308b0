/*
 * Maps a 224-byte view block: the first 32 bytes are unnamed, then four Rect fields on 16-byte
 * steps, edge and center vectors, two MemoryVector bounds, and a run of floats with one int mode.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=224)]
internal struct ViewSettings
{
    [FieldOffset(32)]
    public Rect Top;

    [FieldOffset(48)]
    public Rect Bottom;

    [FieldOffset(64)]
    public Rect Front;

    [FieldOffset(80)]
    public Rect Back;

    /// <summary>
    /// LeftEdge and RightEdge are eight bytes apart, so a PackedVector2 larger than eight bytes
    /// would overlap the next field.
    /// </summary>
    [FieldOffset(96)]
    public PackedVector2 LeftEdge;

    [FieldOffset(104)]
    public PackedVector2 RightEdge;

    [FieldOffset(112)]
    public Rect Corner;

    [FieldOffset(128)]
    public PackedVector2 Center;

    [FieldOffset(144)]
    public MemoryVector Min;

    [FieldOffset(160)]
    public MemoryVector Max;

    /// <summary>
    /// Bytes 180 to 187 between Threshold and Bias have no named field.
    /// </summary>
    [FieldOffset(176)]
    public float Threshold;

    [FieldOffset(188)]
    public float Bias;

    [FieldOffset(192)]
    public float Ratio;

    [FieldOffset(196)]
    public float Knee;

    [FieldOffset(200)]
    public float Release;

    [FieldOffset(204)]
    public int Mode;

    [FieldOffset(208)]
    public float Level;
}
