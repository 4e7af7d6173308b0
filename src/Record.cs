/// <summary>
/// Packs Id, Value and Tail back to back; Pack 1 leaves no padding between them.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct Record {
    public uint Id;
    public uint Value;
    public PackedVector2 Tail;
}
