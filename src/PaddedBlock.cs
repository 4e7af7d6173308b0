/// <summary>
/// Holds a PayloadWrapper at offset 0, padded so that the struct spans 10000 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1, Size = 10000)]
internal struct PaddedBlock {
    [System.Runtime.InteropServices.FieldOffset(0)]
    public PayloadWrapper Payload;
}
