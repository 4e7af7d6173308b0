/// <summary>
/// None through Vector3 are 0 to 5; values 6 to 11 have only numbered names.
/// </summary>
internal enum ValueKind : int {
    None = 0,
    Int = 1,
    Float = 2,
    Boolean = 3,
    String = 4,
    Vector3 = 5,
    Unknown6 = 6,
    Unknown7 = 7,
    Unknown8 = 8,
    Unknown9 = 9,
    Unknown10 = 10,
    Unknown11 = 11,
}
