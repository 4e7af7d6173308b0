/*
 * Packs 19 floats back to back into 76 bytes: a point, a translation, a scale, a four-part origin,
 * a four-part extent and two factors.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=76)]
internal struct TransformData2
{
    [FieldOffset(0)]
    public float X;

    [FieldOffset(4)]
    public float Y;

    [FieldOffset(8)]
    public float Z;

    [FieldOffset(12)]
    public float TranslateX;

    [FieldOffset(16)]
    public float TranslateY;

    [FieldOffset(20)]
    public float TranslateZ;

    [FieldOffset(24)]
    public float ScaleX;

    [FieldOffset(28)]
    public float ScaleY;

    [FieldOffset(32)]
    public float ScaleZ;

    /// <summary>
    /// Origin and Extent each carry a W component, unlike the three-part groups before them, which
    /// is why FactorX starts at 68 rather than 60.
    /// </summary>
    [FieldOffset(36)]
    public float OriginX;

    [FieldOffset(40)]
    public float OriginY;

    [FieldOffset(44)]
    public float OriginZ;

    [FieldOffset(48)]
    public float OriginW;

    [FieldOffset(52)]
    public float ExtentX;

    [FieldOffset(56)]
    public float ExtentY;

    [FieldOffset(60)]
    public float ExtentZ;

    [FieldOffset(64)]
    public float ExtentW;

    [FieldOffset(68)]
    public float FactorX;

    [FieldOffset(72)]
    public float FactorY;
}
