using System.Runtime.InteropServices;

/// <summary>
/// A game object that MemoryViewHeader.Context points at. Only its address is used, so this struct
/// claims just its first byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct RenderStateRecord
{
    public byte Payload;
}
