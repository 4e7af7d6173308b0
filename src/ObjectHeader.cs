/*
 * Maps a 72-byte header by explicit offsets. Count occupies bytes 60–61, Mode starts at 63, and
 * Checksum fills the final bytes 68–71.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 72)]
internal struct ObjectHeader
{
    [FieldOffset(40)]
    public unsafe NativeHeader* Parent;
    [FieldOffset(60)]
    public ushort Count;
    [FieldOffset(63)]
    public FlagFactory Mode;
    [FieldOffset(68)]
    public uint Checksum;
}
