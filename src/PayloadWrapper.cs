/*
 * A 16-byte struct whose only content is a PointerPair at offset zero.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 16, Pack = 1)]
internal struct PayloadWrapper
{
	[FieldOffset(0)]
	public PointerPair Payload;
}
