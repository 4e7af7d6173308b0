/*
 * Maps a 296-byte record: Payload, then FrameCount at 224, Marker at 228.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 296, Pack = 1)]
internal struct FrameBlock
{
	[FieldOffset(0)]
	public PayloadWrapper Payload;

	[FieldOffset(224)]
	public uint FrameCount;

	[FieldOffset(228)]
	public uint Marker;
}
