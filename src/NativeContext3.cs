/*
 * Maps three fields of a 2424-byte native block: a root pointer at 0, a length at 2144 and a table
 * pointer at 2152.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=2424)]
internal struct NativeContext3
{
    [FieldOffset(0)]
    public unsafe void* Root;

    [FieldOffset(2144)]
    public ulong Length;

    [FieldOffset(2152)]
    public unsafe CameraState2* Table;
}
