/*
 * Maps a 608-byte header: handle, then Length, Flags and Data from 0x18.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 0x260, Pack = 1)]
internal struct NativeBufferHeader
{
	[FieldOffset(0)]
	public nint Handle;

	[FieldOffset(0x18)]
	public int Length;

	[FieldOffset(0x1c)]
	public uint Flags;

	[FieldOffset(0x20)]
	public unsafe BufferDescriptor* Data;
}
