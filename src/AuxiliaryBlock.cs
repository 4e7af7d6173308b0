using System.Runtime.InteropServices;

/// <summary>
/// The ped sub-block that Ped.GetBlockAt280 resolves. Only its address is used, so this struct
/// claims just its first byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct AuxiliaryBlock
{
    public byte Payload;
}
