/// <summary>
/// Ten codes, 0 through 8 and 99, each stored in two bytes as a ushort.
/// </summary>
internal enum Status : ushort {
    Code0 = 0,
    Code1 = 1,
    Code2 = 2,
    Code3 = 3,
    Code4 = 4,
    Code5 = 5,
    Code6 = 6,
    Code7 = 7,
    Code8 = 8,
    Code99 = 99,
}
