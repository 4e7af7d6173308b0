/*
 * Reserves a 10000-byte block that begins with a PayloadWrapper at byte 0.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Explicit, Size = 10000, Pack = 1)]
internal struct ReservedBlockC
{
	[FieldOffset(0)]
	public PayloadWrapper Data;
}
