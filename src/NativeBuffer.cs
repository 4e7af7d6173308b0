/// <summary>
/// Fixes a 128-byte layout with explicit offsets: three pointers eight bytes apart, five uints from
/// 28 to 44, Pointers at 64, Offset and Length at 88 and 92, and Label and Context at 96 and 104.
/// Bytes between fields, such as 24 to 27, belong to no field but still count toward the 128.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1, Size = 128)]
internal struct NativeBuffer {
    [System.Runtime.InteropServices.FieldOffset(0)]
    public unsafe void* Buffer0;
    [System.Runtime.InteropServices.FieldOffset(8)]
    public unsafe void* Buffer1;
    [System.Runtime.InteropServices.FieldOffset(16)]
    public unsafe void* Buffer2;
    [System.Runtime.InteropServices.FieldOffset(28)]
    public uint Width;
    [System.Runtime.InteropServices.FieldOffset(32)]
    public uint Height;
    [System.Runtime.InteropServices.FieldOffset(36)]
    public uint Depth;
    [System.Runtime.InteropServices.FieldOffset(40)]
    public uint Stride;
    [System.Runtime.InteropServices.FieldOffset(44)]
    public uint Format;
    [System.Runtime.InteropServices.FieldOffset(64)]
    public unsafe nint* Pointers;
    [System.Runtime.InteropServices.FieldOffset(88)]
    public uint Offset;
    [System.Runtime.InteropServices.FieldOffset(92)]
    public uint Length;
    [System.Runtime.InteropServices.FieldOffset(96)]
    public unsafe char* Label;
    [System.Runtime.InteropServices.FieldOffset(104)]
    public unsafe void* Context;
}
