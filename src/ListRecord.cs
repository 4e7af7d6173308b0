/*
 * Lays out a 32-byte record with a payload at 0, a Box<uint> at 8 and an owner at 24.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 32)]
internal struct ListRecord
{
	[FieldOffset(0)]
	public NativePointerRegistry Payload;

	[FieldOffset(8)]
	public Box<uint> Values;

	[FieldOffset(24)]
	public FlagFactory Owner;
}
