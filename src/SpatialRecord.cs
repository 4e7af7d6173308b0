/*
 * Holds a position, heading and elevation in 24 bytes, and a private float at 20 fills the last
 * four bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 24)]
internal struct SpatialRecord
{
	[FieldOffset(0)]
	public MemoryVector Position;

	[FieldOffset(12)]
	public float Heading;

	[FieldOffset(16)]
	public float Elevation;

	[FieldOffset(20)]
	private float reserved;
}
