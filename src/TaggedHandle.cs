/*
 * Places a payload at 0, a flag byte at 8 and a reference from byte 9, and its size follows the
 * last field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct TaggedHandle
{
	[FieldOffset(0)]
	public NativePointerRegistry Payload;

	[FieldOffset(8)]
	public byte Flags;

	[FieldOffset(9)]
	public FlagFactory Reference;
}
