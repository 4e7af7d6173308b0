/*
 * Fixes a 10000-byte block whose first bytes are read as a PayloadWrapper.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Explicit, Size = 10000, Pack = 1)]
internal struct SizedBlockB
{
	[FieldOffset(0)]
	public PayloadWrapper Data;
}
