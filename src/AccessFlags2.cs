/// <summary>
/// Unsigned values: None, plus single bits 4, 17 and 18.
/// </summary>
internal enum AccessFlags2 : uint
{
	None,
	Bit4 = 16u,
	Bit17 = 131072u,
	Bit18 = 262144u
}
