/*
 * An eight-byte struct holding one untyped address at offset zero.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 8, Pack = 1)]
internal struct VoidHandle
{
	[FieldOffset(0)]
	public unsafe void* Address;
}
