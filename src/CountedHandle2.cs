/*
 * Pairs a NativePointerRegistry at offset 0 with an int count at 8, padded to 16 bytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 16)]
internal struct CountedHandle2
{
	[FieldOffset(0)]
	public NativePointerRegistry Payload;

	[FieldOffset(8)]
	public int Count;
}
