/*
 * Fixes a 296-byte block: identifier, width and height, then four nested records at offsets 16,
 * 168, 208 and 224.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

[StructLayout(LayoutKind.Explicit, Size = 296, Pack = 1)]
internal struct RenderState
{
	[FieldOffset(0)]
	public nint Identifier;
	[FieldOffset(8)]
	public uint Width;
	[FieldOffset(12)]
	public uint Height;
	[FieldOffset(16)]
	public GraphicsConfig Header;
	[FieldOffset(168)]
	public WindowHandle Transform;
	/// <summary>
	/// HandleWrapper is 16 bytes, so Bounds fills bytes 208 to 223, ending where Extra begins.
	/// </summary>
	[FieldOffset(208)]
	public HandleWrapper Bounds;
	[FieldOffset(224)]
	public NativeHeader2 Extra;
}
