/*
 * Packed wrapper whose single field is a WrappedNativeState at byte 0.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct WrappedValue
{
	public WrappedNativeState Data;
}
