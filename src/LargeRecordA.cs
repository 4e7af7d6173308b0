/*
 * Fixes a 10000-byte block whose only named part is the PayloadWrapper at offset zero.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 10000)]
internal struct LargeRecordA
{
	[FieldOffset(0)]
	public PayloadWrapper Payload;
}
