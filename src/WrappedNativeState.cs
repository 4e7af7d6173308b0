/*
 * Wraps one NativeStateLayout at offset zero, so both share the same byte layout.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct WrappedNativeState
{
	public NativeStateLayout Payload;
}
