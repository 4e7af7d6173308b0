/*
 * Places an owner handle and an entries pointer back to back with no padding.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
internal struct NativeHandlePair
{
    public nint Owner;
    public unsafe PointerHolder2* Entries;
}
