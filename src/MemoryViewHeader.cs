/*
 * Pack = 1 places fields back to back with no alignment padding, so declaration order alone sets
 * offsets. With 8-byte pointers, Version starts at 16, Context at 72, Label at 1416 and RatioData
 * at 1432, for 2224 bytes in all.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal unsafe struct MemoryViewHeader
{
	private void* reserved;

	public MemoryViewHeader.HeaderBuffer HeaderInfo;

	public uint Version;

	public MemoryViewHeader.VersionBuffer VersionData;

	public RenderStateRecord* Context;

	public MemoryViewHeader.ContextBuffer ContextInfo;

	public sbyte* Label;

	public int Capacity;

	public float Ratio;

	public MemoryViewHeader.RatioBuffer RatioData;

	/// <summary>
	/// Each nested buffer names only its first byte, and the declared Size reserves the rest, which
	/// is reached from that byte's address.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 1336)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct ContextBuffer
	{
		public sbyte Bytes;
	}

	[StructLayout(LayoutKind.Sequential, Size = 792)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct RatioBuffer
	{
		public sbyte Bytes;
	}

	[StructLayout(LayoutKind.Sequential, Size = 52)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct VersionBuffer
	{
		public sbyte Bytes;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct HeaderBuffer
	{
		public sbyte Bytes;
	}
}
