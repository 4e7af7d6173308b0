/*
 * Maps a 5433-byte record with byte packing, naming only scattered fields at fixed offsets and
 * leaving the bytes between them unmapped.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 5433, Pack = 1)]
internal struct SceneState
{
	[FieldOffset(0)]
	public unsafe void* Base;

	[FieldOffset(124)]
	public SceneState.FlagBlock Tag;

	[FieldOffset(148)]
	public uint Extent;

	[FieldOffset(232)]
	public float Threshold;

	[FieldOffset(336)]
	public TaskState Root;

	[FieldOffset(352)]
	public unsafe PointerHolder2* Holder;

	/// <summary>
	/// Offset 361 is not a multiple of eight, so this pointer is stored unaligned.
	/// </summary>
	[FieldOffset(361)]
	public unsafe ActorRecord* Region;

	[FieldOffset(3133)]
	public uint Start;

	[FieldOffset(3137)]
	public uint End;

	[FieldOffset(3149)]
	public uint Span;

	[FieldOffset(3157)]
	public uint Total;

	/// <summary>
	/// Sixteen bytes reserved for Tag, though only the first is named.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[UnsafeValueType]
	public struct FlagBlock
	{
		public sbyte Value;
	}
}
