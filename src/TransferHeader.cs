/*
 * Packed sequential record: fields follow declaration order with no padding, and each scratch area
 * is a single sbyte stretched to its Size.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct TransferHeader
{
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	[UnsafeValueType]
	public struct ScratchA
	{
		public sbyte Value;
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[UnsafeValueType]
	public struct ScratchB
	{
		public sbyte Value;
	}

	[StructLayout(LayoutKind.Sequential, Size = 360)]
	[UnsafeValueType]
	public struct ScratchC
	{
		public sbyte Value;
	}

	[StructLayout(LayoutKind.Sequential, Size = 1087)]
	[UnsafeValueType]
	public struct ScratchD
	{
		public sbyte Value;
	}

	private unsafe void* Reserved;
	public ScratchA Control;
	public unsafe MemoryViewHeader* Owner;
	public ScratchB Source;
	public short Priority;
	public short Severity;
	public ScratchC Route;
	/// <summary>
	/// With 8-byte pointers the offsets add up as 8 + 56 + 8 + 12 + 2 + 2 + 360 = 448, so Level
	/// sits at byte 448, Extras at 449, and the total is 1536 bytes.
	/// </summary>
	public byte Level;
	public ScratchD Extras;
}
