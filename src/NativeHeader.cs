/*
 * Has no declared size, so its length runs to the end of the one-byte Flags at offset 96.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct NativeHeader
{
	[FieldOffset(0)]
	public unsafe NativeStateLayout* Head;

	[FieldOffset(32)]
	public MemoryVector Origin;

	[FieldOffset(48)]
	public MemoryVector Direction;

	[FieldOffset(96)]
	public byte Flags;
}
