namespace Rage
{
	/// <summary>
	/// An achievement of the game. The game's achievements are not listed here: a value is the game's
	/// number for one, cast to this type.
	/// </summary>
	public enum Achievement
	{
	}
}
