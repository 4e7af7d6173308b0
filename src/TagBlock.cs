/*
 * Sequential record: a 64-bit Bits field followed by a 128-byte blob.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal struct TagBlock
{
	internal ulong Bits;

	internal TagBlock.DataBlob Blob;

	[StructLayout(LayoutKind.Sequential, Size = 128)]
	[UnsafeValueType]
	public struct DataBlob
	{
		public ulong Data;
	}
}
