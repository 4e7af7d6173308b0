/// <summary>
/// Eight named unsigned 32-bit codes with fixed values.
/// </summary>
internal enum StatusCode : uint
{
	Saddles = 3131565592u,
	Blankets = 399422490u,
	Stirrups = 3664621002u,
	Saddlebags = 2152012837u,
	Manes = 2852263851u,
	Tails = 2788994576u,
	Horns = 88372018u,
	Bedrolls = 4021492001u
}
