/*
 * Reserves 40 bytes, naming only the native handle at offset zero.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 40, Pack = 1)]
internal struct WindowHandle
{
	[FieldOffset(0)]
	public nint Handle;
}
