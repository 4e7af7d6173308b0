/*
 * Fixes a 352-byte layout of a token at 0, details at 16 and view settings at 128; the 224-byte
 * settings end exactly at 352.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=352)]
internal struct ExtendedState
{
    [FieldOffset(0)]
    public uint Token;

    [FieldOffset(16)]
    public TransformRecord Details;

    [FieldOffset(128)]
    public ViewSettings Settings;
}
