using System.Runtime.InteropServices;

/// <summary>
/// One byte of the game's packed flags, seen through bit 1: the entity's explosion-proof flag.
/// OverlayBlock lays eight such views over one byte, each owning one bit in the order it declares
/// them, lowest bit first.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct DescriptorE
{
    public byte Bits;

    public bool Enabled
    {
        get => (Bits & 0x02) != 0;
        set => Bits = (byte)(value ? Bits | 0x02 : Bits & ~0x02);
    }
}
