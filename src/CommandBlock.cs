/*
 * Defines a 312-byte sequential block that starts with a version and a six-byte header, followed
 * by entity, extents and vector records.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=312)]
internal struct CommandBlock
{
    public ushort Version;

    public Flags2 Header;

    public EntityRecord Entity;

    public MetricsRecord Extents;

    public NativeHeader3 Vector;

    /// <summary>
    /// Size=6 gives the one-byte Flag a six-byte slot, so Entity starts after eight bytes of
    /// Version plus Header, or later if Entity needs wider alignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=6)]
    [UnsafeValueType]
    public struct Flags2
    {
        public byte Flag;
    }
}
