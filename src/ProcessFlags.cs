/// <summary>
/// Each value is one bit (1&lt;&lt;4, 1&lt;&lt;12, 1&lt;&lt;17, 1&lt;&lt;18, 1&lt;&lt;20), so
/// values combine by OR; None is zero.
/// </summary>
internal enum ProcessFlags : uint
{
	None = 0u,
	Flag16 = 16u,
	Flag4096 = 4096u,
	Flag131072 = 131072u,
	Flag262144 = 262144u,
	Flag1048576 = 1048576u
}
