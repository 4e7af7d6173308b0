/*
 * An eight-byte struct whose only content is one VoidHandle at offset zero.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 8, Pack = 1)]
internal struct HandleWrapper2
{
	[FieldOffset(0)]
	public VoidHandle Handle;
}
