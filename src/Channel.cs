using System.Runtime.InteropServices;

/// <summary>
/// One byte of the game's packed flags, seen through bit 3, which nothing reads yet.
/// OverlayBlock lays eight such views over one byte, each owning one bit in the order it declares
/// them, lowest bit first.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct Channel
{
    public byte Bits;
}
