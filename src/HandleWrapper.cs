/*
 * Sixteen-byte block whose only named field, Token, sits at byte 0.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

[StructLayout(LayoutKind.Explicit, Size = 16, Pack = 1)]
internal struct HandleWrapper
{
	[FieldOffset(0)]
	public nint Token;
}
