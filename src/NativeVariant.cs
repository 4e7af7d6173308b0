using System.Runtime.InteropServices;

/// <summary>
/// One named task argument handed to the game: the hash of its name, then a tagged value like
/// NativeCallBuilder.ArgumentValue, whose Kind says which of the fields sharing offset 8 is set.
/// </summary>
[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct NativeVariant
{
    [FieldOffset(0)]
    public uint Hash;

    [FieldOffset(4)]
    public ValueKind Kind;

    [FieldOffset(8)]
    public int IntValue;

    [FieldOffset(8)]
    public float FloatValue;

    [FieldOffset(8)]
    public FlagFactory BoolValue;

    [FieldOffset(8)]
    public MemoryVector VectorValue;
}
