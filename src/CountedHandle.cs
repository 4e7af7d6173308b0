/*
 * Places Payload at byte 0, a RefCount int at byte 8 and a Generation uint at byte 12.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct CountedHandle
{
	[FieldOffset(0)]
	public NativePointerRegistry Payload;
	[FieldOffset(8)]
	public int RefCount;
	[FieldOffset(12)]
	public uint Generation;
}
