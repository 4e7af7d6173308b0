/*
 * Overlays many record views on one 112-byte block: a 16-bit marker at 12, then the same eight
 * record types laid over each of the start bytes 20, 21, 22 and 23, followed by five floats from
 * 32. Writing through any overlaid field changes the bytes that every other view covering those
 * addresses reads.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=112)]
internal struct VariantPayload
{
    [FieldOffset(12)]
    public ushort Marker;

    /// <summary>
    /// The eight fields at 20 share the same starting byte, and this type records nothing about
    /// which view holds the current data, so reading another view reinterprets the same memory.
    /// </summary>
    [FieldOffset(20)]
    public ColorChannel Primary;

    [FieldOffset(20)]
    public AlphaChannel Secondary;

    [FieldOffset(20)]
    public DepthChannel Tertiary;

    [FieldOffset(20)]
    public OverlayRecord Quaternary;

    [FieldOffset(20)]
    public Channel Quinary;

    [FieldOffset(20)]
    public AudioState Senary;

    [FieldOffset(20)]
    public DescriptorE Septenary;

    [FieldOffset(20)]
    public DescriptorF Octonary;

    /// <summary>
    /// The same eight types repeat one byte later, so any view at 21 overlaps all but the first
    /// byte of its twin at 20 when that type is wider than one byte.
    /// </summary>
    [FieldOffset(21)]
    public ColorChannel Nonary;

    [FieldOffset(21)]
    public AlphaChannel Denary;

    [FieldOffset(21)]
    public DepthChannel Undenary;

    [FieldOffset(21)]
    public OverlayRecord Duodenary;

    [FieldOffset(21)]
    public Channel Terdenary;

    [FieldOffset(21)]
    public AudioState Quaterdenary;

    [FieldOffset(21)]
    public DescriptorE Quindenary;

    [FieldOffset(21)]
    public DescriptorF Sexdenary;

    /// <summary>
    /// The third set starts at 22 and overlaps the sets at 20 and 21 in the same way.
    /// </summary>
    [FieldOffset(22)]
    public ColorChannel Alpha;

    [FieldOffset(22)]
    public AlphaChannel Beta;

    [FieldOffset(22)]
    public DepthChannel Gamma;

    [FieldOffset(22)]
    public OverlayRecord Delta;

    [FieldOffset(22)]
    public Channel Epsilon;

    [FieldOffset(22)]
    public AudioState Zeta;

    [FieldOffset(22)]
    public DescriptorE Eta;

    [FieldOffset(22)]
    public DescriptorF Theta;

    /// <summary>
    /// This set at 23 is the last, and any of these types wider than nine bytes runs into Weight at
    /// 32.
    /// </summary>
    [FieldOffset(23)]
    public ColorChannel Iota;

    [FieldOffset(23)]
    public AlphaChannel Kappa;

    [FieldOffset(23)]
    public DepthChannel Lambda;

    [FieldOffset(23)]
    public OverlayRecord Mu;

    [FieldOffset(23)]
    public Channel Nu;

    [FieldOffset(23)]
    public AudioState Xi;

    [FieldOffset(23)]
    public DescriptorE Omicron;

    [FieldOffset(23)]
    public DescriptorF Pi;

    [FieldOffset(32)]
    public float Weight;

    [FieldOffset(36)]
    public float Height;

    [FieldOffset(40)]
    public float Depth;

    /// <summary>
    /// Pressure ends at 48, bytes 48 to 51 are unnamed before Tolerance, and bytes 56 to 111 carry
    /// no named field.
    /// </summary>
    [FieldOffset(44)]
    public float Pressure;

    [FieldOffset(52)]
    public float Tolerance;
}
