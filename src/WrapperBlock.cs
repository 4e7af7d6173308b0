/*
 * Holds one NativeLinkNode at offset zero inside a fixed 32-byte block.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 32)]
struct WrapperBlock
{
    [FieldOffset(0)]
    public NativeLinkNode Payload;
}
