/*
 * Raw pointer at byte 0; PrimaryView and SecondaryView both start at byte 26, so writing either
 * changes the other.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct OverlayUnion
{
	[FieldOffset(0)]
	public unsafe void* Handle;
	[FieldOffset(26)]
	public OverlayRecord PrimaryView;
	[FieldOffset(26)]
	public Channel SecondaryView;
}
