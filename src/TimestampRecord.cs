/*
 * Places Data at byte 0, Ticks at 8, Flags at 16 and Stamp at 24; bytes 20 to 23 have no field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct TimestampRecord
{
	[FieldOffset(0)]
	public NativePointerRegistry Data;
	[FieldOffset(8)]
	public ulong Ticks;
	[FieldOffset(16)]
	public uint Flags;
	[FieldOffset(24)]
	public ulong Stamp;
}
