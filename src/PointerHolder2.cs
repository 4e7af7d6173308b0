/*
 * Holds one untyped pointer, packed with no padding around it.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PointerHolder2
{
	public unsafe void* Pointer;
}
