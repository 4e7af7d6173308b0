/*
 * Packed wrapper holding one pointer-sized Key, so its size matches nint.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct HandleHolder
{
	public nint Key;
}
