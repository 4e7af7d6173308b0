/*
 * Packed wrapper holding one untyped pointer, sized exactly like a pointer.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PointerHolder
{
	public unsafe void* Address;
}
