/*
 * Reserves 10000 bytes, with a 16-byte PayloadWrapper at offset zero.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 10000, Pack = 1)]
internal struct Block
{
	[FieldOffset(0)]
	public PayloadWrapper Payload;
}
