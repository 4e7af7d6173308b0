/*
 * Fixes a 4272-byte block: Code at byte 0 and a private 4224-byte buffer from byte 48 (48 + 4224 =
 * 4272).
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

[StructLayout(LayoutKind.Explicit, Size = 4272, Pack = 1)]
internal struct ExtendedBlock
{
	[StructLayout(LayoutKind.Sequential, Size = 4224)]
	[UnsafeValueType]
	public struct DataPayload
	{
		public byte Content;
	}

	[FieldOffset(0)]
	public int Code;
	[FieldOffset(48)]
	private DataPayload Buffer;
}
