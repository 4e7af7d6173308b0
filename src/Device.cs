/*
 * Maps a 768-byte record: Payload at zero, native handles at 0x158 and 0x178.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 768, Pack = 1)]
internal struct Device
{
	[FieldOffset(0)]
	public PayloadWrapper Payload;

	[FieldOffset(0x158)]
	public nint Context;

	[FieldOffset(0x178)]
	public nint Buffer;
}
