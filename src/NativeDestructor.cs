/*
 * Holds a native handle at offset 0 and declares a release callback taking a wrapper pointer and a
 * freeMemory flag.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct NativeDestructor
{
    [FieldOffset(0)]
    internal nint Handle;
    internal unsafe delegate void ReleaseCallback(NativeWrapper* @this, bool freeMemory);
}
