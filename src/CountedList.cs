using System.Runtime.InteropServices;

/// <summary>
/// 24 bytes: an eight-byte Stamp slot, then Entries from offset 8.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 24, Pack = 1)]
internal struct CountedList
{
	[FieldOffset(0)]
	public NativePointerRegistry Stamp;

	[FieldOffset(8)]
	public Box<CountedList.PairCounters> Entries;

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PairCounters
	{
		public uint First;

		public uint Second;
	}
}
