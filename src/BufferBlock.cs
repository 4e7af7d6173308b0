/*
 * Lays out a 1488-byte block: Anchor at byte 0, then a 1480-byte inline Body from byte 8 (8 + 1480
 * = 1488).
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

[StructLayout(LayoutKind.Explicit, Size = 1488, Pack = 1)]
internal struct BufferBlock
{
	[StructLayout(LayoutKind.Sequential, Size = 1480)]
	[UnsafeValueType]
	public struct Payload
	{
		public byte Content;
	}

	[FieldOffset(0)]
	public nint Anchor;
	[FieldOffset(8)]
	public Payload Body;
}
