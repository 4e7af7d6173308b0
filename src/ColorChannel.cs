using System.Runtime.InteropServices;

/// <summary>
/// One byte of the game's packed flags, seen through bit 7: the entity's bullet-proof flag.
/// OverlayBlock lays eight such views over one byte, each owning one bit in the order it declares
/// them, lowest bit first.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct ColorChannel
{
    public byte Bits;

    public bool Enabled
    {
        get => (Bits & 0x80) != 0;
        set => Bits = (byte)(value ? Bits | 0x80 : Bits & ~0x80);
    }
}
