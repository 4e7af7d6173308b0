/*
 * Core sits at offset 0, Generation at 8 and Index at 12. The struct size follows from these
 * fields.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct HandleRecord
{
    [FieldOffset(0)]
    public NativePointerRegistry Core;
    [FieldOffset(8)]
    public uint Generation;
    [FieldOffset(12)]
    public ushort Index;
}
