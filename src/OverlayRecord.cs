using System.Runtime.InteropServices;

/// <summary>
/// One byte of the game's packed flags, seen through bit 4: the entity's melee-proof flag.
/// OverlayBlock lays eight such views over one byte, each owning one bit in the order it declares
/// them, lowest bit first.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct OverlayRecord
{
    public byte Bits;

    public bool Enabled
    {
        get => (Bits & 0x10) != 0;
        set => Bits = (byte)(value ? Bits | 0x10 : Bits & ~0x10);
    }
}
