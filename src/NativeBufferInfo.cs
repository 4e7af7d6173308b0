/*
 * Maps a 96-byte record with start and end buffer pointers at 0 and 8 and scalar fields up to
 * Flags at 56. Bytes 60 to 95 are unnamed.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 96)]
internal struct NativeBufferInfo
{
	[FieldOffset(0)]
	public unsafe sbyte* Buffer;

	[FieldOffset(8)]
	public unsafe sbyte* BufferEnd;

	[FieldOffset(16)]
	public uint Length;

	[FieldOffset(24)]
	public uint Identifier;

	[FieldOffset(32)]
	public uint Stride;

	[FieldOffset(40)]
	public FlagFactory Handle;

	[FieldOffset(48)]
	public FlagFactory Owner;

	[FieldOffset(56)]
	public uint Flags;
}
