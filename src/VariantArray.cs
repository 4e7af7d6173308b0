using System.Runtime.InteropServices;

/// <summary>
/// The argument list the game's StartTask reads: Items, then how many are set and how many fit.
/// Items is caller memory (a stackalloc in NativeCallBuilder), so each Set fills the next slot and
/// never grows the array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal unsafe struct VariantArray
{
    public NativeVariant* Items;

    public int Count;

    public int Capacity;

    public VariantArray(NativeVariant* items, int capacity)
    {
        Items = items;
        Count = 0;
        Capacity = capacity;
    }

    public void SetAbstractInt(uint hash, int value) => Next(hash, ValueKind.Int)->IntValue = value;

    public void SetAbstractFloat(uint hash, float value) => Next(hash, ValueKind.Float)->FloatValue = value;

    public void SetAbstractBool(uint hash, FlagFactory value) => Next(hash, ValueKind.Boolean)->BoolValue = value;

    public void SetAbstractVector(uint hash, MemoryVector value) => Next(hash, ValueKind.Vector3)->VectorValue = value;

    private NativeVariant* Next(uint hash, ValueKind kind)
    {
        NativeVariant* variant = Items + Count++;
        variant->Hash = hash;
        variant->Kind = kind;
        return variant;
    }
}
