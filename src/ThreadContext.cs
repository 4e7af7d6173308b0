/*
 * A 40-byte record with no gaps: an address, two ints, then three 64-bit values.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 40, Pack = 1)]
internal struct ThreadContext
{
	[FieldOffset(0)]
	public unsafe void* Address;

	[FieldOffset(8)]
	public int Rows;

	[FieldOffset(12)]
	public int Columns;

	[FieldOffset(16)]
	public ulong FirstKey;

	[FieldOffset(24)]
	public ulong SecondKey;

	[FieldOffset(32)]
	public ulong Checksum;
}
