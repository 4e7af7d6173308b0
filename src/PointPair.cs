/*
 * A 48-byte record with X at offset 0 and Y at 32.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 48, Pack = 1)]
internal struct PointPair
{
	[FieldOffset(0)]
	public float X;

	[FieldOffset(32)]
	public float Y;
}
