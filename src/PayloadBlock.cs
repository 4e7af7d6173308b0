/// <summary>
/// Has the same layout: a PayloadWrapper at offset 0 within a 10000-byte struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1, Size = 10000)]
internal struct PayloadBlock {
    [System.Runtime.InteropServices.FieldOffset(0)]
    public PayloadWrapper Payload;
}
