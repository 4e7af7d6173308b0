/*
 * Time at offset zero, then Seconds at 8 and Nanoseconds at 12.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct TimedHandle
{
	[FieldOffset(0)]
	public NativePointerRegistry Time;

	[FieldOffset(8)]
	public uint Seconds;

	[FieldOffset(12)]
	public uint Nanoseconds;
}
