/*
 * Four MemoryVector values laid back to back with no padding.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct VertexSet
{
	public MemoryVector First;

	public MemoryVector Second;

	public MemoryVector Third;

	public MemoryVector Fourth;
}
