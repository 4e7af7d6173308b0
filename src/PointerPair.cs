/*
 * Fits in 16 bytes: a pointer at offset 0, which fills the first 8 bytes in a 64-bit process, and
 * Items at offset 8.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 16)]
struct PointerPair
{
    [FieldOffset(0)]
    public unsafe void* Pointer;
    [FieldOffset(8)]
    public af<NativeStateLayout> Items;
}
