/*
 * Byte-packed record: Header, seven private padding bytes, then Low and High.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PackedRecord
{
	public FlagFactory Header;

	private PackedRecord.PaddingBlock Padding;

	public ulong Low;

	public ulong High;

	[StructLayout(LayoutKind.Sequential, Size = 7)]
	[UnsafeValueType]
	public struct PaddingBlock
	{
		public sbyte Value;
	}
}
