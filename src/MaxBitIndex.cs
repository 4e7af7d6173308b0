/// <summary>
/// Holds one constant, 31, the top bit index of its 32-bit int underlying type.
/// </summary>
internal enum MaxBitIndex
    : int
{
    Value = 31,
}
