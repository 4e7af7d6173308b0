/// <summary>
/// Off is zero, so a default ToggleState reads as Off.
/// </summary>
internal enum ToggleState
{
	Off = 0,
	On = 1,
	Pending = 2
}
