/// <summary>
/// Places Handle at byte 0 and HandleId at byte 8, which leaves Handle the first eight bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1)]
internal struct HandleSlot {
    [System.Runtime.InteropServices.FieldOffset(0)]
    public NativePointerRegistry Handle;
    [System.Runtime.InteropServices.FieldOffset(8)]
    public uint HandleId;
}
