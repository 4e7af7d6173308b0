using System.Runtime.InteropServices;

/// <summary>
/// The first record of WrappedStateBlock. Only its start is known; the block's own Size keeps the
/// 3728 bytes, so this struct claims just its first byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct ChunkRecord
{
    public byte Payload;
}
