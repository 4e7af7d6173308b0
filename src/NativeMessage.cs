using System.Runtime.InteropServices;

/// <summary>
/// A natural-motion message that the game's message handler receives by pointer. Nothing reads it
/// here, so this struct claims just its first byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct NativeMessage
{
    public byte Payload;
}
