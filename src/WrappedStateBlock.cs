/*
 * Fixes a 3728-byte block that starts with a ChunkRecord.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 3728)]
internal struct WrappedStateBlock
{
	[FieldOffset(0)]
	public ChunkRecord Payload;
}
