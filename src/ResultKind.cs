/// <summary>
/// Byte-sized states; None is 0 and the named states run from 4 to 7.
/// </summary>
internal enum ResultKind : byte
{
	None = 0,
	Active = 4,
	Paused = 5,
	Stopped = 6,
	Closed = 7,
}
